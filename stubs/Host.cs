/*
 * Stand-in for the Unity player: its frame loop, its messages to scripts and its renderer. The
 * public members are the host's entry points, not Unity's API: register the scene and the extra
 * children of a prefab, load the scene, run seconds of frames, print the screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>
		/// Each frame moves game time on by exactly 1/32 s, unlike the Unity player, whose frame
		/// time varies; Run rounds to whole frames, so 1 s gives 32 frames and 0.01 s gives none.
		/// </summary>
		public const float FrameTime = 1f / 32f;

		internal static List<GameObject> mObjects = new List<GameObject> ();
		internal static double mTime;
		internal static bool mPointerOverUI;
		internal static bool mTouchSupported;
		internal static int mTouchCount;
		internal static bool mLoadPending;

		static Action mBuildScene;
		static Dictionary<string, Action<GameObject>> mPrefabChildren = new Dictionary<string, Action<GameObject>> ();
		static List<Routine> mRoutines = new List<Routine> ();
		// The public field types a scene or prefab fills with a child object.
		static Type[] mSerialized = { typeof(Image), typeof(Text), typeof(Button), typeof(RectTransform), typeof(Transform) };

		class Routine
		{
			public MonoBehaviour mOwner;
			public string mName;
			public IEnumerator mBody;
			public double mResumeAt;
		}

		public static void SetScene (Action build)
		{
			mBuildScene = build;
		}

		public static void SetPrefabChildren (string prefab, Action<GameObject> addChildren)
		{
			mPrefabChildren [prefab] = addChildren;
		}

		public static void SetPointerOverUI (bool over)
		{
			mPointerOverUI = over;
		}

		public static void SetTouches (bool supported, int fingers)
		{
			mTouchSupported = supported;
			mTouchCount = fingers;
		}

		// Destroys every object, then builds the scene again.
		public static void LoadScene ()
		{
			mLoadPending = false;
			foreach (GameObject obj in mObjects.ToArray ()) {
				if (obj.transform.parent == null) {
					Destroy (obj);
				}
			}
			mBuildScene ();
		}

		public static void Run (float seconds)
		{
			for (int i = (int)Math.Round (seconds / FrameTime); i > 0; i--) {
				Frame ();
			}
		}

		public static IEnumerable<Component> LiveComponents ()
		{
			return mObjects.SelectMany (obj => obj.mComponents).ToList ();
		}

		// Each active object, indented under its parent, with its Text's text.
		public static string Screen ()
		{
			StringBuilder screen = new StringBuilder ();
			foreach (GameObject obj in mObjects) {
				if (obj.transform.parent == null) {
					Print (obj, "", screen);
				}
			}
			return screen.ToString ();
		}

		static void Print (GameObject obj, string indent, StringBuilder screen)
		{
			if (!obj.activeSelf) {
				return;
			}
			Text text = obj.GetComponent<Text> ();
			screen.Append (indent + obj.name + (text == null ? "" : ": " + text.text.Replace ("\n", "\n" + indent + "  ")) + "\n");
			foreach (Transform child in obj.transform.mChildren) {
				Print (child.gameObject, indent + "  ", screen);
			}
		}

		static void Frame ()
		{
			if (mLoadPending) {
				LoadScene ();
			}
			mTime += FrameTime;
			Time.unscaledDeltaTime = FrameTime;
			// Scripts made by a Start also start before the frame is drawn.
			for (bool started = true; started;) {
				started = false;
				foreach (MonoBehaviour behaviour in LiveComponents ().OfType<MonoBehaviour> ()) {
					if (behaviour.mEnabled && !behaviour.mStarted) {
						behaviour.mStarted = true;
						started = true;
						Send (behaviour, "Start");
					}
				}
			}
			foreach (MonoBehaviour behaviour in LiveComponents ().OfType<MonoBehaviour> ()) {
				if (behaviour.mEnabled && behaviour.mStarted) {
					Send (behaviour, "Update");
				}
			}
			// A coroutine started during this frame's Updates that yields anything but a
			// WaitForSeconds is due at once and steps again in this same frame, unlike Unity,
			// which resumes it in the next frame.
			foreach (Routine routine in mRoutines.ToArray ()) {
				if (mRoutines.Contains (routine) && mTime >= routine.mResumeAt - 1e-6) {
					Step (routine);
				}
			}
			DG.Tweening.DOTween.Update (FrameTime);
		}

		// The game's component class of that name, for a prefab path such as Prefab/UI/UIStart.
		internal static Type GameType (string name)
		{
			return AppDomain.CurrentDomain.GetAssemblies ().Select (assembly => assembly.GetType (name))
				.FirstOrDefault (type => type != null && typeof(Component).IsAssignableFrom (type));
		}

		internal static GameObject MakePrefab (Type type)
		{
			GameObject obj = new GameObject (type.Name + "(Clone)");
			obj.SetActive (false);
			obj.AddComponent (type);
			Action<GameObject> addChildren;
			if (mPrefabChildren.TryGetValue (type.Name, out addChildren)) {
				addChildren (obj);
			}
			obj.SetActive (true);
			return obj;
		}

		// Sends Awake, OnEnable and OnDisable to the object's scripts and its children's, as their
		// activity in the hierarchy changed.
		internal static void Refresh (GameObject obj)
		{
			foreach (Component component in obj.mComponents.ToArray ()) {
				Refresh (component);
			}
			foreach (Transform child in obj.transform.mChildren.ToArray ()) {
				Refresh (child.gameObject);
			}
		}

		internal static void Refresh (Component component)
		{
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour == null || behaviour.mDestroyed) {
				return;
			}
			if (behaviour.gameObject.activeInHierarchy) {
				if (!behaviour.mAwake) {
					behaviour.mAwake = true;
					FillFields (behaviour);
					Send (behaviour, "Awake");
				}
				if (!behaviour.mEnabled && behaviour.gameObject.activeInHierarchy) {
					behaviour.mEnabled = true;
					Send (behaviour, "OnEnable");
				}
			} else if (behaviour.mEnabled) {
				Disable (behaviour);
			}
		}

		static void Disable (MonoBehaviour behaviour)
		{
			behaviour.mEnabled = false;
			StopCoroutines (behaviour, null);
			Send (behaviour, "OnDisable");
		}

		static void FillFields (MonoBehaviour behaviour)
		{
			foreach (FieldInfo field in behaviour.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
				// Unlike Unity, which assigns only the references set in the scene or prefab, each
				// null public field of exactly one of these types gets a new child object named
				// after the field; a field whose type merely derives from one of them is not
				// filled.
				if (Array.IndexOf (mSerialized, field.FieldType) >= 0 && field.GetValue (behaviour) == null) {
					GameObject child = new GameObject (field.Name);
					child.transform.parent = behaviour.transform;
					bool isTransform = typeof(Transform).IsAssignableFrom (field.FieldType);
					field.SetValue (behaviour, isTransform ? child.transform : child.AddComponent (field.FieldType));
				}
			}
		}

		internal static void Destroy (GameObject obj)
		{
			if (!obj) {
				return;
			}
			obj.mDestroyed = true;
			foreach (Transform child in obj.transform.mChildren.ToArray ()) {
				Destroy (child.gameObject);
			}
			if (obj.transform.parent != null) {
				obj.transform.parent.mChildren.Remove (obj.transform);
			}
			foreach (Component component in obj.mComponents) {
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour != null && behaviour.mEnabled) {
					Disable (behaviour);
				}
				if (behaviour != null && behaviour.mAwake) {
					Send (behaviour, "OnDestroy");
				}
				component.mDestroyed = true;
			}
			mObjects.Remove (obj);
		}

		// A method of that name, private ones too, found up the class chain.
		internal static MethodInfo Method (Type type, string name)
		{
			for (; type != typeof(MonoBehaviour); type = type.BaseType) {
				MethodInfo method = type.GetMethods (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
					.FirstOrDefault (m => m.Name == name);
				if (method != null) {
					return method;
				}
			}
			return null;
		}

		static void Send (MonoBehaviour behaviour, string message)
		{
			// The return value is dropped, so a Start or other message written as an IEnumerator
			// does not run as a coroutine, as Unity would run it.
			MethodInfo method = Method (behaviour.GetType (), message);
			if (method != null && method.GetParameters ().Length == 0) {
				method.Invoke (behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}

		internal static void StartCoroutine (MonoBehaviour owner, string name, IEnumerator body)
		{
			Routine routine = new Routine { mOwner = owner, mName = name, mBody = body };
			mRoutines.Add (routine);
			Step (routine);
		}

		internal static void StopCoroutines (MonoBehaviour owner, string name)
		{
			mRoutines.RemoveAll (routine => routine.mOwner == owner && (name == null || routine.mName == name));
		}

		// Runs the coroutine to its next yield; a WaitForSeconds holds it for that game time.
		static void Step (Routine routine)
		{
			if (routine.mBody.MoveNext ()) {
				WaitForSeconds wait = routine.mBody.Current as WaitForSeconds;
				routine.mResumeAt = mTime + (wait == null ? 0 : wait.mSeconds);
			} else {
				mRoutines.Remove (routine);
			}
		}
	}
}
