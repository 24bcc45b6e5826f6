/*
 * New-record popup. Init takes the score, shows it and makes all three flower images visible
 * again, and the close handler hides the popup through UIManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class UINewRecord : UIBase
{
	public Text mTextScore;
	public Image mFlowr1;
	public Image mFlowr2;
	public Image mFlowr3;

	public override void Init (params object[] parameters)
	{
		base.Init (parameters);
		// parameters[0] must be a boxed int, or the unboxing cast throws.
		int score = (int)parameters [0];
		mTextScore.text = score.ToString ();

		mFlowr1.gameObject.SetActive (true);
		mFlowr2.gameObject.SetActive (true);
		mFlowr3.gameObject.SetActive (true);
	}

	public override void OnAppear ()
	{
		base.OnAppear ();
	}

	public override void OnDisAppear ()
	{
		base.OnDisAppear ();
	}

	public void OnCloseNewRecordUI ()
	{
		UINewRecord ui = XSingleton<UIManager>.Instance.GetUI<UINewRecord> ();
		ui.DisAppear ();
	}
}
