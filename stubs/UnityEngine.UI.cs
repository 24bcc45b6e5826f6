/*
 * Stand-in for Unity's UI (UnityEngine.UI), event system (UnityEngine.EventSystems) and
 * UnityEngine.Events: only what the game's scripts call. Host prints each Text on the screen.
 */
namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;
		public float fillAmount = 1f;

		public RectTransform rectTransform {
			get { return (RectTransform)transform; }
		}
	}

	public class Text : Component
	{
		public string text = "";
		public Color color;
	}

	public class Button : Component
	{
	}
}

namespace UnityEngine.EventSystems
{
	public interface IPointerDownHandler
	{
		void OnPointerDown (PointerEventData eventData);
	}

	public class PointerEventData
	{
	}

	// Whether the host last put the pointer over UI (Host.SetPointerOverUI).
	public class EventSystem
	{
		public static EventSystem current = new EventSystem ();

		public bool IsPointerOverGameObject ()
		{
			return Host.mPointerOverUI;
		}

		public bool IsPointerOverGameObject (int pointerId)
		{
			return Host.mPointerOverUI;
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction ();
}
