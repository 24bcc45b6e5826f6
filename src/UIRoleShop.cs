/*
 * Role shop list. Init creates one UIRoleShopItem row under mContent for each entry in
 * RoleForm.mRoleDict and counts the unlocked ones for the text and fill bar. OnDisAppear removes
 * the rows, and closing returns to the start screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRoleShop : UIBase
{
	public RectTransform mContent;
	public Image mRateIn;
	public Text mTextRate;

	public override void Init (params object[] parameters)
	{
		base.Init (parameters);

		int count = RoleForm.mRoleDict.Count;
		int pass = 0;
		foreach (var data in RoleForm.mRoleDict) {
			GameObject prefab = Resources.Load <GameObject> ("Prefab/UI/UIRoleShopItem");
			GameObject obj = Object.Instantiate (prefab);
			// A new parent keeps the world transform, so local rotation and scale are reset for
			// the list layout.
			obj.transform.parent = mContent;
			obj.transform.localRotation = Quaternion.identity;
			obj.transform.localScale = Vector3.one;
			UIRoleShopItem item = obj.GetComponent<UIRoleShopItem> ();
			item.Init (data.Value);
			if (item.IsUnlock) {
				pass++;
			}
		}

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
			// Without this teardown, the next Init would add a second full set of rows.
			Object.Destroy (mContent.GetChild (i).gameObject);
		}
	}

	public void OnCloseShop ()
	{
		UIRoleShop uiroleshop = XSingleton<UIManager>.Instance.GetUI<UIRoleShop> ();
		uiroleshop.DisAppear ();

		UIStart uistart = XSingleton<UIManager>.Instance.GetUI<UIStart> ();
		uistart.Appear ();
	}
}
