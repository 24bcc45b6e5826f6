/*
 * Drives the start screen and its panels through the scene driver: first launch, tap to start, the
 * settings buttons, the role and platform shops, buying in the item detail and the task chain.
 * Each test starts from cleared prefs, then changes saved values with Util and reloads the scene
 * so the screen reads them again.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartScreenTests
{
	[Fact]
	public void StartScreenShowsAfterTheSceneLoads ()
	{
		Scene.Start ();
		UIStart start = Scene.UI<UIStart> ();
		Assert.True (Scene.UI<UIMain> ().IsAppear);
		Assert.True (start.IsAppear);
		// A fresh start counts one login day and one play, so the first task shows 1/3, and with
		// no best score the hint text shows.
		Assert.Equal (1, Util.GetLoginDays ());
		Assert.Equal ("swipe to move", start.BestScoreText.text);
		Assert.Contains ("mTextDesc: Play 3 games\n      1/3", Host.Screen ());
		Assert.False (start.ImageNewRole.gameObject.activeSelf);
		// The hand moves along x: 550 at this check, back at 0 two seconds later.
		Host.Run (0.5f);
		Assert.Equal (550f, start.ImageHand.rectTransform.localPosition.x);
		Host.Run (1.5f);
		Assert.Equal (0f, start.ImageHand.rectTransform.localPosition.x);

		Util.SetBestScore (42);
		Scene.Reload ();
		Assert.Equal ("best score:\n42", Scene.UI<UIStart> ().BestScoreText.text);
	}

	[Fact]
	public void TapToStartHidesTheStartScreenAndResetsTheRun ()
	{
		Scene.Start ();
		// The start tap must set these back to 0 and count a second play.
		GameManager.mSteps = 7;
		GameManager.mShieldCount = 2;
		Platform.Index = 9;
		Scene.Tap ("UIStartButton.OnPointerDown");
		Assert.False (Scene.UI<UIStart> ().IsAppear);
		Assert.DoesNotContain ("UIStart(Clone)", Host.Screen ());
		Assert.Equal (2, Util.GetPlayTimes ());
		Assert.Equal (0, GameManager.mSteps + GameManager.mShieldCount + Platform.Index);
	}

	[Fact]
	public void SettingsSlideTheButtonsAndKeepTheFlags ()
	{
		Scene.Start ();
		UIActionButton[] buttons = Host.LiveComponents ().OfType<UIActionButton> ().ToArray ();
		// Opening settings slides the buttons down over 0.5 s, button 0 to -150 and button 2 to
		// -450; opening again slides them back to 0.
		Scene.Tap ("UIStart.OnOpenSet");
		Host.Run (0.25f);
		Assert.InRange (buttons [0].transform.localPosition.y, -150f, -130f);
		Host.Run (0.25f);
		Assert.Equal (-150f, buttons [0].transform.localPosition.y);
		Assert.Equal (-450f, buttons [2].transform.localPosition.y);
		Scene.Tap ("UIStart.OnOpenSet");
		Host.Run (0.5f);
		Assert.Equal (0f, buttons [2].transform.localPosition.y);

		// The state image shows while a flag is off; the flags survive a reload, which rebuilds
		// the buttons, so they are fetched again.
		Scene.Tap ("UIStart.OnBtnSound");
		Scene.Tap ("UIStart.OnBtnVibrate");
		Assert.True (buttons [1].ImageState.gameObject.activeSelf);
		Assert.True (buttons [2].ImageState.gameObject.activeSelf);
		Scene.Reload ();
		Assert.False (Util.CanSound || Util.CanVibrate);
		Scene.Tap ("UIStart.OnBtnSound");
		buttons = Host.LiveComponents ().OfType<UIActionButton> ().ToArray ();
		Assert.False (buttons [2].ImageState.gameObject.activeSelf);
		Assert.True (buttons [1].ImageState.gameObject.activeSelf);

		// OnBtnAds saves HasAdsPay so Init restores it.
		Util.HasAdsPay = true;
		Scene.Tap ("UIStart.OnBtnAds");
		Util.HasAdsPay = false;
		Util.Init ();
		Assert.True (Util.HasAdsPay);
	}

	[Fact]
	public void RoleShopSelectsUnlockedRolesAndDetailsLockedOnes ()
	{
		Scene.Start ();
		// Two login days unlock a second role, shown as 2/5 with fill 0.4 and a new badge on item
		// 1.
		Util.SetLoginDays (2);
		Scene.Reload ();
		UIStart start = Scene.UI<UIStart> ();
		Assert.True (start.ImageNewRole.gameObject.activeSelf);
		Scene.Tap ("UIMain.OnOpenRoleShop");
		UIRoleShop shop = Scene.UI<UIRoleShop> ();
		Assert.Equal ("2/5", shop.mTextRate.text);
		Assert.Equal (0.4f, shop.mRateIn.fillAmount);
		UIRoleShopItem[] items = Host.LiveComponents ().OfType<UIRoleShopItem> ().ToArray ();
		Assert.Equal (5, items.Length);
		Assert.True (items [1].mImageNew.gameObject.activeSelf);

		// Selecting unlocked role 2 saves 102, moves the selection mark and clears the badge;
		// locked role 3 opens the detail instead.
		Scene.Tap ("UIRoleShopItem.OnSelectRole 2");
		Assert.Equal (102, Util.GetRoleIdx ());
		Assert.False (items [0].mImageSelect.gameObject.activeSelf);
		Assert.True (items [1].mImageSelect.gameObject.activeSelf);
		Assert.False (items [1].mImageNew.gameObject.activeSelf);
		Scene.Tap ("UIRoleShopItem.OnSelectRole 3");
		Assert.True (Scene.UI<UIItemDetail> ().IsAppear);
		Scene.Tap ("UIItemDetail.OnBtnClose");

		// Closing the shop destroys its items and lowers the event type count by one.
		int listened = XSingleton<EventManager>.Instance.Count;
		Scene.Tap ("UIRoleShop.OnCloseShop");
		Assert.False (items [0]);
		Assert.Equal (listened - 1, XSingleton<EventManager>.Instance.Count);
		Assert.True (start.IsAppear);
		Assert.False (start.ImageNewRole.gameObject.activeSelf);

		// Once a run has started the role shop does not open.
		Scene.Tap ("UIStartButton.OnPointerDown");
		Scene.Tap ("UIMain.OnOpenRoleShop");
		Assert.False (shop.IsAppear);
	}

	[Fact]
	public void PlatformShopSelectsUnlockedPlatformsAndDetailsLockedOnes ()
	{
		Scene.Start ();
		// Three plays unlock a second platform, 2/5.
		Util.SetPlayTimes (3);
		Scene.Tap ("UIStart.OnOpenPlatformShop");
		Assert.Equal ("2/5", Scene.UI<UIPlatformShop> ().mTextRate.text);
		UIPlatformShopItem[] items = Host.LiveComponents ().OfType<UIPlatformShopItem> ().ToArray ();
		Scene.Tap ("UIPlatformShopItem.OnSelectPlatform 2");
		Assert.Equal (202, Util.GetPlatformIdx ());
		Assert.False (items [0].mImageSelect.gameObject.activeSelf);
		Assert.True (items [1].mImageSelect.gameObject.activeSelf);
		Scene.Tap ("UIPlatformShopItem.OnSelectPlatform 3");
		Assert.True (Scene.UI<UIItemDetail> ().IsAppear);

		Scene.Tap ("UIPlatformShop.OnCloseShop");
		Assert.Empty (Host.LiveComponents ().OfType<UIPlatformShopItem> ());
		Assert.True (Scene.UI<UIStart> ().IsAppear);
	}

	[Fact]
	public void ItemDetailBuysWithEnoughDiamondsOnly ()
	{
		Scene.Start ();
		// Role 5 costs 100: 150 diamonds show 150/100 and a fill of 1.5, not capped at 1, and
		// buying leaves 50 and selects 105.
		Util.SetDiamond (150);
		Scene.Tap ("UIStart.OnOpenRoleShop");
		Scene.Tap ("UIRoleShopItem.OnSelectRole 5");
		UIItemDetail detail = Scene.UI<UIItemDetail> ();
		Assert.Equal ("100", detail.mTextParm.text);
		Assert.Equal ("150/100", detail.mTextRate.text);
		Assert.Equal (1.5f, detail.mImageWaitRate.fillAmount);
		Scene.Tap ("UIItemDetail.OnBtnBuy");
		Assert.Equal (50, Util.GetDiamond ());
		Assert.Equal (1, Util.GetGameBuy (105));
		Assert.Equal (105, Util.GetRoleIdx ());
		Assert.False (detail.IsAppear);

		Scene.Tap ("UIRoleShopItem.OnSelectRole 4");
		Assert.Equal ("Play 5 games", detail.mTextDetail.text);
		Assert.Equal ("1/5", detail.mTextRate.text);

		Scene.Tap ("UIRoleShop.OnCloseShop");
		Scene.Tap ("UIStart.OnOpenPlatformShop");
		// Platform 4 costs 200, so with 50 diamonds buying changes nothing and the detail stays
		// open.
		Scene.Tap ("UIPlatformShopItem.OnSelectPlatform 4");
		Scene.Tap ("UIItemDetail.OnBtnBuy");
		Assert.Equal (50, Util.GetDiamond ());
		Assert.Equal (0, Util.GetGameBuy (204));
		Assert.True (detail.IsAppear);
	}

	[Fact]
	public void TaskMovesOnOnceDoneAndOpensItsShop ()
	{
		Scene.Start ();
		// Task 301 is not done yet, so the tap leaves it and the start screen as they are.
		Scene.Tap ("UITask.OnBtnTask");
		Assert.Equal (301, Util.GetLastTask ());
		Assert.True (Scene.UI<UIStart> ().IsAppear);

		// Three plays finish task 301; the tap moves to 302 and opens the role shop.
		Util.SetPlayTimes (3);
		Scene.Reload ();
		Scene.Tap ("UITask.OnBtnTask");
		Assert.Equal (302, Util.GetLastTask ());
		Assert.True (Scene.UI<UIRoleShop> ().IsAppear);
		Scene.Tap ("UIRoleShop.OnCloseShop");
		Assert.Contains ("mTextDesc: Log in on 2 days\n      1/2", Host.Screen ());

		// Two login days finish 302, whose tap opens the platform shop; with a best score of 50,
		// 303 then opens the role shop, and after the last task the task panel is gone.
		Util.SetLoginDays (2);
		Util.SetBestScore (50);
		Scene.Reload ();
		Scene.Tap ("UITask.OnBtnTask");
		Assert.True (Scene.UI<UIPlatformShop> ().IsAppear);
		Scene.Tap ("UIPlatformShop.OnCloseShop");
		Scene.Tap ("UITask.OnBtnTask");
		Assert.True (Scene.UI<UIRoleShop> ().IsAppear);
		Scene.Tap ("UIRoleShop.OnCloseShop");
		Assert.DoesNotContain ("UITask", Host.Screen ());
	}
}
