/*
 * Holds one live screen per UIBase class, made at its first call from the prefab
 * "Prefab/UI/" + the class name and hidden until it appears.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIManager : XSingleton<UIManager>
{
	Dictionary<Type, UIBase> mUIDict = new Dictionary<Type, UIBase> ();

	public T GetUI<T> () where T : UIBase
	{
		if (!mUIDict.ContainsKey (typeof(T))) {
			GameObject prefab = Resources.Load<GameObject> ("Prefab/UI/" + typeof(T).Name);
			GameObject obj = UnityEngine.Object.Instantiate (prefab);
			obj.SetActive (false);
			mUIDict.Add (typeof(T), obj.GetComponent<T> ());
		}
		return (T)mUIDict [typeof(T)];
	}
}
