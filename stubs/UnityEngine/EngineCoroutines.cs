// Part of the stand-in for the Unity engine: coroutines and Invoke on the simulated clock.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static partial class EngineHost
	{
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static bool endOfFrame;

		class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double time;
			public int frame;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null || !owner) return null;
			if (!owner.owner.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static Coroutine StartCoroutineByName(MonoBehaviour owner, string methodName, object value)
		{
			if (!owner.owner.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			foreach (var m in Methods(owner.GetType(), methodName))
			{
				if (!typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) continue;
				int n = m.GetParameters().Length;
				if (n == 0 || value != null)
				{
					IEnumerator routine = null;
					try { routine = (IEnumerator)m.Invoke(owner, n == 1 ? new[] { value } : null); }
					catch (System.Reflection.TargetInvocationException e) { LogException(e.InnerException); }
					return StartCoroutine(owner, routine, methodName);
				}
			}
			Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
			return null;
		}

		// Runs the coroutine to its next yield and notes what it waits for.
		static void Advance(Coroutine co)
		{
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { LogException(e); more = false; }
			if (co.finished) return;
			if (!more) { Finish(co); return; }
			object y = co.routine.Current;
			co.waitingFor = y;
			co.resumeFrame = frameCount + 1;
			if (y is WaitForSeconds w) co.resumeTime = clock + w.seconds;
			else if (y is WaitForEndOfFrame) co.resumeFrame = endOfFrame ? frameCount + 1 : frameCount;
			else if (y is IEnumerator nested)
			{
				var inner = StartCoroutine(co.owner, nested, null);
				co.waitingFor = inner;
				if (inner != null && !inner.finished) inner.waiters.Add(co);
			}
			else if (y is Coroutine other && !other.finished) other.waiters.Add(co);
		}

		static void Finish(Coroutine co)
		{
			co.finished = true;
			coroutines.Remove(co);
			foreach (var waiter in co.waiters.ToArray())
				if (!waiter.finished && waiter.waitingFor == co) Advance(waiter);
		}

		static void TickCoroutines(bool atEndOfFrame)
		{
			endOfFrame = atEndOfFrame;
			foreach (var co in coroutines.ToArray())
			{
				if (co.finished) continue;
				if (!co.owner) { co.finished = true; coroutines.Remove(co); continue; }
				object y = co.waitingFor;
				bool ready;
				if (y is WaitForEndOfFrame) ready = atEndOfFrame && frameCount >= co.resumeFrame;
				else if (atEndOfFrame) ready = false;
				else if (y is WaitForSeconds) ready = frameCount >= co.resumeFrame && clock + 1e-6 >= co.resumeTime;
				else if (y is Coroutine c) ready = c.finished && frameCount >= co.resumeFrame;
				else if (y is AsyncOperation op) ready = op.isDone;
				else if (y is WWW www) ready = www.isDone;
				else ready = frameCount >= co.resumeFrame;
				if (ready) Advance(co);
			}
			endOfFrame = false;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
		{
			foreach (var co in coroutines.ToArray())
				if (co.owner == (object)owner && match(co)) { co.finished = true; coroutines.Remove(co); }
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time)
		{
			invokes.Add(new Invocation { owner = owner, method = method, time = clock + time, frame = frameCount });
		}

		internal static void CancelInvokes(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
		}

		static void TickInvokes()
		{
			foreach (var i in invokes.ToArray())
			{
				if (!invokes.Contains(i) || i.frame >= frameCount || clock + 1e-6 < i.time) continue;
				invokes.Remove(i);
				if (!i.owner) continue;
				if (!Call(i.owner, i.method, null))
					Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
			}
		}
	}
}
