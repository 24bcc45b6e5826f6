/*
 * The start: stands in for the Unity player and holds what the game's scene and prefabs would.
 * It loads the scene, runs 1 s and prints the screen. Each line of standard input is then the
 * player's: a number runs that many seconds; "Type.Method [n]" taps the button whose handler that
 * is, on the n-th live component of that type (1 by default). The screen is printed after each line.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	// The scene: a GameManager object and an AdManager object.
	static void BuildScene ()
	{
		new GameObject ("GameManager").AddComponent<GameManager> ();
		new GameObject ("AdManager").AddComponent<AdManager> ();
	}

	// What the UIStart prefab holds beside the fields of UIStart itself.
	static void AddStartChildren (GameObject uistart)
	{
		AddChild<UIStartButton> (uistart, "UIStartButton");
		AddChild<UITask> (uistart, "UITask");
		foreach (ActionButtonType type in new[] { ActionButtonType.Ads, ActionButtonType.Shake, ActionButtonType.Voice }) {
			UIActionButton button = AddChild<UIActionButton> (uistart, "UIActionButton" + type);
			button.Type = type;
			button.YMoveDis = 150f * ((int)type + 1);
		}
	}

	static T AddChild<T> (GameObject parent, string name) where T : Component
	{
		GameObject child = new GameObject (name);
		child.transform.parent = parent.transform;
		return child.AddComponent<T> ();
	}

	public static void Start ()
	{
		Host.SetScene (BuildScene);
		Host.SetPrefabChildren ("UIStart", AddStartChildren);
		Host.LoadScene ();
		Host.Run (1f);
	}

	// Taps "Type.Method [n]"; the tap takes a frame. False when there is no such button.
	public static bool Tap (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string[] names = words [0].Split ('.');
		int n = 1;
		if (names.Length != 2 || (words.Length > 1 && !int.TryParse (words [1], out n))) {
			return false;
		}
		Component target = Host.LiveComponents ()
			.Where (component => component.GetType ().Name == names [0] && component.gameObject.activeInHierarchy)
			.Skip (n - 1).FirstOrDefault ();
		MethodInfo handler = target == null ? null : target.GetType ().GetMethod (names [1]);
		if (handler == null) {
			return false;
		}
		handler.Invoke (target, BindingFlags.DoNotWrapExceptions, null, new object[handler.GetParameters ().Length], null);
		Host.Run (Host.FrameTime);
		return true;
	}

	static void Main ()
	{
		Start ();
		Console.WriteLine (Host.Screen ());
		string line;
		while ((line = Console.ReadLine ()) != null) {
			line = line.Trim ();
			if (line.Length == 0) {
				continue;
			}
			Console.WriteLine ("> " + line);
			float seconds;
			if (float.TryParse (line, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
				Host.Run (seconds);
			} else if (!Tap (line)) {
				Console.WriteLine ("nothing to tap: " + line);
			}
			Console.WriteLine (Host.Screen ());
		}
	}
}
