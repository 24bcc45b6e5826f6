/*
 * Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
 * MonoBehaviour, Transform, RectTransform): only what the game's scripts call. Host sends the
 * messages and runs the frames.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool mDestroyed;

		// False when null or destroyed, as in Unity.
		public static implicit operator bool (Object obj)
		{
			return !ReferenceEquals (obj, null) && !obj.mDestroyed;
		}

		// Only prefabs from Resources.Load are instantiated: each copy is built anew.
		public static GameObject Instantiate (GameObject original)
		{
			return Host.MakePrefab (original.mPrefab);
		}

		public static void Destroy (Object obj)
		{
			// The object is destroyed at once, with OnDisable and OnDestroy sent now, whereas
			// Unity delays destruction to after the current Update loop; a Component here fails
			// the cast to GameObject, though Unity would destroy just that component.
			Host.Destroy ((GameObject)obj);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> mComponents = new List<Component> ();
		internal Type mPrefab;
		bool mActiveSelf = true;

		public GameObject (string name) : this (name, null)
		{
			Host.mObjects.Add (this);
		}

		// A prefab asset: not in the scene until instantiated.
		internal GameObject (string name, Type prefab)
		{
			this.name = name;
			mPrefab = prefab;
			AddComponent (typeof(RectTransform));
		}

		public Transform transform {
			get { return (Transform)mComponents [0]; }
		}

		public bool activeSelf {
			get { return mActiveSelf; }
		}

		public bool activeInHierarchy {
			get { return mActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			mActiveSelf = value;
			Host.Refresh (this);
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		internal Component AddComponent (Type type)
		{
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			mComponents.Add (component);
			Host.Refresh (component);
			return component;
		}

		public T GetComponent<T> ()
		{
			foreach (Component component in mComponents) {
				if (component is T found) {
					return found;
				}
			}
			return default(T);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool mAwake;
		internal bool mEnabled;
		internal bool mStarted;

		public void StartCoroutine (string methodName, object value)
		{
			object routine = Host.Method (GetType (), methodName).Invoke (this, new object[] { value });
			Host.StartCoroutine (this, methodName, (IEnumerator)routine);
		}

		public void StopCoroutine (string methodName)
		{
			Host.StopCoroutines (this, methodName);
		}
	}

	public class Transform : Component
	{
		internal List<Transform> mChildren = new List<Transform> ();
		Transform mParent;

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Transform parent {
			get { return mParent; }
			set {
				if (mParent != null) {
					mParent.mChildren.Remove (this);
				}
				mParent = value;
				if (value != null) {
					value.mChildren.Add (this);
				}
				Host.Refresh (gameObject);
			}
		}

		public int childCount {
			get { return mChildren.Count; }
		}

		public Transform GetChild (int index)
		{
			return mChildren [index];
		}

		// Adds the angles, in degrees, to localEulerAngles.
		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			localEulerAngles.x += xAngle;
			localEulerAngles.y += yAngle;
			localEulerAngles.z += zAngle;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}
}
