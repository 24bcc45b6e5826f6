/*
 * Revive screen. Appearing starts a countdown that ticks once a second and broadcasts Restart at
 * zero. Disappearing or pressing revive stops it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIRevive : UIBase
{
	public Text TextTime;
	
	public override void OnAppear ()
	{
		base.OnAppear ();

		TextTime.text = GlobalForm.Revive_CD.ToString ();
		// The coroutine is started by name so that StopCoroutine with the same name can end it.
		// For example, 3 shows 2, 1 and 0 a second apart, then sends Restart.
		StartCoroutine ("CountDown", (int)GlobalForm.Revive_CD);
	}

	public override void OnDisAppear ()
	{
		base.OnDisAppear ();

		StopCoroutine ("CountDown");
	}

	IEnumerator CountDown (int m)
	{
		while (m > 0) {
			yield return new WaitForSeconds (1f);
			m--;
			TextTime.text = m.ToString ();
			if (m <= 0) {
				XSingleton<EventManager>.Instance.SendListening (EventEnum.Restart, null);
			}
		}
	}

	public void OnBtnRevive ()
	{
		StopCoroutine ("CountDown");

		if (AdManager.current.IsReadyVedioAd ()) {
			AdManager.current.ShowVedioAd ();
		} else {
			EventParams parm = new EventParams ();
			parm.Add (AdResult.NoReady);
			XSingleton<EventManager>.Instance.SendListening (EventEnum.Revive, parm);
		}
	}
}
