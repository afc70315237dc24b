// Part of the stand-in for the Unity engine: GameObject, holding components, active state, tag and layer.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool keepOnLoad;
		internal bool placeholder;
		string objectTag = "Untagged";

		public GameObject(string name)
		{
			SetName(name);
			EngineHost.Register(this);
			EngineHost.AttachComponent(this, new Transform());
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// This stub keeps any int as the layer, while Unity accepts only layers 0 to 31.
		/// </summary>
		public int layer { get; set; }
		/// <summary>
		/// This stub keeps any string as the tag, while Unity rejects a tag that is not defined.
		/// </summary>
		public string tag { get { return objectTag; } set { objectTag = value; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value || destroyed) return;
			EngineHost.ChangeHierarchy(this, () => active = value);
		}

		public bool CompareTag(string tag) { return objectTag == tag; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			var c = (Component)Activator.CreateInstance(componentType, true);
			EngineHost.AttachComponent(this, c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (var c in components) if (c is T t && !c.destroyed) return t;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (var c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (var c in components) if (c is T t && !c.destroyed) list.Add(t);
			return list.ToArray();
		}

		public void SendMessage(string methodName) { EngineHost.SendMessage(this, methodName, null, false); }

		public void SendMessage(string methodName, object value) { EngineHost.SendMessage(this, methodName, value, true); }
	}
}
