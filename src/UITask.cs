/*
 * Task widget. Each time it is enabled it loads the saved current task and hides itself once the
 * player is past the last task. Otherwise it measures progress and shows the icon, text and bar.
 * Pressing it when the task is complete stores the next task id and opens the shop named by the
 * task.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITask : MonoBehaviour
{
	public Image mImageProgress;
	public Image mImageIcon;
	public Text mTextDesc;

	TaskInfo mCurrTaskInfo;
	bool mIsTaskComplete;
	int mCurrProgress;

	void OnEnable ()
	{
		mIsTaskComplete = false;
		//刷新任务
		int lastid = Util.GetLastTask ();
		// Ids above TaskForm.LastTaskID mean every task is done.
		if (lastid > TaskForm.LastTaskID) {
			transform.gameObject.SetActive (false);
			return;
		}
		mCurrTaskInfo = TaskForm.GetTaskInfoByID (lastid);
		// 检查任务情况
		CheckTaskIsComplete ();
		RefreshUI ();
	}

	void CheckTaskIsComplete ()
	{
		// Only Login, BestScore and PlayGame are measured. Any other type leaves progress and the
		// complete flag unchanged, so such a task can never be claimed.
		switch (mCurrTaskInfo.type) {
		case UnlockType.Login:
			mCurrProgress = Util.GetLoginDays ();
			if (mCurrProgress >= mCurrTaskInfo.parm) {
				mIsTaskComplete = true;
			}
			break;
		case UnlockType.BestScore:
			mCurrProgress = Util.GetBestScore ();
			if (mCurrProgress >= mCurrTaskInfo.parm) {
				mIsTaskComplete = true;
			}
			break;
		case UnlockType.PlayGame:
			mCurrProgress = Util.GetPlayTimes ();
			if (mCurrProgress >= mCurrTaskInfo.parm) {
				mIsTaskComplete = true;
			}
			break;
		}
	}

	void RefreshUI ()
	{
		mImageIcon.sprite = Resources.Load ("Texture2D/UIIcon/" + mCurrTaskInfo.icon, typeof(Sprite)) as Sprite;
		// For example, 3 games toward 10 gives a bar of 0.3, and the text is desc with 10 filled
		// in, followed by "3/10".
		mImageProgress.fillAmount = (float)mCurrProgress / mCurrTaskInfo.parm;

		string desc = string.Format (mCurrTaskInfo.desc, mCurrTaskInfo.parm);
		desc += "\n" + mCurrProgress.ToString () + "/" + mCurrTaskInfo.parm.ToString ();
		mTextDesc.text = desc;
	}

	public void OnBtnTask ()
	{
		if (!mIsTaskComplete) {
			return;
		}
		GotoNextTask ();
		// 打开任务对应得商店
		switch (mCurrTaskInfo.shopType) {
		case ShopItemType.Role:
			{
				UIStart uistart = XSingleton<UIManager>.Instance.GetUI<UIStart> ();
				uistart.DisAppear ();

				UIRoleShop uiroleshop = XSingleton<UIManager>.Instance.GetUI<UIRoleShop> ();
				uiroleshop.Init (null);
				uiroleshop.Appear ();
			}
			break;
		case ShopItemType.Platform:
			{
				UIStart uistart = XSingleton<UIManager>.Instance.GetUI<UIStart> ();
				uistart.DisAppear ();
				
				UIPlatformShop uiplatformshop = XSingleton<UIManager>.Instance.GetUI<UIPlatformShop> ();
				uiplatformshop.Init (null);
				uiplatformshop.Appear ();
			}
			break;
		}
	}

	void GotoNextTask ()
	{
		// The next task is taken to be the one whose id is one higher.
		int nextid = mCurrTaskInfo.id + 1;	
		Util.SetTaskId (nextid);
	}
}
