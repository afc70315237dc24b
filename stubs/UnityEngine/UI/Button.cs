// Part of the stand-in for the Unity engine: a UI button; onClick keeps its listeners (the start's
// `press` raises it), image is the Image on the same object, as a button made in the editor has.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		public class ButtonClickedEvent : UnityEvent { }

		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public Image image { get { return GetComponent<Image>(); } }
	}
}
