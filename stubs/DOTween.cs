/*
 * Stand-in for DOTween (DG.Tweening): local moves of a Transform along x or y, eased and looped,
 * stepped by Host once a frame. Only what the game's scripts call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease
	{
		Linear,
		OutCirc
	}

	public enum LoopType
	{
		Yoyo
	}

	public class Tweener
	{
		internal Transform mTarget;
		bool mAlongY;
		float mFrom;
		float mTo;
		float mDuration;
		float mElapsed;
		int mLoops = 1;
		Ease mEase;

		internal Tweener (Transform target, bool alongY, float endValue, float duration)
		{
			mTarget = target;
			mAlongY = alongY;
			mFrom = alongY ? target.localPosition.y : target.localPosition.x;
			mTo = endValue;
			mDuration = duration;
			DOTween.mTweens.Add (this);
		}

		public Tweener SetEase (Ease ease)
		{
			mEase = ease;
			return this;
		}

		// -1 loops forever; with Yoyo each odd loop goes back.
		public Tweener SetLoops (int loops, LoopType loopType)
		{
			mLoops = loops;
			return this;
		}

		// Moves the target to where it stands after the time; true once the tween is complete.
		internal bool Step (float deltaTime)
		{
			mElapsed += deltaTime;
			float progress = mElapsed / mDuration;
			bool complete = mLoops >= 0 && progress >= mLoops;
			if (complete) {
				progress = mLoops;
			}
			int loop = (int)progress;
			float t = progress - loop;
			if (t == 0f && loop > 0) {
				loop--;
				t = 1f;
			}
			if (loop % 2 == 1) {
				t = 1f - t;
			}
			if (mEase == Ease.OutCirc) {
				t = (float)Math.Sqrt (1f - (t - 1f) * (t - 1f));
			}
			float value = mFrom + (mTo - mFrom) * t;
			if (mAlongY) {
				mTarget.localPosition.y = value;
			} else {
				mTarget.localPosition.x = value;
			}
			return complete;
		}
	}

	public static class DOTween
	{
		internal static List<Tweener> mTweens = new List<Tweener> ();

		public static int KillAll (bool complete)
		{
			int count = mTweens.Count;
			mTweens.Clear ();
			return count;
		}

		internal static void Update (float deltaTime)
		{
			foreach (Tweener tween in mTweens.ToArray ()) {
				if (!tween.mTarget || tween.Step (deltaTime)) {
					mTweens.Remove (tween);
				}
			}
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOLocalMoveX (this Transform target, float endValue, float duration)
		{
			return new Tweener (target, false, endValue, duration);
		}

		public static Tweener DOLocalMoveY (this Transform target, float endValue, float duration)
		{
			return new Tweener (target, true, endValue, duration);
		}

		public static int DOKill (this Component target)
		{
			return DOTween.mTweens.RemoveAll (tween => tween.mTarget == target);
		}
	}
}
