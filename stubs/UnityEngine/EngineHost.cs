// Part of the stand-in for the Unity engine: the host side of the engine. Scenes are builders the host
// registers; frames advance a simulated clock (1/30 s of real time each); nothing sleeps.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static partial class EngineHost
	{
		const float FrameSeconds = 1f / 30f;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<KeyValuePair<string, AsyncOperation>> pendingLoads = new List<KeyValuePair<string, AsyncOperation>>();
		static readonly List<Action> nextFrame = new List<Action>();
		static double clock, realClock;
		internal static int frameCount;

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		public static void Reset()
		{
			foreach (var go in new List<GameObject>(objects))
				if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
			objects.Clear(); colliders.Clear(); coroutines.Clear(); invokes.Clear(); pendingDestroys.Clear();
			pendingLoads.Clear(); nextFrame.Clear(); triggerQueue.Clear(); scenes.Clear(); Physics.ignored.Clear(); methodCache.Clear();
			loading = false; loadCreated = null;
			clock = realClock = 0; frameCount = 0;
			Time.time = Time.deltaTime = Time.unscaledDeltaTime = Time.realtimeSinceStartup = 0f;
			Time.timeScale = 1f; Time.maximumDeltaTime = 0.3333333f;
			Input.pressed.Clear(); Input.down.Clear();
			SceneManager.activeName = "";
			ReadSettings();
			Social.ResetStandIn();
			iTween.ResetStandIn(); EasyTouch.ResetStandIn(); LocalNotification.ResetStandIn(); Facebook.Unity.FB.ResetStandIn();
			OnePF.OpenIAB.ClearPurchases(); Firebase.Messaging.FirebaseMessaging.ResetStandIn(); admob.Admob.ResetStandIn();
			AudioListener.volume = 1f; AudioListener.pause = false;
		}

		static void ReadSettings()
		{
			Application.reachability = Application.Reachability();
			Random.Reseed();
			PlayerPrefs.Load(Environment.GetEnvironmentVariable("RUNNER_PLAYERPREFS"));
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameSeconds);
			for (int i = 0; i < frames; i++) Step();
		}

		public static void PressKey(KeyCode k) { Input.pressed.Add(k); }

		public static void SetPaused(bool paused)
		{
			foreach (var mb in ActiveScripts()) SendToScript(mb, "OnApplicationPause", paused);
			foreach (var mb in ActiveScripts()) SendToScript(mb, "OnApplicationFocus", !paused);
		}

		public static void Quit()
		{
			foreach (var mb in ActiveScripts()) SendToScript(mb, "OnApplicationQuit", null);
			PlayerPrefs.Save();
		}

		public static IEnumerable<GameObject> AllObjects() { return objects.FindAll(o => !o.destroyed); }

		public static void AddClipEvent(Animator a, string stateOrTrigger, float time, string method) { a.AddClipEvent(stateOrTrigger, time, method); }

		// One frame: triggers from the last frame's moves, Start, Update, coroutines and Invoke, LateUpdate,
		// the engine's own components, end-of-frame coroutines, then pending destroys and scene loads.
		public static void Step()
		{
			frameCount++;
			realClock += FrameSeconds;
			float delta = Math.Min(FrameSeconds, Time.maximumDeltaTime) * Time.timeScale;
			clock += delta;
			Time.realtimeSinceStartup = (float)realClock;
			Time.deltaTime = delta;
			Time.unscaledDeltaTime = FrameSeconds;
			Time.time = (float)clock;
			Input.down = new HashSet<KeyCode>(Input.pressed);
			Input.pressed.Clear();

			foreach (var report in nextFrame.ToArray()) { nextFrame.Remove(report); report(); }
			DispatchTriggers();
			RunStarts();
			// Step itself calls no FixedUpdate, unlike Unity, which runs FixedUpdate on its fixed
			// timestep before Update.
			foreach (var mb in ActiveScripts())
				if (mb.started && mb.isEnabled && mb.owner.activeInHierarchy && !mb.destroyed) Call(mb, "Update", null);
			TickInvokes();
			TickCoroutines(false);
			foreach (var mb in ActiveScripts())
				if (mb.started && mb.isEnabled && mb.owner.activeInHierarchy && !mb.destroyed) Call(mb, "LateUpdate", null);
			foreach (var go in objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (var c in go.components.ToArray())
				{
					if (c.destroyed || (c is Behaviour b && !b.isEnabled)) continue;
					try { c.EngineFrame(); } catch (Exception e) { LogException(e); }
				}
			}
			TickCoroutines(true);
			// Destroy calls take effect here, after the end-of-frame coroutines. Unity completes
			// them before rendering, which is earlier than WaitForEndOfFrame.
			RunPendingDestroys();
			RunPendingLoads();
			Input.down.Clear();
		}

		static void RunStarts()
		{
			for (int pass = 0; pass < 10; pass++)
			{
				var due = new List<MonoBehaviour>();
				foreach (var mb in ActiveScripts())
					if (mb.startPending && !mb.started && mb.isEnabled && !mb.destroyed) due.Add(mb);
				if (due.Count == 0) return;
				foreach (var mb in due)
				{
					if (mb.started || mb.destroyed || !mb.isEnabled || !mb.owner.activeInHierarchy) continue;
					mb.startPending = false; mb.started = true;
					Call(mb, "Start", null);
				}
			}
		}

		// For the SDK stand-ins: a report that arrives on the main thread at the start of the next frame.
		internal static void Post(Action report) { nextFrame.Add(report); }

		internal static void RequestLoad(string name, AsyncOperation op)
		{
			if (!scenes.ContainsKey(name))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
				return;
			}
			pendingLoads.Add(new KeyValuePair<string, AsyncOperation>(name, op));
		}

		static void RunPendingLoads()
		{
			foreach (var load in pendingLoads.ToArray())
			{
				var op = load.Value;
				if (op != null)
				{
					op.currentProgress = 0.9f;
					if (!op.allowSceneActivation) continue;
				}
				pendingLoads.Remove(load);
				// Once activation is allowed, a pending load completes here at the end of the
				// frame it was requested in, whereas Unity's asynchronous loads can take several
				// frames.
				LoadNow(load.Key);
				if (op != null) { op.currentProgress = 1f; op.done = true; }
			}
		}

		static void LoadNow(string name)
		{
			foreach (var go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
			SceneManager.activeName = name;
			loading = true;
			loadCreated = new List<Component>();
			try { scenes[name](); }
			catch (Exception e) { LogException(e); }
			Fill(loadCreated);
			loading = false;
			loadCreated = null;
			foreach (var go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy) ActivateObject(go);
		}
	}
}
