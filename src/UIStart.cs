/*
 * Start screen. It shows the best score or a hint, animates a swiping hand, toggles the settings
 * menu and the vibrate and sound settings, and opens the role and platform shops. Each shop button
 * gets a new badge when that shop holds an item that is unlocked but unused. Menu toggles are
 * broadcast as OpenSetMenu or CloseSetMenu, and settings changes are saved and broadcast as
 * RefreshSetMenu, which the settings buttons listen for.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIStart : UIBase
{
	public Image ImageHand;
	public Text BestScoreText;
	public Image ImageNewRole;
	public Image ImageNewPlatform;

	/// <summary>
	/// The hand's home x, read once in OnAwake so that every Appear restarts the animation from the
	/// same spot.
	/// </summary>
	float mHandPosX;
	/// <summary>
	/// Local open or closed state of the settings menu. It starts false, so the first press opens
	/// the menu.
	/// </summary>
	bool mIsOpenSetMenu;

	public override void Init (params object[] parameters)
	{
		base.Init (parameters);
	}

	public override void OnAwake ()
	{
		base.OnAwake ();
		mHandPosX = ImageHand.rectTransform.localPosition.x;
	}

	public override void Appear ()
	{
		base.Appear ();

		int bestscore = Util.GetBestScore ();
		// A best score of 0 counts as none, so new players see the swipe hint instead.
		if (bestscore > 0) {
			BestScoreText.text = "best score:\n" + bestscore.ToString ();
		} else {
			BestScoreText.text = "swipe to move";
		}


		// Killing the old tween first stops earlier loops from stacking. The hand then swings 550
		// units right and back every 1.5 s, with no end.
		ImageHand.rectTransform.DOKill ();
		ImageHand.rectTransform.localPosition = new Vector3 (
			mHandPosX, ImageHand.rectTransform.localPosition.y, ImageHand.rectTransform.localPosition.z);
		ImageHand.rectTransform.DOLocalMoveX (mHandPosX + 550f, 1.5f).SetLoops (-1, LoopType.Yoyo).SetEase (Ease.Linear);
	}

	public override void DisAppear ()
	{
		base.DisAppear ();

		ImageHand.rectTransform.DOKill ();
	}

	public override void OnAppear ()
	{
		base.OnAppear ();

		RefreshShopNewState ();
	}

	public override void OnDisAppear ()
	{
		base.OnDisAppear ();
	}

	public void OnOpenSet ()
	{
		mIsOpenSetMenu = !mIsOpenSetMenu;

		if (mIsOpenSetMenu) {
			XSingleton<EventManager>.Instance.SendListening (EventEnum.OpenSetMenu, null);
		} else {
			XSingleton<EventManager>.Instance.SendListening (EventEnum.CloseSetMenu, null);
		}
	}

	public void OnOpenRoleShop ()
	{
		UIStart uistart = XSingleton<UIManager>.Instance.GetUI<UIStart> ();
		uistart.DisAppear ();

		UIRoleShop uiroleshop = XSingleton<UIManager>.Instance.GetUI<UIRoleShop> ();
		uiroleshop.Init (null);
		uiroleshop.Appear ();
	}

	public void OnOpenPlatformShop ()
	{
		UIStart uistart = XSingleton<UIManager>.Instance.GetUI<UIStart> ();
		uistart.DisAppear ();
		
		UIPlatformShop uiplatformshop = XSingleton<UIManager>.Instance.GetUI<UIPlatformShop> ();
		uiplatformshop.Init (null);
		uiplatformshop.Appear ();
	}

	public void OnBtnVibrate ()
	{
		// The setting is toggled, saved and then broadcast, so the action buttons update their
		// ImageState.
		Util.CanVibrate = !Util.CanVibrate;
		Util.SavePlayerSet ();

		XSingleton<EventManager>.Instance.SendListening (EventEnum.RefreshSetMenu, null);
	}

	public void OnBtnSound ()
	{
		Util.CanSound = !Util.CanSound;
		Util.SavePlayerSet ();

		XSingleton<EventManager>.Instance.SendListening (EventEnum.RefreshSetMenu, null);
	}

	public void OnBtnAds ()
	{
		// Only saves the settings; no value is changed here.
		Util.SavePlayerSet ();
	}

	// 刷新货架新图标
	void RefreshShopNewState ()
	{
		// These checks repeat the unlock rules in UIRoleShopItem.Init and UIPlatformShopItem.Init,
		// so they must be changed together or the badges and the rows will disagree. A shop is
		// flagged when any item, other than a Non item, is unlocked yet never used.
		bool Role_isnew = false;
		bool Platform_isnew = false;
		// 角色
		foreach (var data in RoleForm.mRoleDict) {
			// 解锁方式
			bool unlock = false;
			switch (data.Value.type) {
			case UnlockType.Non:
				unlock = true;
				break;
			case UnlockType.Login:
				int dday = Util.GetLoginDays ();
				if (dday >= data.Value.parm) {
					unlock = true;
				}
				break;
			case UnlockType.BestScore:
				int bestscore = Util.GetBestScore ();
				if (bestscore >= data.Value.parm) {
					unlock = true;
				}
				break;
			case UnlockType.PlayGame:
				int playtimes = Util.GetPlayTimes ();
				if (playtimes >= data.Value.parm) {
					unlock = true;
				}
				break;
			case UnlockType.Buy:
				unlock = Util.GetGameBuy (data.Value.id) > 0;
				break;
			}
			if (data.Value.type != UnlockType.Non) {
				if (unlock && Util.GetIsUsed (data.Value.id) == 0) {
					Role_isnew = true;
				}
			}
		}

		// 平台
		foreach (var data in PlatformForm.mPlatformDict) {
			// 解锁方式
			bool unlock = false;
			switch (data.Value.type) {
			case UnlockType.Non:
				unlock = true;
				break;
			case UnlockType.Login:
				int dday = Util.GetLoginDays ();
				if (dday >= data.Value.parm) {
					unlock = true;
				}
				break;
			case UnlockType.BestScore:
				int bestscore = Util.GetBestScore ();
				if (bestscore >= data.Value.parm) {
					unlock = true;
				}
				break;
			case UnlockType.PlayGame:
				int playtimes = Util.GetPlayTimes ();
				if (playtimes >= data.Value.parm) {
					unlock = true;
				}
				break;
			case UnlockType.Buy:
				unlock = Util.GetGameBuy (data.Value.id) > 0;
				break;
			}
			if (data.Value.type != UnlockType.Non) {
				if (unlock && Util.GetIsUsed (data.Value.id) == 0) {
					Platform_isnew = true;
				}
			}
		}
		ImageNewRole.rectTransform.gameObject.SetActive (Role_isnew);
		ImageNewPlatform.rectTransform.gameObject.SetActive (Platform_isnew);
	}
}
