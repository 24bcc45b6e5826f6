/*
 * Shows the unlock popup for one shop item. Init must receive the shop kind and the ItemInfo
 * before the popup appears. OnAppear then fills the icon, the icon size, the text and a progress
 * bar from that data. OnBtnBuy spends diamonds, records the purchase, selects the item and
 * broadcasts the selection so the shop rows refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIItemDetail : UIBase
{
	public Image mImageItem;
	public Image mImageWaitRate;
	public Button mButtonBuy;
	public Text mTextRate;
	public Text mTextDetail;
	public Text mTextParm;

	// 数据
	ItemInfo mItemData;
	ShopItemType mType;

	public override void Init (params object[] parameters)
	{
		base.Init (parameters);

		// parameters[0] must be a ShopItemType and parameters[1] an ItemInfo. Any other types
		// throw on these casts.
		mType = (ShopItemType)parameters [0];
		mItemData = (ItemInfo)parameters [1];
	}

	public override void OnAppear ()
	{
		base.OnAppear ();

		// 图片
		mImageItem.sprite = Resources.Load ("Texture2D/UIIcon/" + mItemData.icon, typeof(Sprite)) as Sprite;
		if (mType == ShopItemType.Role) {
			mImageItem.rectTransform.sizeDelta = new Vector2 (205.5f, 192f);
		} else {
			mImageItem.rectTransform.sizeDelta = new Vector2 (265.5f, 156f);
		}

		// 文本
		if (mItemData.type == UnlockType.Buy) {
			// For Buy items the popup shows the price and the buy button. For every other kind it
			// shows desc with parm placed in its {0} slot.
			mTextDetail.gameObject.SetActive (false);
			mButtonBuy.gameObject.SetActive (true);
			mTextParm.text = mItemData.parm.ToString ();
		} else {
			mTextDetail.gameObject.SetActive (true);
			mButtonBuy.gameObject.SetActive (false);
			mTextDetail.text = string.Format (mItemData.desc, mItemData.parm);
		}

		// Progress is the saved counter that matches the unlock kind, and for Buy it is the
		// diamond balance against the price. Kinds not listed stay at 0. For example, 3 login days
		// toward 7 shows "3/7" and fills the bar to 3/7 ≈ 0.43.
		int currprogress = 0;
		int taskparm = mItemData.parm;
		switch (mItemData.type) {
		case UnlockType.Login:
			currprogress = Util.GetLoginDays ();
			break;
		case UnlockType.BestScore:
			currprogress = Util.GetBestScore ();
			break;
		case UnlockType.PlayGame:
			currprogress = Util.GetPlayTimes ();
			break;
		case UnlockType.Buy:
			currprogress = Util.GetDiamond ();
			break;
		}
		mTextRate.text = currprogress + "/" + taskparm;
		float rate = currprogress * 1f / taskparm;
		mImageWaitRate.fillAmount = rate;
	}

	public override void OnDisAppear ()
	{
		base.OnDisAppear ();
	}

	public void OnBtnClose ()
	{
		UIItemDetail uiitem = XSingleton<UIManager>.Instance.GetUI<UIItemDetail> ();
		uiitem.DisAppear ();
	}

	public void OnBtnBuy ()
	{
		// 减钻石
		int diamond = Util.GetDiamond ();
		int wantdiamond = mItemData.parm;
		// With too few diamonds nothing happens and the popup stays open.
		if (diamond >= wantdiamond) {
			diamond -= wantdiamond;
			Util.SetDiamond (diamond);
			// 购买
			Util.SetGameBuy (mItemData.id);
			if (mType == ShopItemType.Role) {
				Util.SetRoleIdx (mItemData.id);
				EventParams parm = new EventParams ();
				parm.Add (mItemData.id);
				XSingleton<EventManager>.Instance.SendListening (EventEnum.SelectRole, parm);
			} else {
				Util.SetPlatformIdx (mItemData.id);
				EventParams parm = new EventParams ();
				parm.Add (mItemData.id);
				XSingleton<EventManager>.Instance.SendListening (EventEnum.SelectPlatform, parm);
			}
			OnBtnClose ();
		}
	}
}
