/*
 * One row of the platform shop. Init works out from the ItemInfo and saved progress whether the
 * platform is unlocked and new, then sets the icon, selection mark, new badge and dark mask.
 * Tapping an unlocked platform selects it and broadcasts SelectPlatform, and every live row
 * handles that event to move the selection mark. Tapping a locked platform opens UIItemDetail
 * instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPlatformShopItem : MonoBehaviour
{
	public Image mImageRoleIcon;
	public Image mImageSelect;
	public Image mImageNew;
	public Image mImageMask;

	// 数据
	ItemInfo mData;
	bool mUnlock;
	bool mIsNew;

	public bool IsUnlock {
		get { return mUnlock; }
	}

	void Awake ()
	{
		XSingleton<EventManager>.Instance.AddListening (EventEnum.SelectPlatform, RefreshSelectPlatform);
	}

	public void Init (ItemInfo data)
	{
		this.mData = data;

		// 图片
		mImageRoleIcon.sprite = Resources.Load ("Texture2D/UIIcon/" + mData.icon, typeof(Sprite)) as Sprite;
		int platformid = Util.GetPlatformIdx ();
		if (mData.id == platformid) {
			// 选中
			mImageSelect.gameObject.SetActive (true);
		} else {
			mImageSelect.gameObject.SetActive (false);
		}

		// 解锁方式
		switch (mData.type) {
		// mUnlock starts false, and each case can only turn it on. Each rule compares a saved
		// counter with parm: for example, BestScore with parm 100 unlocks at a best score of 100
		// or more. Buy unlocks once a purchase is recorded for this id.
		case UnlockType.Non:
			mUnlock = true;
			break;
		case UnlockType.Login:
			int dday = Util.GetLoginDays ();
			if (dday >= mData.parm) {
				mUnlock = true;
			}
			break;
		case UnlockType.BestScore:
			int bestscore = Util.GetBestScore ();
			if (bestscore >= mData.parm) {
				mUnlock = true;
			}
			break;
		case UnlockType.PlayGame:
			int playtimes = Util.GetPlayTimes ();
			if (playtimes >= mData.parm) {
				mUnlock = true;
			}
			break;
		case UnlockType.Buy:
			mUnlock = Util.GetGameBuy (mData.id) > 0;
			break;
		}
		// An item counts as new only if it is unlocked, needed unlocking (type is not Non) and has
		// never been used.
		if (mData.type != UnlockType.Non) {
			if (mUnlock) {
				mIsNew = Util.GetIsUsed (mData.id) == 0;
			}
		}
		RefreshState ();
	}

	public void OnSelectPlatform ()
	{
		if (IsUnlock) {//解锁了
			// 选择
			Util.SetPlatformIdx (mData.id);
			Util.SetIsUsed (mData.id);
			EventParams parm = new EventParams ();
			parm.Add (mData.id);
			XSingleton<EventManager>.Instance.SendListening (EventEnum.SelectPlatform, parm);
		} else {//未解锁
			// 弹出详情
			UIItemDetail item_detail = XSingleton<UIManager>.Instance.GetUI<UIItemDetail> ();
			item_detail.Init (ShopItemType.Platform, mData);
			item_detail.Appear ();
		}
	}

	public void RefreshSelectPlatform (EventParams parm)
	{
		int platformid = Util.GetPlatformIdx ();
		// The selected row also drops its badge and mask and is marked used. This covers a
		// platform just bought through UIItemDetail, which sends the same event.
		if (mData.id == platformid) {
			// 选中
			mImageSelect.gameObject.SetActive (true);
			mImageNew.gameObject.SetActive (false);
			mImageMask.gameObject.SetActive (false);
			Util.SetIsUsed (mData.id);
		} else {
			mImageSelect.gameObject.SetActive (false);
		}
	}

	public void RefreshState ()
	{
		// 新
		mImageNew.gameObject.SetActive (mIsNew);
		// 蒙黑
		mImageMask.gameObject.SetActive (!mUnlock);
	}

	void OnDestroy ()
	{
		XSingleton<EventManager>.Instance.RemoveListening (EventEnum.SelectPlatform, RefreshSelectPlatform);
	}
}
