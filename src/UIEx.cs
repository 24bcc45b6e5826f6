/*
 * Reports whether the mouse pointer or the first touch is currently over a UI element.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public static class UIEx{
	
	public static bool IsCursorOnUI(){
		if (EventSystem.current.IsPointerOverGameObject() || (Input.touchSupported && Input.touchCount > 0 && EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId)))
		{
			return true;
		}
		return false;
	}

}
