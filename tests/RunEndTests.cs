/*
 * Plays runs to their end through the scene driver: the revive countdown, reviving by rewarded
 * video, saving a new best score, and the ad manager's load and show order. Taps name handlers
 * passed to Scene.Tap, and Host.Run advances time so countdowns and panels change between asserts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class RunEndTests
{
	[Fact]
	public void ReviveCountsDownAndEndsTheRunAtZero ()
	{
		Scene.Start ();
		Scene.Tap ("UIStartButton.OnPointerDown");
		GameManager.mSteps = 12;
		Scene.Tap ("GameManager.GameOver");
		UIRevive revive = Scene.UI<UIRevive> ();
		// The countdown starts at 5 and drops one per second; after 5 s the panel is destroyed,
		// the 12 steps become the best score and the start screen returns.
		Assert.Equal ("5", revive.TextTime.text);
		Host.Run (1f);
		Assert.Equal ("4", revive.TextTime.text);
		Host.Run (4f);
		Assert.False (revive);
		Assert.Equal (12, Util.GetBestScore ());
		Assert.True (Scene.UI<UIStart> ().IsAppear);
	}

	[Fact]
	public void ReviveByVideoGoesOnAndWithoutAnAdTheRunEnds ()
	{
		Scene.Start ();
		Scene.Tap ("UIStartButton.OnPointerDown");
		Scene.Tap ("GameManager.GameOver");
		UIRevive revive = Scene.UI<UIRevive> ();
		Scene.Tap ("UIRevive.OnBtnRevive");
		// A video revive hides the panel and the run goes on; the next game over in that run skips
		// the panel and ends the run.
		Assert.False (revive.IsAppear);
		Host.Run (6f);
		Assert.False (Scene.UI<UIStart> ().IsAppear);
		Scene.Tap ("GameManager.GameOver");
		Assert.False (revive);
		Assert.True (Scene.UI<UIStart> ().IsAppear);

		// With ads unsupported, tapping revive ends the run at once.
		Advertisement.isSupported = false;
		Scene.Tap ("UIStartButton.OnPointerDown");
		AdManager.current.ShowVedioAd ();
		Assert.False (Scene.UI<UIStart> ().IsAppear);
		Scene.Tap ("GameManager.GameOver");
		Scene.Tap ("UIRevive.OnBtnRevive");
		Assert.True (Scene.UI<UIStart> ().IsAppear);
	}

	[Fact]
	public void NewRecordIsKeptAndShownAtTheNextStart ()
	{
		Scene.Start ();
		Util.SetBestScore (10);
		Scene.Tap ("UIStartButton.OnPointerDown");
		GameManager.mSteps = 15;
		Scene.Tap ("GameManager.GameOver");
		Host.Run (5f);
		Assert.Equal (15, Util.GetBestScore ());
		Assert.Equal ("best score:\n15", Scene.UI<UIStart> ().BestScoreText.text);
		UINewRecord record = Scene.UI<UINewRecord> ();
		Assert.True (record.IsAppear);
		Assert.Equal ("15", record.mTextScore.text);
		Scene.Tap ("UINewRecord.OnCloseNewRecordUI");
		Assert.False (record.IsAppear);

		Scene.Tap ("UIStartButton.OnPointerDown");
		GameManager.mSteps = 3;
		Scene.Tap ("GameManager.GameOver");
		Host.Run (5f);
		Assert.Equal (15, Util.GetBestScore ());
		Assert.DoesNotContain ("UINewRecord", Host.Screen ());
	}

	[Fact]
	public void AdManagerLoadsAdsWithAlternatingUnitsAndShowsThem ()
	{
		MobileAds.Log.Clear ();
		Scene.Start ();
		Assert.True (Advertisement.isInitialized);
		List<AdResult> results = new List<AdResult> ();
		Action<EventParams> record = parm => results.Add (parm.Get<AdResult> (0));
		XSingleton<EventManager>.Instance.AddListening (EventEnum.Revive, record);
		AdManager ads = AdManager.current;
		ads.ShowVedioAd ();
		// The first video sends both Finished and Skipped to Revive listeners, the second only
		// Finished; each full-screen show adds a Skipped.
		Assert.Equal (new[] { AdResult.Finished, AdResult.Skipped }, results.Distinct ());
		results.Clear ();
		ads.ShowVedioAd ();
		Assert.Equal (new[] { AdResult.Finished }, results);
		Assert.True (ads.IsReadyVedioAd ());
		Assert.True (ads.IsReadyFullScreenAd ());
		ads.ShowFullScreenAd ();
		// Ready is false right after a show and true again at the next check.
		Assert.False (ads.IsReadyFullScreenAd ());
		Assert.True (ads.IsReadyFullScreenAd ());
		ads.ShowFullScreenAd ();
		XSingleton<EventManager>.Instance.RemoveListening (EventEnum.Revive, record);
		Assert.Equal (new[] { AdResult.Finished, AdResult.Skipped, AdResult.Skipped }, results);

		// Unit IDs alternate between 1 and 2 on each reload, and each interstitial shown destroys
		// the banner and loads it under the other unit; the Replace strips the shared prefix.
		string[] expected = {
			"initialize APP_ID", "banner BANNER_UNIT_ID_1 loaded", "banner BANNER_UNIT_ID_1 shown",
			"video REWARD_UNIT_ID_1 loaded", "interstitial INTERSTITIAL_UNIT_ID_1 loaded",
			"video REWARD_UNIT_ID_1 shown", "video REWARD_UNIT_ID_2 loaded",
			"interstitial INTERSTITIAL_UNIT_ID_1 shown", "banner BANNER_UNIT_ID_1 destroyed",
			"banner BANNER_UNIT_ID_2 loaded", "banner BANNER_UNIT_ID_2 shown", "interstitial INTERSTITIAL_UNIT_ID_2 loaded",
			"interstitial INTERSTITIAL_UNIT_ID_2 shown", "banner BANNER_UNIT_ID_2 destroyed",
			"banner BANNER_UNIT_ID_1 loaded", "banner BANNER_UNIT_ID_1 shown"
		};
		Assert.Equal (expected, MobileAds.Log.Select (line => line.Replace ("YOUR_ADMOB_", "")));
	}
}
