/*
 * Starts the game through GameManager as soon as the button is pressed down.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIStartButton : MonoBehaviour,IPointerDownHandler
{
	public void OnPointerDown (PointerEventData eventData)
	{
		GameManager.instance.StartTheGame ();
	}
}
