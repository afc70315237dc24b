// Part of the stand-in for the Unity engine: UnityEngine.Events, an event that keeps its listeners.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }

		public void Invoke()
		{
			foreach (var call in listeners.ToArray())
				call();
		}
	}
}
