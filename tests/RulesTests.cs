/*
 * Exercises the game's rule helpers directly, without loading a scene: the XML forms, the
 * step-driven speed, offset and spawn-chance formulas, saved player data, event dispatch, buffs
 * and a few components. Most tests set public static fields on GlobalForm, GameManager and
 * Platform before calling GameHelper, so each result depends only on the values set just above it.
 * Because that state is shared and tests run one at a time, a test resets values it changed that
 * others read, such as mAutoJumpSteps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RulesTests
{
	[Fact]
	public void FormsLoadEveryRowFromTheirXml ()
	{
		// All five forms are read first; the GlobalConfig XML is then parsed again raw so each
		// GlobalForm field can be compared with its own row.
		GlobalForm.ReadForm ();
		LevelForm.ReadForm ();
		RoleForm.ReadForm ();
		PlatformForm.ReadForm ();
		TaskForm.ReadForm ();
		ArrayList rows = Util.LoadXML (Util.LoadResource ("Form/GlobalConfig")).Children;
		// The row count must match the number of public GlobalForm fields, so a field without a
		// row, or a row without a field, fails here.
		Assert.Equal (typeof(GlobalForm).GetFields ().Length, rows.Count);
		foreach (SecurityElement row in rows) {
			ArrayList columns = row.Children;
			// Column 1 of a row names the field and column 2 holds its value.
			object value = typeof(GlobalForm).GetField (((SecurityElement)columns [1]).Text).GetValue (null);
			Assert.Equal (float.Parse (((SecurityElement)columns [2]).Text), Convert.ToSingle (value));
		}

		// IDs outside a form's range give null, and 303 is the highest task ID.
		Assert.Equal (UnlockType.Buy, RoleForm.GetRoleInfoByID (105).type);
		Assert.Equal ("Costs {0} diamonds", RoleForm.GetRoleInfoByID (105).desc);
		Assert.Null (RoleForm.GetRoleInfoByID (106));
		Assert.Equal (200, PlatformForm.GetPlatformInfoByID (204).parm);
		Assert.Null (PlatformForm.GetPlatformInfoByID (101));
		Assert.Equal (ShopItemType.Platform, TaskForm.GetTaskInfoByID (302).shopType);
		Assert.Null (TaskForm.GetTaskInfoByID (304));
		Assert.Equal (303, TaskForm.LastTaskID);
		Assert.Equal (5, LevelForm.GetStepCount ());
		Assert.Equal (ItemType.Diamond, LevelForm.GetStepInfoByID (3).type);
		Assert.Equal (-1.5f, LevelForm.GetStepInfoByID (4).xOffsetMin);
		Assert.Null (LevelForm.GetStepInfoByID (6));
	}

	[Fact]
	public void BadXmlLogsAndGivesNullAndAMissingResourceIsEmpty ()
	{
		StringWriter log = new StringWriter ();
		TextWriter stderr = Console.Error;
		Console.SetError (log);
		Assert.Null (Util.LoadXML ("<root><item>"));
		Console.SetError (stderr);
		Assert.Contains ("Xml", log.ToString ());
		Assert.Equal ("", Util.LoadResource ("Form/Missing"));
	}

	[Fact]
	public void RoleSpeedGrowsWithStepsUpToTheMaximum ()
	{
		// Each expected result is zDistance / 2 divided by a speed held between 5 and 30: with 100
		// steps an input of 1 gives 10, 2.5 gives 25, and 4 is capped at 30.
		GlobalForm.Role_Speed_Min = 5f;
		GlobalForm.Role_Speed_Max = 30f;
		GlobalForm.Speed_Step = 50f;
		GlobalForm.Speed_Step_Coefficient = 0.5f;
		float half = GameManager.zDistance * 0.5f;
		GameManager.mAutoJumpSteps = 0;
		GameManager.mSteps = 100;
		Assert.Equal (half / 5f, GameHelper.GetRoleSpeed (0f), 5);
		Assert.Equal (half / 10f, GameHelper.GetRoleSpeed (1f), 5);
		Assert.Equal (half / 25f, GameHelper.GetRoleSpeed (2.5f), 5);
		Assert.Equal (half / 30f, GameHelper.GetRoleSpeed (4f), 5);
		// With no steps the speed falls back to the minimum 5.
		GameManager.mSteps = 0;
		Assert.Equal (half / 5f, GameHelper.GetRoleSpeed (1f), 5);
		// With 3 auto-jump steps an input of 0 already gives speed 20, and with 100 steps it
		// reaches the cap of 30.
		GameManager.mAutoJumpSteps = 3;
		Assert.Equal (half / 20f, GameHelper.GetRoleSpeed (0f), 5);
		GameManager.mSteps = 100;
		Assert.Equal (half / 30f, GameHelper.GetRoleSpeed (1f), 5);
		GameManager.mAutoJumpSteps = 0;
	}

	[Fact]
	public void XOffsetLimitsWidenWithStepsWithinTheBounds ()
	{
		// Expected limits follow min + coefficient × steps, clamped to [-3, 3]: 2 steps give -1 +
		// (-0.5 × 2) = -2 and 1 + 0.5 × 2 = 2; 10 steps give -6 and 6, clamped to -3 and 3.
		GlobalForm.Platform_X_Left_Offset_Min = -1f;
		GlobalForm.Platform_X_Left_Offset_Coefficient = -0.5f;
		GlobalForm.Platform_X_Right_Offset_Min = 1f;
		GlobalForm.Platform_X_Right_Offset_Coefficient = 0.5f;
		GlobalForm.Platform_X_Value_Min = -3f;
		GlobalForm.Platform_X_Value_Max = 3f;
		GameManager.mSteps = 2;
		Assert.Equal (-2f, GameHelper.GetXOffMin ());
		Assert.Equal (2f, GameHelper.GetXOffMax ());
		GameManager.mSteps = 10;
		Assert.Equal (-3f, GameHelper.GetXOffMin ());
		Assert.Equal (3f, GameHelper.GetXOffMax ());
	}

	[Fact]
	public void SpawnChancesRiseWithStepsAndFallWithCounts ()
	{
		// Every field whose name matches these fragments is set to 1 through reflection, so new
		// probability fields are covered without listing them.
		foreach (FieldInfo field in typeof(GlobalForm).GetFields ().Where (field => field.Name.Contains ("Probability") || field.Name.Contains ("Item_Parm_1"))) {
			field.SetValue (null, 1f);
		}
		// Zeroing the four second parameters leaves the step thresholds as the only factor checked
		// below.
		GlobalForm.Slow_Item_Parm_2 = GlobalForm.Speed_Item_Parm_2 = GlobalForm.Shield_Item_Parm_2 = GlobalForm.Big_Size_Item_Parm_2 = 0f;
		Func<bool>[] chances = { GameHelper.IsSpawnThorns, GameHelper.IsSpawnPerfect, GameHelper.IsSpawnDiamond, GameHelper.IsMovingPlatform };
		GameManager.mSteps = 5;
		// Index 1 and resize step 2 keep the current platform off the resize step, where a moving
		// platform is refused.
		Platform.Index = 1;
		GameManager.mNextResizeItemStep = 2;
		// At 5 steps a count of 4 still allows each spawn and a count of 6 blocks it.
		GameManager.mThornsCount = GameManager.mPerfectCount = GameManager.mDiamondCount = GameManager.mMovePlatformCount = 4;
		Assert.All (chances, chance => Assert.True (chance ()));
		GameManager.mThornsCount = GameManager.mPerfectCount = GameManager.mDiamondCount = GameManager.mMovePlatformCount = 6;
		Assert.All (chances, chance => Assert.False (chance ()));

		// Each timed item has a first step: 10 steps before it the item does not spawn, one step
		// after it it does.
		var items = new (Func<bool> chance, int start)[] {
			(GameHelper.IsSpawnSlowItem, 100), (GameHelper.IsSpawnSpeedUpItem, 100),
			(GameHelper.IsSpawnShieldItem, 20), (GameHelper.IsSpawnBigSizeItem, 50)
		};
		foreach (var item in items) {
			GameManager.mSteps = item.start - 10;
			Assert.False (item.chance ());
			GameManager.mSteps = item.start + 1;
			Assert.True (item.chance ());
		}
	}

	[Fact]
	public void ResizeStepLiesAheadAndHoldsNoMovingPlatform ()
	{
		// With a random range of 20 to 21 the expected next resize step is exactly Index + 20 =
		// 27.
		GlobalForm.Size_Reset_Random_Min = 20;
		GlobalForm.Size_Reset_Random_Max = 21;
		Platform.Index = 7;
		GameHelper.GetNextResizeStep ();
		Assert.Equal (27, GameManager.mNextResizeItemStep);
		Assert.True (GameHelper.IsSpawnResize (27));
		Assert.False (GameHelper.IsSpawnResize (26));

		GlobalForm.Move_Platform_Step_Probability_Coefficient = 1f;
		GameManager.mSteps = 5;
		GameManager.mMovePlatformCount = 0;
		Platform.Index = 27;
		Assert.False (GameHelper.IsMovingPlatform ());
		Platform.Index = 28;
		Assert.True (GameHelper.IsMovingPlatform ());
	}

	[Fact]
	public void UtilKeepsPlayerDataWithItsDefaults ()
	{
		// Cleared prefs give the defaults: role 101, platform 201, one login day, one play and
		// task 301.
		PlayerPrefs.DeleteAll ();
		Assert.Equal (new[] { 0, 0, 101, 201, 1, 1, 0, 0, 301 }, new[] {
			Util.GetDiamond (), Util.GetBestScore (), Util.GetRoleIdx (), Util.GetPlatformIdx (), Util.GetLoginDays (),
			Util.GetPlayTimes (), Util.GetGameBuy (105), Util.GetIsUsed (102), Util.GetLastTask ()
		});
		// A lower score after 30 is ignored.
		Util.SetBestScore (30);
		Util.SetBestScore (20);
		Assert.Equal (30, Util.GetBestScore ());

		// Flags saved by SavePlayerSet come back from Init after the in-memory values change;
		// CanVibrate, never set, reads true.
		Util.CanSound = false;
		Util.HasAdsPay = true;
		Util.SavePlayerSet ();
		Util.CanSound = true;
		Util.HasAdsPay = false;
		Util.Init ();
		Assert.False (Util.CanSound);
		Assert.True (Util.CanVibrate);
		Assert.True (Util.HasAdsPay);
	}

	[Fact]
	public void SaveLoginAddsADayOnlyOnALaterDate ()
	{
		PlayerPrefs.DeleteAll ();
		// A second call on the same date adds nothing; moving the last login back a day lets the
		// next call add one.
		Util.SaveLogin ();
		Util.SaveLogin ();
		Assert.Equal (1, Util.GetLoginDays ());
		Util.SetLastLoginTime (DateTime.Now.AddDays (-1).ToString ());
		Util.SaveLogin ();
		Assert.Equal (2, Util.GetLoginDays ());
	}

	[Fact]
	public void RandomNumbersShuffleAndTextAndScaleHelpers ()
	{
		for (int i = 0; i < 100; i++) {
			Assert.InRange (Util.GetRandomNumber (2.0, 5.0), 2.0, 5.0);
			Assert.InRange (Util.GetRandomNumber (-1f, 1f), -1f, 1f);
		}
		List<int> list = Enumerable.Range (0, 20).ToList ();
		list.Shuffle ();
		Assert.Equal (Enumerable.Range (0, 20), list.OrderBy (n => n));

		GameObject obj = new GameObject ("label");
		Text text = obj.AddComponent<Text> ();
		// SetScaleX below changes x only, leaving y and z at 1.
		text.SetAlpha (0.25f);
		Assert.Equal (0.25f, text.color.a);
		((RectTransform)obj.transform).SetScaleX (2f);
		Assert.Equal (new Vector3 (2f, 1f, 1f), obj.transform.localScale);
	}

	[Fact]
	public void EventManagerCallsListenersInOrderUntilRemoved ()
	{
		EventManager events = new EventManager ();
		List<string> calls = new List<string> ();
		Action<EventParams> first = parm => calls.Add ("first " + parm.Get<int> (0));
		Action<EventParams> second = parm => calls.Add ("second");
		// Count counts event types with listeners, not listeners: two on SelectRole and one on
		// Restart make 2.
		events.AddListening (EventEnum.SelectRole, first);
		events.AddListening (EventEnum.SelectRole, second);
		events.AddListening (EventEnum.Restart, second);
		Assert.Equal (2, events.Count);
		EventParams parm = new EventParams ();
		parm.Add (7);
		events.SendListening (EventEnum.SelectRole, parm);
		events.RemoveListening (EventEnum.SelectRole, first);
		events.SendListening (EventEnum.SelectRole, parm);
		Assert.Equal (new[] { "first 7", "second", "second" }, calls);
		// Removing the last listener of a type drops it from Count; RemoveEventByType drops
		// Restart with its listener, so sending it calls nothing.
		events.RemoveListening (EventEnum.SelectRole, second);
		Assert.Equal (1, events.Count);
		events.RemoveEventByType (EventEnum.Restart);
		events.SendListening (EventEnum.Restart);
		Assert.Equal (0, events.Count);
		Assert.Equal (3, calls.Count);

		Assert.Null (parm.Get (1));
		Assert.Throws<NullReferenceException> (() => parm.Get<int> (1));
	}

	[Fact]
	public void BuffsCountDownAndRefreshFromTheirInfo ()
	{
		// mTakeTime is private, so the time left is read by reflection.
		FieldInfo left = typeof(BuffBase).GetField ("mTakeTime", BindingFlags.NonPublic | BindingFlags.Instance);
		BuffBase[] buffs = { new BuffAutoJump (), new BuffShield (), new BuffSlow (), new BuffSpeedUp () };
		for (int i = 0; i < buffs.Length; i++) {
			// Each buff gets the BuffType whose value is its array index, so the array order must
			// match the enum.
			buffs [i].Init (new BuffInfo { type = (BuffType)i, duration = 2f });
			Assert.Equal ((BuffType)i, buffs [i].mType);
			buffs [i].Update (0.5f);
			// After 0.5 s and 2 s of a 2 s duration the time left is -0.5, not stopped at zero;
			// Refresh restores the full 2 s.
			buffs [i].Update (2f);
			Assert.Equal (-0.5f, left.GetValue (buffs [i]));
			buffs [i].Refresh ();
			Assert.Equal (2f, left.GetValue (buffs [i]));
		}
	}

	[Fact]
	public void EffectRotateSpinsByItsSpeedsInUnscaledTime ()
	{
		EffectRotate effect = new GameObject ("effect").AddComponent<EffectRotate> ();
		effect.SpeedX = 10f;
		effect.SpeedZ = -90f;
		Host.Run (1f);
		Assert.Equal (new Vector3 (10f, 0f, -90f), effect.transform.localEulerAngles);
	}

	[Fact]
	public void SoundClipPlaysItsClipThenDespawns ()
	{
		GameObject obj = new GameObject ("sound");
		// Adding the component while inactive sets the clip before activation starts playback.
		obj.SetActive (false);
		obj.AddComponent<SoundClip> ().mAudioClip = new AudioClip (0.5f);
		obj.SetActive (true);
		Assert.True (obj.GetComponent<AudioSource> ().isPlaying);
		Host.Run (0.25f);
		Assert.True (obj.activeSelf);
		Host.Run (0.5f);
		Assert.False (obj.activeSelf);
		obj.SetActive (true);
		Assert.True (obj.GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void CursorOnUIFollowsThePointer ()
	{
		Host.SetPointerOverUI (true);
		Assert.True (UIEx.IsCursorOnUI ());
		Host.SetPointerOverUI (false);
		Assert.False (UIEx.IsCursorOnUI ());
		// The touch is cleared afterwards so later tests on the shared host start without one.
		Host.SetTouches (true, 0);
		Assert.False (UIEx.IsCursorOnUI ());
		Host.SetTouches (false, 0);
	}
}
