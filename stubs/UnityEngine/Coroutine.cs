// Part of the stand-in for the Unity engine: what a coroutine may wait for, and the coroutine handle.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal bool finished;
		internal object waitingFor;
		internal int resumeFrame;
		internal double resumeTime;
		internal readonly List<Coroutine> waiters = new List<Coroutine>();
	}

	public class AsyncOperation : YieldInstruction
	{
		internal float currentProgress;
		internal bool done;

		public bool isDone { get { return done; } }
		public float progress { get { return currentProgress; } }
		public bool allowSceneActivation { get; set; } = true;
	}
}
