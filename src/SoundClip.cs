/*
 * Plays its clip each time the object is enabled, then hands the object back to SimplePool once
 * playback stops, so pooled sound objects recycle themselves.
 */
using UnityEngine;

public class SoundClip : MonoBehaviour
{
	public AudioClip mAudioClip;

	AudioSource mAudio;

	int mSoundCount = 0;

	void Awake ()
	{
		mAudio = GetComponent<AudioSource> ();

		if (mAudio == null) {
			mAudio = gameObject.AddComponent<AudioSource> ();
		}
		mAudio.playOnAwake = false;
		mAudio.clip = mAudioClip;
	}

	void Update ()
	{
		if (mAudio.isPlaying == false) {
			SimplePool.Despawn (gameObject);
		}
	}

	void OnEnable ()
	{
		if (mAudio.clip) {
			mAudio.Play ();
		}
	}
}
