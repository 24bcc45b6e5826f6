using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine stand-in is one process-wide scene.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

static class Scene
{
	// A first start of the game: nothing kept, the example's scene loaded and run 1 s.
	public static void Start ()
	{
		PlayerPrefs.DeleteAll ();
		Advertisement.isSupported = true;
		Program.Start ();
	}

	// The scene loads again, as at the next start, and draws its first frame.
	public static void Reload ()
	{
		Host.LoadScene ();
		Host.Run (Host.FrameTime);
	}

	public static void Tap (string line)
	{
		Assert.True (Program.Tap (line), line);
	}

	public static T UI<T> () where T : UIBase
	{
		return XSingleton<UIManager>.Instance.GetUI<T> ();
	}
}
