// Part of the stand-in for the Unity engine: the animation events of clips, as the host gives them
// (EngineHost.AddClipEvent). Used by Animator: the table is shared by clones like a
// controller asset; each instance counts its own pending events in scaled time.
using System.Collections.Generic;

namespace UnityEngine
{
	[System.Serializable]
	internal class ClipEventTable
	{
		internal readonly Dictionary<string, List<KeyValuePair<float, string>>> events = new Dictionary<string, List<KeyValuePair<float, string>>>();

		public void Add(string name, float time, string method)
		{
			List<KeyValuePair<float, string>> list;
			if (!events.TryGetValue(name, out list))
				events[name] = list = new List<KeyValuePair<float, string>>();
			list.Add(new KeyValuePair<float, string>(time, method));
		}
	}

	internal class ClipEvents
	{
		class Pending { public string from; public float left; public string method; }

		readonly List<Pending> pending = new List<Pending>();

		// That trigger was set or that state/clip played: its events start over.
		public void Start(ClipEventTable table, string name)
		{
			List<KeyValuePair<float, string>> list;
			if (!table.events.TryGetValue(name, out list))
				return;
			pending.RemoveAll(p => p.from == name);
			foreach (var e in list)
				pending.Add(new Pending { from = name, left = e.Key, method = e.Value });
		}

		public void Clear()
		{
			pending.Clear();
		}

		// One frame of scaled time: events that are due fire by SendMessage, earliest first.
		public void Advance(GameObject target, float dt)
		{
			if (pending.Count == 0)
				return;
			var due = new List<Pending>();
			foreach (var p in pending)
			{
				p.left -= dt;
				if (p.left <= 0f)
					due.Add(p);
			}
			due.Sort((a, b) => a.left.CompareTo(b.left));
			foreach (var p in due)
			{
				pending.Remove(p);
				target.SendMessage(p.method);
			}
		}
	}
}
