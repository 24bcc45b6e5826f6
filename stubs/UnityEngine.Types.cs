/*
 * Stand-in for the Unity engine's small types (vectors, maths, random, log, time, input, assets,
 * audio) and for Resources, PlayerPrefs and SceneManager: only what the game's scripts call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one {
			get { return new Vector3 (1f, 1f, 1f); }
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public static Quaternion identity {
			get { return new Quaternion { w = 1f }; }
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;
	}

	public static class Mathf
	{
		public static float Min (float a, float b)
		{
			return Math.Min (a, b);
		}

		public static float Max (float a, float b)
		{
			return Math.Max (a, b);
		}
	}

	public static class Random
	{
		static System.Random mRandom = new System.Random ();

		/// <summary>
		/// NextDouble stays below 1, so maxInclusive itself is never returned, unlike Unity, whose
		/// float Range can return it.
		/// </summary>
		public static float Range (float minInclusive, float maxInclusive)
		{
			return minInclusive + (float)mRandom.NextDouble () * (maxInclusive - minInclusive);
		}

		public static int Range (int minInclusive, int maxExclusive)
		{
			return mRandom.Next (minInclusive, maxExclusive);
		}
	}

	public static class Debug
	{
		public static void LogError (object message)
		{
			Console.Error.WriteLine (message);
		}
	}

	public static class Time
	{
		public static float unscaledDeltaTime { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal float mSeconds;

		public WaitForSeconds (float seconds)
		{
			mSeconds = seconds;
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public struct Touch
	{
		public int fingerId;
	}

	// The host's touch screen (Host.SetTouches); none by default.
	public static class Input
	{
		public static bool touchSupported {
			get { return Host.mTouchSupported; }
		}

		public static int touchCount {
			get { return Host.mTouchCount; }
		}

		public static Touch GetTouch (int index)
		{
			if (index >= touchCount) {
				throw new ArgumentException ("Index out of bounds.");
			}
			return new Touch { fingerId = index };
		}
	}

	public class Sprite : Object
	{
	}

	public class TextAsset : Object
	{
		string mText;

		public TextAsset (string text)
		{
			mText = text;
		}

		public override string ToString ()
		{
			return mText;
		}
	}

	public class AudioClip : Object
	{
		public AudioClip (float length)
		{
			this.length = length;
		}

		public float length { get; private set; }
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		/// <summary>
		/// AudioSource is not a MonoBehaviour, so no Awake reaches it and playOnAwake plays nothing
		/// here, unlike Unity, which plays the clip when the source is enabled.
		/// </summary>
		public bool playOnAwake = true;
		double mEnd = -1;

		public bool isPlaying {
			get { return Host.mTime < mEnd; }
		}

		// Plays for the clip's length of game time.
		public void Play ()
		{
			mEnd = Host.mTime + clip.length;
		}
	}

	// Text assets are Resources/<path>.xml or .txt beside the program; a path whose last part names
	// a game component class is a prefab; anything else is missing.
	public static class Resources
	{
		public static Object Load (string path)
		{
			return Load (path, typeof(Object));
		}

		public static T Load<T> (string path) where T : Object
		{
			return Load (path, typeof(T)) as T;
		}

		public static Object Load (string path, Type systemTypeInstance)
		{
			foreach (string extension in new[] { ".xml", ".txt" }) {
				string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + extension);
				if (File.Exists (file) && systemTypeInstance.IsAssignableFrom (typeof(TextAsset))) {
					return new TextAsset (File.ReadAllText (file));
				}
			}
			Type type = Host.GameType (Path.GetFileName (path));
			if (type != null && systemTypeInstance.IsAssignableFrom (typeof(GameObject))) {
				return new GameObject (type.Name, type);
			}
			return null;
		}

		/// <summary>
		/// Does nothing here; Unity frees the asset's memory.
		/// </summary>
		public static void UnloadAsset (Object assetToUnload)
		{
		}
	}

	// Kept in a file beside the program, read at first use and written by Save.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> mPrefs;

		static string FilePath {
			get { return Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.json"); }
		}

		static Dictionary<string, string> Prefs {
			get {
				if (mPrefs == null) {
					mPrefs = File.Exists (FilePath)
						? JsonSerializer.Deserialize<Dictionary<string, string>> (File.ReadAllText (FilePath))
						: new Dictionary<string, string> ();
				}
				return mPrefs;
			}
		}

		public static int GetInt (string key, int defaultValue)
		{
			string value;
			int number;
			return Prefs.TryGetValue (key, out value) && int.TryParse (value, out number) ? number : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			Prefs [key] = value.ToString ();
		}

		public static string GetString (string key, string defaultValue)
		{
			string value;
			return Prefs.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetString (string key, string value)
		{
			Prefs [key] = value;
		}

		public static void Save ()
		{
			File.WriteAllText (FilePath, JsonSerializer.Serialize (Prefs));
		}

		public static void DeleteAll ()
		{
			mPrefs = new Dictionary<string, string> ();
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		/// <summary>
		/// Always 0 here, whatever scene is loaded; Unity gives the scene's index in the build
		/// settings.
		/// </summary>
		public int buildIndex {
			get { return 0; }
		}
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene ()
		{
			return new Scene ();
		}

		// The one scene loads again at the start of the next frame.
		public static void LoadSceneAsync (int sceneBuildIndex)
		{
			Host.mLoadPending = true;
		}
	}
}
