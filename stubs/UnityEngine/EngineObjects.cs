// Part of the stand-in for the Unity engine: the object life cycle (Awake, OnEnable, Start, OnDisable,
// OnDestroy), messages by name, Destroy, Instantiate and the scene loader's filling of serialized fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static partial class EngineHost
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Collider> colliders = new List<Collider>();
		static readonly List<Object> pendingDestroys = new List<Object>();
		static readonly List<KeyValuePair<CharacterController, Collider>> triggerQueue = new List<KeyValuePair<CharacterController, Collider>>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
		static bool loading;
		static int suspended;
		static List<Component> loadCreated;

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static void AttachComponent(GameObject go, Component c)
		{
			c.owner = go;
			go.components.Add(c);
			if (c is Collider col) colliders.Add(col);
			if (loading) loadCreated?.Add(c);
			if (!loading && suspended == 0 && c is MonoBehaviour mb && go.activeInHierarchy) ActivateScript(mb);
		}

		internal static List<MonoBehaviour> ActiveScripts()
		{
			var list = new List<MonoBehaviour>();
			foreach (var go in objects)
				if (!go.destroyed && go.activeInHierarchy)
					foreach (var c in go.components) if (c is MonoBehaviour mb && !mb.destroyed) list.Add(mb);
			return list;
		}

		internal static IEnumerable<Collider> LiveColliders()
		{
			foreach (var c in colliders.ToArray())
				if (!c.destroyed && c.enabled && !c.owner.placeholder && c.owner.activeInHierarchy) yield return c;
		}

		static List<GameObject> Subtree(GameObject root)
		{
			var list = new List<GameObject>();
			var stack = new Stack<Transform>();
			stack.Push(root.transform);
			while (stack.Count > 0)
			{
				var t = stack.Pop();
				list.Add(t.gameObject);
				for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
			}
			return list;
		}

		// Runs a change to the tree (activity or parent) and then the callbacks of every object it (de)activated.
		internal static void ChangeHierarchy(GameObject go, Action change)
		{
			var tree = Subtree(go);
			var before = tree.ConvertAll(o => o.activeInHierarchy);
			change();
			if (loading || suspended > 0) return;
			for (int i = 0; i < tree.Count; i++)
			{
				var o = tree[i];
				if (o.destroyed) continue;
				bool now = o.activeInHierarchy;
				if (now && !before[i]) ActivateObject(o);
				else if (!now && before[i]) DeactivateObject(o);
			}
		}

		internal static void ActivateObject(GameObject go)
		{
			foreach (var c in go.components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed && go.activeInHierarchy) ActivateScript(mb);
		}

		static void ActivateScript(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake", null);
			}
			if (mb.isEnabled && !mb.live && !mb.destroyed && mb.owner.activeInHierarchy)
			{
				mb.live = true;
				if (!mb.started) mb.startPending = true;
				Call(mb, "OnEnable", null);
			}
		}

		static void DeactivateObject(GameObject go)
		{
			foreach (var c in go.components.ToArray())
			{
				if (c is Behaviour b && b.isEnabled) b.EngineDisabled();
				if (!(c is MonoBehaviour mb)) continue;
				StopCoroutines(mb, co => true);
				if (mb.live) { mb.live = false; Call(mb, "OnDisable", null); }
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (!(b is MonoBehaviour mb) || loading || suspended > 0 || mb.destroyed || !mb.awoken || !mb.owner.activeInHierarchy) return;
			if (mb.isEnabled && !mb.live)
			{
				mb.live = true;
				if (!mb.started) mb.startPending = true;
				Call(mb, "OnEnable", null);
			}
			else if (!mb.isEnabled && mb.live)
			{
				mb.live = false;
				Call(mb, "OnDisable", null);
			}
		}

		internal static void Destroy(Object obj)
		{
			if (obj) pendingDestroys.Add(obj);
		}

		static void RunPendingDestroys()
		{
			var due = pendingDestroys.ToArray();
			pendingDestroys.Clear();
			foreach (var obj in due) DestroyNow(obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			var go = obj as GameObject;
			if (go == null)
			{
				var c = obj as Component;
				// In this stub a Transform is only flagged as destroyed, while Unity refuses to
				// destroy a Transform component, logs an error and leaves it in place.
				if (c == null || c is Transform) { obj.destroyed = true; return; }
				if (c is MonoBehaviour mb)
				{
					StopCoroutines(mb, co => true);
					if (mb.live) { mb.live = false; Call(mb, "OnDisable", null); }
					if (mb.awoken) Call(mb, "OnDestroy", null);
				}
				Forget(c);
				return;
			}
			var tree = Subtree(go);
			foreach (var o in tree) if (o.activeInHierarchy) DeactivateObject(o);
			foreach (var o in tree)
				foreach (var c in o.components.ToArray())
					if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Call(mb, "OnDestroy", null);
			foreach (var o in tree)
			{
				foreach (var c in o.components.ToArray()) Forget(c);
				o.destroyed = true;
				objects.Remove(o);
			}
			var parent = go.transform.parentTransform;
			if (parent != null) parent.children.Remove(go.transform);
		}

		static void Forget(Component c)
		{
			c.destroyed = true;
			if (c is MonoBehaviour mb)
			{
				StopCoroutines(mb, co => true);
				CancelInvokes(mb, null);
			}
			if (c is Collider col) colliders.Remove(col);
			if (!(c is Transform)) c.owner.components.Remove(c);
		}

		// Instantiate: copies the tree, its components' serialized fields (references into the copied tree
		// point into the copy), then wakes the copy.
		internal static Object Clone(Object original)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy;
			suspended++;
			try
			{
				copy = CopyTree(source, map);
				foreach (var pair in new List<KeyValuePair<Object, Object>>(map))
					if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
				copy.name = source.name + "(Clone)";
				copy.transform.position = source.transform.position;
				copy.transform.rotation = source.transform.rotation;
			}
			finally { suspended--; }
			if (!loading)
				foreach (var o in Subtree(copy)) if (!o.destroyed && o.activeInHierarchy) ActivateObject(o);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name);
			copy.active = source.active;
			copy.tag = source.tag;
			copy.layer = source.layer;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (var c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				var cc = (Component)Activator.CreateInstance(c.GetType(), true);
				if (c is Behaviour b) ((Behaviour)cc).isEnabled = b.isEnabled;
				AttachComponent(copy, cc);
				map[c] = cc;
			}
			foreach (var child in source.transform.children)
			{
				var childCopy = CopyTree(child.gameObject, map);
				childCopy.transform.parentTransform = copy.transform;
				copy.transform.children.Add(childCopy.transform);
			}
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			foreach (var f in SerializedFields(from.GetType())) f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			if (v == null) return null;
			if (v is Object o) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			if (v is Array a)
			{
				var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
				return copy;
			}
			if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				var copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (var item in list) copy.Add(CopyValue(item, map));
				return copy;
			}
			// This stub shares a [Serializable] class instance between the original and the copy,
			// unlike Unity, whose Instantiate gives the copy its own instance.
			return v;
		}

		static readonly Dictionary<Type, List<FieldInfo>> serializedCache = new Dictionary<Type, List<FieldInfo>>();

		// Fields the engine serializes: public or [SerializeField], not static, readonly or [NonSerialized],
		// of a type it can keep.
		static List<FieldInfo> SerializedFields(Type type)
		{
			List<FieldInfo> list;
			if (serializedCache.TryGetValue(type, out list)) return list;
			list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Serializable(f.FieldType))
						list.Add(f);
			serializedCache[type] = list;
			return list;
		}

		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			// Nested containers such as int[][] or List<List<int>> count as serializable in this
			// stub, though Unity does not serialize them.
			if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsGenericType) return false;
			if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
			// Here any struct outside System namespaces counts as serializable, but Unity needs
			// [Serializable] on a custom struct, apart from its own types such as Vector3.
			return t.IsValueType || t.IsDefined(typeof(SerializableAttribute), false);
		}

		// The loader's deserialization: serialized fields still null get what the engine would hold.
		static void Fill(List<Component> created)
		{
			foreach (var c in created.ToArray())
				if (!c.destroyed) FillFields(c, false);
		}

		static void FillFields(Component c, bool shallow)
		{
			foreach (var f in SerializedFields(c.GetType()))
			{
				if (f.GetValue(c) != null) continue;
				Type t = f.FieldType;
				object value = null;
				if (t == typeof(string)) value = "";
				else if (t.IsArray) value = Array.CreateInstance(t.GetElementType(), 0);
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) value = Activator.CreateInstance(t);
				else if (shallow || t.IsAbstract) continue;
				else if (t == typeof(GameObject)) value = Placeholder(f.Name, null);
				else if (t == typeof(Transform)) value = Placeholder(f.Name, null).transform;
				else if (typeof(Component).IsAssignableFrom(t)) value = Placeholder(f.Name, t).GetComponent(t);
				else if (typeof(Object).IsAssignableFrom(t) && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				{
					var art = (Object)Activator.CreateInstance(t, true);
					art.name = f.Name;
					value = art;
				}
				if (value != null) f.SetValue(c, value);
			}
		}

		static GameObject Placeholder(string name, Type component)
		{
			var go = new GameObject(name);
			go.placeholder = true;
			// A game script's placeholder stays inactive, so it neither wakes nor takes over an Instance.
			if (component != null && typeof(MonoBehaviour).IsAssignableFrom(component) && component.Assembly != typeof(GameObject).Assembly)
				go.active = false;
			if (component != null)
			{
				var c = go.GetComponent(component) ?? go.AddComponent(component);
				FillFields(c, true);
			}
			return go;
		}

		// Messages by name.

		static MethodInfo[] Methods(Type type, string name)
		{
			MethodInfo[] found;
			if (methodCache.TryGetValue((type, name), out found)) return found;
			var list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && !m.IsGenericMethod && m.GetParameters().Length <= 1 && !list.Exists(x => x.GetBaseDefinition() == m.GetBaseDefinition()))
						list.Add(m);
			}
			found = list.ToArray();
			methodCache[(type, name)] = found;
			return found;
		}

		// Calls the script's method of that name, with the value when it takes one; an IEnumerator result runs
		// as a coroutine. Returns false when there is no such method.
		internal static bool Call(MonoBehaviour mb, string name, object value, bool hasValue = false)
		{
			MethodInfo chosen = null;
			foreach (var m in Methods(mb.GetType(), name))
			{
				int n = m.GetParameters().Length;
				if (hasValue && n == 1 && (value == null ? !m.GetParameters()[0].ParameterType.IsValueType : m.GetParameters()[0].ParameterType.IsInstanceOfType(value))) { chosen = m; break; }
				if (n == 0 && chosen == null) chosen = m;
			}
			if (chosen == null) return false;
			object result = null;
			try { result = chosen.Invoke(mb, chosen.GetParameters().Length == 1 ? new[] { value } : null); }
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			if (result is IEnumerator routine && mb) StartCoroutine(mb, routine, null);
			return true;
		}

		internal static void SendToScript(MonoBehaviour mb, string name, object value)
		{
			if (!mb.destroyed) Call(mb, name, value, value != null);
		}

		internal static void SendToScripts(GameObject go, string name, object value)
		{
			if (!go || !go.activeInHierarchy) return;
			foreach (var c in go.components.ToArray())
				if (c is MonoBehaviour mb) SendToScript(mb, name, value);
		}

		internal static void SendMessage(GameObject go, string name, object value, bool hasValue)
		{
			bool received = false;
			if (go.activeInHierarchy)
				foreach (var c in go.components.ToArray())
					if (c is MonoBehaviour mb && !mb.destroyed && Call(mb, name, value, hasValue)) received = true;
			if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static void LogException(Exception e)
		{
			string where = "";
			if (e.StackTrace != null)
			{
				// Only the first line of the stack trace is logged here, while Unity's log keeps
				// the whole trace.
				string first = e.StackTrace.Split('\n')[0].Trim();
				where = " (" + first + ")";
			}
			Debug.LogError(e.GetType().Name + ": " + e.Message + where);
		}

		internal static void QueueTrigger(CharacterController mover, Collider trigger)
		{
			triggerQueue.Add(new KeyValuePair<CharacterController, Collider>(mover, trigger));
		}

		static void DispatchTriggers()
		{
			var queue = triggerQueue.ToArray();
			triggerQueue.Clear();
			foreach (var p in queue)
			{
				if (!p.Key || !p.Value) continue;
				SendToScripts(p.Key.gameObject, "OnTriggerEnter", p.Value);
				if (p.Value) SendToScripts(p.Value.gameObject, "OnTriggerEnter", p.Key);
			}
		}
	}
}
