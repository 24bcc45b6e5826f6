/*
 * Main screen panel. Its lifecycle overrides only defer to UIBase, and its one action replaces the
 * start screen with a freshly built role shop.
 */
using UnityEngine;


public class UIMain : UIBase
{
	public override void Init (params object[] parameters)
	{
		base.Init (parameters);

	}

	public override void Appear ()
	{
		base.Appear ();

	}

	public override void DisAppear ()
	{
		base.DisAppear ();

	}

	public override void OnAppear ()
	{
		base.OnAppear ();
	}

	public override void OnDisAppear ()
	{
		base.OnDisAppear ();

	}

	public void OnOpenRoleShop ()
	{
		UIStart uistart = XSingleton<UIManager>.Instance.GetUI<UIStart> ();
		// Does nothing unless the start screen is showing.
		if (!uistart.IsAppear) {
			return;
		}
		uistart.DisAppear ();
		
		UIRoleShop uiroleshop = XSingleton<UIManager>.Instance.GetUI<UIRoleShop> ();
		uiroleshop.Init (null);
		uiroleshop.Appear ();
	}
}
