/*
 * The scene's start: reads the settings and forms, shows the start screen, and holds the run state
 * that GameHelper reads. The gameplay reports the fall through GameOver; a run then ends, unless a
 * rewarded video ad revives it, by keeping the best score and loading the scene again.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static GameManager instance;

	public static int mSteps;
	public static int mAutoJumpSteps;
	public static int mThornsCount;
	public static int mPerfectCount;
	public static int mDiamondCount;
	public static int mMovePlatformCount;
	public static int mSlowCount;
	public static int mSpeedCount;
	public static int mShieldCount;
	public static int mBigSizeCount;
	public static int mNextResizeItemStep;
	// the distance between platforms
	public static float zDistance = 4f;

	// the new record the last run set, shown at the next start
	static int mNewRecord;
	int mReviveTimes;

	void Awake ()
	{
		instance = this;
		Util.Init ();
		GlobalForm.ReadForm ();
		LevelForm.ReadForm ();
		RoleForm.ReadForm ();
		PlatformForm.ReadForm ();
		TaskForm.ReadForm ();
		XSingleton<EventManager>.Instance.AddListening (EventEnum.Revive, OnRevive);
		XSingleton<EventManager>.Instance.AddListening (EventEnum.Restart, OnRestart);
	}

	void Start ()
	{
		XSingleton<UIManager>.Instance.GetUI<UIMain> ().Appear ();
		XSingleton<UIManager>.Instance.GetUI<UIStart> ().Appear ();
		if (mNewRecord > 0) {
			UINewRecord uinewrecord = XSingleton<UIManager>.Instance.GetUI<UINewRecord> ();
			uinewrecord.Init (mNewRecord);
			uinewrecord.Appear ();
			mNewRecord = 0;
		}
	}

	void OnDestroy ()
	{
		XSingleton<EventManager>.Instance.RemoveListening (EventEnum.Revive, OnRevive);
		XSingleton<EventManager>.Instance.RemoveListening (EventEnum.Restart, OnRestart);
		XSingleton<UIManager>.Destroy ();
	}

	public void StartTheGame ()
	{
		XSingleton<UIManager>.Instance.GetUI<UIStart> ().DisAppear ();
		Util.SetPlayTimes (Util.GetPlayTimes () + 1);
		mSteps = 0;
		mAutoJumpSteps = 0;
		mThornsCount = 0;
		mPerfectCount = 0;
		mDiamondCount = 0;
		mMovePlatformCount = 0;
		mSlowCount = 0;
		mSpeedCount = 0;
		mShieldCount = 0;
		mBigSizeCount = 0;
		mNextResizeItemStep = 0;
		Platform.Index = 0;
		mReviveTimes = 0;
	}

	public void GameOver ()
	{
		if (mReviveTimes < GlobalForm.Revive_Times_Max) {
			XSingleton<UIManager>.Instance.GetUI<UIRevive> ().Appear ();
		} else {
			EndTheGame ();
		}
	}

	void OnRevive (EventParams parm)
	{
		UIRevive uirevive = XSingleton<UIManager>.Instance.GetUI<UIRevive> ();
		if (!uirevive.IsAppear) {
			return;
		}
		uirevive.DisAppear ();
		AdResult result = parm.Get<AdResult> (0);
		if (result == AdResult.Finished || result == AdResult.Skipped) {
			mReviveTimes++;
		} else {
			EndTheGame ();
		}
	}

	void OnRestart (EventParams parm)
	{
		EndTheGame ();
	}

	void EndTheGame ()
	{
		if (mSteps > Util.GetBestScore ()) {
			mNewRecord = mSteps;
		}
		Util.SetBestScore (mSteps);
		Util.ReloadLevel ();
	}
}
