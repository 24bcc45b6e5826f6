/*
 * Stores player settings and progress in PlayerPrefs: each setter saves at once, and each getter
 * returns a default when its key is absent. Init runs at startup: it updates the login day count
 * through SaveLogin, then loads the sound, vibration and ad flags, which SavePlayerSet writes back
 * later. One shared System.Random drives the random numbers and the list shuffle.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System.Security;
using DG.Tweening;

public static class Util{
	
	/// <summary>
	/// Shared so every helper draws from one sequence instead of making a new generator per call.
	/// </summary>
	private static System.Random random = new System.Random();  

	public static bool CanSound = true;
	public static bool CanVibrate = true;
	public static bool HasAdsPay = false;

	public static void Init(){
		SaveLogin();
		// Flags are stored as 1 or 0, and any nonzero value reads as true; sound and vibration
		// default on, ads off.
		int sound = PlayerPrefs.GetInt ("_Sound", 1);
		int vibrate = PlayerPrefs.GetInt ("_Vibrate", 1);
		int ads = PlayerPrefs.GetInt ("_Ads", 0);
		CanSound = sound == 0 ? false : true;
		CanVibrate = vibrate == 0 ? false : true;
		HasAdsPay = ads == 0 ? false : true;
	}

	public static void SavePlayerSet(){
		int sound = CanSound ? 1 : 0;
		int vibrate = CanVibrate ? 1 : 0;
		int ads = HasAdsPay ? 1 : 0;
		PlayerPrefs.SetInt ("_Sound", sound);
		PlayerPrefs.SetInt ("_Vibrate", vibrate);
		PlayerPrefs.SetInt ("_Ads", ads);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Returns the loaded object's string form, or an empty string when nothing is at that path;
	/// the asset is unloaded once the string is taken.
	/// </summary>
	public static string LoadResource(string fileName){
		UnityEngine.Object obj = Resources.Load(fileName);

		if (obj != null) {
			string result = obj.ToString ();
			Resources.UnloadAsset (obj);

			return result;
		} else {
			return string.Empty;
		}
	}

	/// <summary>
	/// On any parse error this logs and returns null, so callers must check.
	/// </summary>
	public static SecurityElement LoadXML(string xml){
		try{
			SecurityParser sp = new SecurityParser ();
			sp.LoadXml (xml);
			return sp.ToXml ();
		}catch(Exception e){
			Debug.LogError (e);
			return null;
		}
	}

	/// <summary>
	/// Maps NextDouble's [0,1) onto [minimum, maximum); for 2 and 5, a draw of 0.5 gives 3.5.
	/// </summary>
	public static double GetRandomNumber(double minimum, double maximum){
		return random.NextDouble() * (maximum - minimum) + minimum;
	}

	public static float GetRandomNumber(float minimum, float maximum){
		return (float)random.NextDouble() * (maximum - minimum) + minimum;
	}

	/// <summary>
	/// Fisher–Yates in place: as n walks down from the end, each slot swaps with a random index
	/// from 0 to n. Lists of zero or one item are left unchanged.
	/// </summary>
	public static void Shuffle<T>(this IList<T> list) {
		int n = list.Count;
		while (n > 1) {
			n--;
			int k = random.Next(n + 1);
			T value = list[k];
			list[k] = list[n];
			list[n] = value;
		}
	}	

	public static void SetDiamond(int diamond){
		PlayerPrefs.SetInt ("_DIAMOND", diamond);
		PlayerPrefs.Save ();
	}

	public static int GetDiamond(){
		return PlayerPrefs.GetInt ("_DIAMOND", 0);
	}

	/// <summary>
	/// Only a strictly higher score is written.
	/// </summary>
	public static void SetBestScore(int score){
		int best = GetBestScore ();
		if (score > best) {
			PlayerPrefs.SetInt ("_BESTSCORE", score);
			PlayerPrefs.Save ();
		}
	}

	public static int GetBestScore(){
		return PlayerPrefs.GetInt ("_BESTSCORE", 0);
	}


	public static void SetRoleIdx(int idx){	
		PlayerPrefs.SetInt ("_ROLEIDX", idx);
		PlayerPrefs.Save ();
	}


	/// <summary>
	/// Unset values fall back to 201 here, 101 for the role and 301 for the task.
	/// </summary>
	public static int GetPlatformIdx(){
		return PlayerPrefs.GetInt ("_PLATFORMIDX", 201);
	}

	public static void SetPlatformIdx(int idx){	
		PlayerPrefs.SetInt ("_PLATFORMIDX", idx);
		PlayerPrefs.Save ();
	}

	public static int GetRoleIdx(){
		return PlayerPrefs.GetInt ("_ROLEIDX", 101);
	}

	public static void SetLastLoginTime(string time){
		PlayerPrefs.SetString ("_LASTLOGIN", time);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Defaults to now, so on a first run SaveLogin compares now with now and adds no day.
	/// </summary>
	public static string GetLastLoginTime(){
		return PlayerPrefs.GetString ("_LASTLOGIN", DateTime.Now.ToString());
	}

	public static void SetLoginDays(int days){
		PlayerPrefs.SetInt("_LOGINDAYS", days);
		PlayerPrefs.Save ();
	}

	public static int GetLoginDays(){
		return PlayerPrefs.GetInt ("_LOGINDAYS", 1);
	}

	public static void SetPlayTimes(int count){
		PlayerPrefs.SetInt ("_PLAYTIMES", count);
		PlayerPrefs.Save ();
	}

	public static int GetPlayTimes(){
		return PlayerPrefs.GetInt ("_PLAYTIMES", 1);
	}

	/// <summary>
	/// The key is "ITEM" plus the index, so 5 gives "ITEM5"; the getter returns 1 once this is set,
	/// else 0.
	/// </summary>
	public static void SetGameBuy(int idx){
		string key = "ITEM" + idx;
		PlayerPrefs.SetInt (key, 1);
		PlayerPrefs.Save ();
	}

	public static int GetGameBuy(int idx){
		string key = "ITEM" + idx;
		return PlayerPrefs.GetInt (key, 0);
	}

	public static void SetIsUsed(int idx){
		string key = "USED" + idx;
		PlayerPrefs.SetInt (key, 1);
		PlayerPrefs.Save ();
	}

	public static int GetIsUsed(int idx){
		string key = "USED" + idx;
		return PlayerPrefs.GetInt (key, 0);
	}

	public static void SetTaskId(int idx){
		string key = "TASK";
		PlayerPrefs.SetInt (key, idx);
		PlayerPrefs.Save ();
	}

	public static int GetLastTask(){
		string key = "TASK";
		return PlayerPrefs.GetInt (key, 301);
	}

	/// <summary>
	/// Kills all tweens without completing them and forces collection; the second cleanup runs
	/// right after the async load starts, not after it ends.
	/// </summary>
	public static void ReloadLevel(){
		CleanMemory ();
		SceneManager.LoadSceneAsync (SceneManager.GetActiveScene().buildIndex);
		CleanMemory ();
	}

	public static void CleanMemory(){
		DOTween.KillAll (false);
		GC.Collect();
	}



	public static void SetAlpha(this Text text, float alpha){
		Color color = text.color;
		color.a = alpha;
		text.color = color;
	}

	public static void SetScaleX(this RectTransform rect, float scale){
		Vector3 localScale = rect.localScale;
		localScale.x = scale;
		rect.localScale = localScale;
	}

	/// <summary>
	/// Adds one day when now's year, month or day is greater than the stored one. For example, day
	/// 31 of month 3 followed by day 1 of month 4 passes the month check, while a second run on the
	/// same day passes none. The stored time is then always reset to now.
	/// </summary>
	public static void SaveLogin(){
		string lastLoginTime = GetLastLoginTime ();
		DateTime lastLogintDate = DateTime.Parse (lastLoginTime);
		DateTime nowDateTime = DateTime.Now;
		bool hasLogin = false;
		if (nowDateTime.Year > lastLogintDate.Year) {
			hasLogin = true;
		}

		if (nowDateTime.Month > lastLogintDate.Month) {
			hasLogin = true;
		}

		if (nowDateTime.Day > lastLogintDate.Day) {
			hasLogin = true;
		}

		if(hasLogin){
			int days = GetLoginDays ();
			days++;
			SetLoginDays (days);
		}

		SetLastLoginTime (DateTime.Now.ToString());
	}
}
