/*
 * Platform shop list. Init builds one UIPlatformShopItem row under mContent for each entry in
 * PlatformForm.mPlatformDict and shows how many are unlocked. OnDisAppear destroys those rows, and
 * closing the shop brings back the start screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPlatformShop : UIBase
{
	public RectTransform mContent;
	public Image mRateIn;
	public Text mTextRate;

	public override void Init (params object[] parameters)
	{
		base.Init (parameters);

		int count = PlatformForm.mPlatformDict.Count;
		int pass = 0;
		foreach (var data in PlatformForm.mPlatformDict) {
			GameObject prefab = Resources.Load <GameObject> ("Prefab/UI/UIPlatformShopItem");
			GameObject obj = Object.Instantiate (prefab);
			// Setting the parent keeps the world transform, so rotation and scale are reset to fit
			// the list.
			obj.transform.parent = mContent;
			obj.transform.localRotation = Quaternion.identity;
			obj.transform.localScale = Vector3.one;
			UIPlatformShopItem item = obj.GetComponent<UIPlatformShopItem> ();
			item.Init (data.Value);
			if (item.IsUnlock) {
				pass++;
			}
		}

		// For example, 3 of 8 unlocked shows "3/8" and fills the bar to 0.375.
		float rate = pass * 1f / count;
		mRateIn.fillAmount = rate;
		mTextRate.text = pass + "/" + count;
	}

	public override void OnAppear ()
	{
		base.OnAppear ();

	}

	public override void OnDisAppear ()
	{
		base.OnDisAppear ();
		// 销毁阶级
		for (int i = mContent.childCount - 1; i >= 0; i--) {
			// Init adds rows without clearing old ones, so this teardown stops a reopened shop
			// from listing every platform twice.
			Object.Destroy (mContent.GetChild (i).gameObject);
		}
	}

	public void OnCloseShop ()
	{
		UIPlatformShop uiplatformshop = XSingleton<UIManager>.Instance.GetUI<UIPlatformShop> ();
		uiplatformshop.DisAppear ();

		UIStart uistart = XSingleton<UIManager>.Instance.GetUI<UIStart> ();
		uistart.Appear ();
	}
}
