/*
 * Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api), an ad service that can't be had
 * here: every load fills at once, a shown ad plays through, and MobileAds.Log keeps what the
 * service was asked, in order ("banner <unit> loaded", "video <unit> shown", ...).
 */
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static List<string> Log = new List<string> ();

		public static void Initialize (string appId)
		{
			Log.Add ("initialize " + appId);
		}
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize ();
	}

	public enum AdPosition
	{
		Bottom
	}

	public class Reward : EventArgs
	{
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class BannerView
	{
		string mUnitId;

		public event EventHandler<EventArgs> OnAdLoaded;
#pragma warning disable 67 // every load fills here
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
#pragma warning restore 67

		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			mUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			MobileAds.Log.Add ("banner " + mUnitId + " loaded");
			OnAdLoaded?.Invoke (this, EventArgs.Empty);
		}

		public void Show ()
		{
			MobileAds.Log.Add ("banner " + mUnitId + " shown");
		}

		public void Destroy ()
		{
			MobileAds.Log.Add ("banner " + mUnitId + " destroyed");
		}
	}

	// What an interstitial and a rewarded video share: a load fills at once, Show plays the loaded
	// ad through and uses it up.
	public class FullScreenAd
	{
		string mKind;
		protected string mUnitId;
		bool mLoaded;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<EventArgs> OnAdClosed;
#pragma warning disable 67 // every load fills here
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
#pragma warning restore 67

		internal FullScreenAd (string kind, string adUnitId)
		{
			mKind = kind;
			mUnitId = adUnitId;
		}

		protected void Load (string adUnitId)
		{
			mUnitId = adUnitId;
			mLoaded = true;
			MobileAds.Log.Add (mKind + " " + mUnitId + " loaded");
			OnAdLoaded?.Invoke (this, EventArgs.Empty);
		}

		public bool IsLoaded ()
		{
			return mLoaded;
		}

		public void Show ()
		{
			if (mLoaded) {
				mLoaded = false;
				MobileAds.Log.Add (mKind + " " + mUnitId + " shown");
				Played ();
				OnAdClosed?.Invoke (this, EventArgs.Empty);
			}
		}

		public void Destroy ()
		{
			mLoaded = false;
		}

		protected virtual void Played ()
		{
		}
	}

	public class InterstitialAd : FullScreenAd
	{
		public InterstitialAd (string adUnitId) : base ("interstitial", adUnitId)
		{
		}

		public void LoadAd (AdRequest request)
		{
			Load (mUnitId);
		}
	}

	public class RewardBasedVideoAd : FullScreenAd
	{
		public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd ();

		public event EventHandler<Reward> OnAdRewarded;

		RewardBasedVideoAd () : base ("video", null)
		{
		}

		public void LoadAd (AdRequest request, string adUnitId)
		{
			Load (adUnitId);
		}

		// The video was watched to its end: rewarded, then closed.
		protected override void Played ()
		{
			OnAdRewarded?.Invoke (this, new Reward ());
		}
	}
}
