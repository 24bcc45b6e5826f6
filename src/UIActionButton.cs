/*
 * Moves a settings button with the settings menu and updates its ImageState from player settings.
 * Start records the resting height and subscribes to three menu events, and OnDestroy removes the
 * same handlers. The button slides down when the menu opens, slides back when it closes, and
 * rereads the settings on refresh.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UIActionButton : MonoBehaviour
{
	public Image ImageState;
	public float YMoveDis;
	public ActionButtonType Type;

	Transform mThisTransform;
	/// <summary>
	/// Resting local y, captured in Start. Both slide targets are measured from it, so repeated
	/// opening and closing never drifts.
	/// </summary>
	float mSrcY;

	void Start ()
	{
		mThisTransform = transform;
		mSrcY = mThisTransform.localPosition.y;

		OnRefreshState (null);

		XSingleton<EventManager>.Instance.AddListening (EventEnum.OpenSetMenu, OnOpenSetMenu);
		XSingleton<EventManager>.Instance.AddListening (EventEnum.CloseSetMenu, OnCloseSetMenu);
		XSingleton<EventManager>.Instance.AddListening (EventEnum.RefreshSetMenu, OnRefreshState);
	}

	void OnDestroy ()
	{
		XSingleton<EventManager>.Instance.RemoveListening (EventEnum.OpenSetMenu, OnOpenSetMenu);
		XSingleton<EventManager>.Instance.RemoveListening (EventEnum.CloseSetMenu, OnCloseSetMenu);
		XSingleton<EventManager>.Instance.RemoveListening (EventEnum.RefreshSetMenu, OnRefreshState);
	}

	void OnOpenSetMenu (EventParams parm)
	{
		mThisTransform.DOLocalMoveY (mSrcY - YMoveDis, 0.5f).SetEase (Ease.OutCirc);
	}

	void OnCloseSetMenu (EventParams parm)
	{
		mThisTransform.DOLocalMoveY (mSrcY, 0.5f).SetEase (Ease.OutCirc);
	}

	/// <summary>
	/// For Ads, ImageState shows when Util.HasAdsPay is set. For Shake and Voice it shows when that
	/// feature is off. Any other type leaves it as it is.
	/// </summary>
	void OnRefreshState (EventParams parm)
	{
		switch (Type) {
		case ActionButtonType.Ads:
			ImageState.gameObject.SetActive (Util.HasAdsPay);
			break;
		case ActionButtonType.Shake:
			ImageState.gameObject.SetActive (!Util.CanVibrate);
			break;
		case ActionButtonType.Voice:
			ImageState.gameObject.SetActive (!Util.CanSound);
			break;
		}
	}
}
