// Part of the stand-in for the Unity engine: Animator keeps its bools and its speed; clip events
// given by the host for a trigger or state fire by SendMessage, unless it is disabled first.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public float speed = 1f;

		[SerializeField] internal ClipEventTable clipEventTable = new ClipEventTable();
		readonly ClipEvents clipEvents = new ClipEvents();
		internal readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetTrigger(string name)
		{
			clipEvents.Start(clipEventTable, name);
		}

		public void SetBool(string name, bool value) { bools[name] = value; }

		public bool GetBool(string name)
		{
			bool value;
			return bools.TryGetValue(name, out value) && value;
		}

		public void Play(string stateName)
		{
			clipEvents.Start(clipEventTable, stateName);
		}

		public void StopPlayback() { }

		internal void AddClipEvent(string stateOrTrigger, float time, string method)
		{
			clipEventTable.Add(stateOrTrigger, time, method);
		}

		// As the engine resets a disabled animator: the pending clip events are dropped.
		internal override void EngineDisabled()
		{
			clipEvents.Clear();
		}

		internal override void EngineFrame()
		{
			clipEvents.Advance(gameObject, Time.deltaTime);
		}
	}
}
