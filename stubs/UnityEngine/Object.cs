// Part of the stand-in for the Unity engine: UnityEngine.Object, where a destroyed object compares equal to null.
using System;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public string name { get { return GetName(); } set { SetName(value); } }
		internal virtual string GetName() { return objectName; }
		internal virtual void SetName(string value) { objectName = value; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

		public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && destroyed); }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static Object Instantiate(Object original) { return EngineHost.Clone(original); }

		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

		public static void Destroy(Object obj) { EngineHost.Destroy(obj); }

		public static void DestroyImmediate(Object obj) { EngineHost.DestroyNow(obj); }

		// The first live component of type T on an active object, in creation order.
		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (var go in EngineHost.AllObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (go is T self) return self;
				foreach (var c in go.components) if (c is T t && !c.destroyed) return t;
			}
			return null;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// Here a child marks its root object to be kept. Unity keeps only root objects, and
			// for a child it logs a warning and keeps nothing.
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}
	}
}
