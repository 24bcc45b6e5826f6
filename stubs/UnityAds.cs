/*
 * Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that can't be had here: once
 * initialized on a supported platform a placement is ready, and showing it plays it through.
 */
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		// A host setting: whether this platform supports Unity Ads.
		public static bool isSupported = true;

		public static bool isInitialized { get; private set; }

		public static void Initialize (string gameId)
		{
			isInitialized = true;
		}

		public static bool IsReady (string placementId)
		{
			return isSupported && isInitialized;
		}

		public static void Show (string placementId, ShowOptions showOptions)
		{
			showOptions.resultCallback (ShowResult.Finished);
		}
	}
}
