// Part of the stand-in for the Unity engine: UnityEngine.Events; no click ever raises the event
// (the host calls the handler itself).

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		public void AddListener(UnityAction call) { }
	}
}
