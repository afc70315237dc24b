// Part of the stand-in for the Unity engine: Animator keeps its parameters, the state played and
// its speed; clip events given by the host fire by SendMessage.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public float speed = 1f;

		[SerializeField] internal ClipEventTable clipEventTable = new ClipEventTable();
		readonly ClipEvents clipEvents = new ClipEvents();
		internal readonly HashSet<string> triggers = new HashSet<string>();
		internal readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		internal string state;

		public void SetTrigger(string name)
		{
			triggers.Add(name);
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
			state = stateName;
			clipEvents.Start(clipEventTable, stateName);
		}

		public void StopPlayback() { }

		internal void AddClipEvent(string stateOrTrigger, float time, string method)
		{
			clipEventTable.Add(stateOrTrigger, time, method);
		}

		internal override void EngineFrame()
		{
			clipEvents.Advance(gameObject, Time.deltaTime);
		}
	}
}
