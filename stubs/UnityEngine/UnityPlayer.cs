// Stand-in for the Unity engine: the player loop, Time, Application and scene switching.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	// The stand-in's own hook for the program that plays the scripts: it sets the folders,
	// runs one frame at a time and can clear everything between runs.
	public static class UnityPlayer
	{
		static string s_PersistentDataPath = Path.Combine(Directory.GetCurrentDirectory(), "PersistentData");

		// folder that Resources.Load reads
		public static string ResourcesPath = Path.Combine(Directory.GetCurrentDirectory(), "Resources");
		// folder that Application.persistentDataPath names and PlayerPrefs persist to
		public static string PersistentDataPath
		{
			get { return s_PersistentDataPath; }
			set { s_PersistentDataPath = value; PlayerPrefs.Reload(); }
		}
		// game time that one Frame() advances, before Time.timeScale
		public static float FrameTime = 1f / 30f;
		// no scene file is read: the start creates what a scene holds when it loads
		public static Action<string> LevelLoaded;
		// set by Application.Quit
		public static bool QuitRequested { get; internal set; }

		internal static readonly List<GameObject> s_GameObjects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		internal static readonly List<MonoBehaviour.Invocation> s_Invocations = new List<MonoBehaviour.Invocation>();
		static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> s_Messages = new Dictionary<(Type, string, bool), MethodInfo>();
		internal static readonly Stopwatch s_Clock = Stopwatch.StartNew();
		internal static string s_PendingLevel;
		internal static AsyncOperation s_PendingLoad;
		internal static readonly List<string> s_Levels = new List<string>();

		internal static MethodInfo FindMessage(Type type, string name, bool withArgument)
		{
			var key = (type, name, withArgument);
			lock (s_Messages)
			{
				if (s_Messages.TryGetValue(key, out MethodInfo found)) return found;
				for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name != name || m.IsGenericMethodDefinition) continue;
						int n = m.GetParameters().Length;
						if (n == 0 || (withArgument && n == 1)) { found = m; if (n == 0) break; }
					}
				}
				s_Messages[key] = found;
				return found;
			}
		}

		internal static void QueueDestroy(Object obj, float delay)
		{
			s_Destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		static void SendToAll(string message, object value, bool withArgument)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (mb.m_Destroyed || !mb.m_Live) continue;
				MethodInfo m = FindMessage(mb.GetType(), message, withArgument);
				if (m != null) mb.CallMethod(m, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}

		static void Each(string message, bool mustHaveStarted)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (mb.m_Destroyed || !mb.m_Live || (mustHaveStarted && !mb.m_Started)) continue;
				mb.Send(message);
			}
		}

		static void RunCoroutines(int phase)
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				if (co.IsReady(phase)) co.Step();
			}
			s_Coroutines.RemoveAll(co => co.m_Done);
		}

		static void LoadPendingLevel()
		{
			string level = s_PendingLevel;
			AsyncOperation op = s_PendingLoad;
			s_PendingLevel = null; s_PendingLoad = null;
			foreach (GameObject go in s_GameObjects.ToArray())
			{
				if (!go.m_Destroyed && go.transform.parent == null && !go.m_Persistent) go.DestroyNow();
			}
			if (!s_Levels.Contains(level)) s_Levels.Add(level);
			Application.s_LoadedLevelName = level;
			if (LevelLoaded != null) LevelLoaded(level);
			if (op != null) op.m_IsDone = true;
			SendToAll("OnLevelWasLoaded", s_Levels.IndexOf(level), true);
		}

		// one frame of the player loop
		public static void Frame()
		{
			if (s_PendingLevel != null) LoadPendingLevel();
			Time.s_FrameCount++;
			Time.s_DeltaTime = FrameTime * Time.timeScale;
			Time.s_Time += Time.s_DeltaTime;

			// Start, including behaviours that a Start creates
			for (bool again = true; again;)
			{
				again = false;
				foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				{
					if (mb.m_Destroyed || !mb.m_Live || mb.m_Started) continue;
					mb.m_Started = true;
					again = true;
					mb.Send("Start");
				}
			}

			Time.s_InFixedStep = true;
			while (Time.s_FixedTime + Time.fixedDeltaTime <= Time.s_Time)
			{
				Time.s_FixedTime += Time.fixedDeltaTime;
				Each("FixedUpdate", true);
				RunCoroutines(2);
			}
			Time.s_InFixedStep = false;

			Each("Update", true);
			NavMeshAgent.StepAll(Time.deltaTime);
			PhysicsWorld.Step();
			PhysicsWorld.StepAnimations();
			RunCoroutines(0);
			foreach (MonoBehaviour.Invocation inv in s_Invocations.ToArray())
			{
				if (inv.cancelled || inv.time > Time.s_Time) continue;
				if (inv.owner.m_Destroyed) { inv.cancelled = true; continue; }
				if (inv.repeat > 0f) inv.time += inv.repeat; else inv.cancelled = true;
				MethodInfo m = FindMessage(inv.owner.GetType(), inv.method, false);
				if (m != null) inv.owner.CallMethod(m, null);
				else Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
			}
			s_Invocations.RemoveAll(i => i.cancelled);
			Each("LateUpdate", true);
			RunCoroutines(1);

			foreach (KeyValuePair<Object, float> d in s_Destroys.ToArray())
			{
				if (d.Value > Time.s_Time) continue;
				s_Destroys.Remove(d);
				if (d.Key) d.Key.DestroyNow();
			}
		}

		internal static void Quit()
		{
			if (QuitRequested) return;
			QuitRequested = true;
			SendToAll("OnApplicationQuit", null, false);
		}

		// destroys every object and clears the player's state
		public static void Reset()
		{
			foreach (GameObject go in s_GameObjects.ToArray())
			{
				if (!go.m_Destroyed && go.transform.parent == null) go.DestroyNow();
			}
			s_GameObjects.Clear();
			s_Behaviours.Clear();
			s_Coroutines.Clear();
			s_Invocations.Clear();
			s_Destroys.Clear();
			s_PendingLevel = null; s_PendingLoad = null;
			s_Levels.Clear();
			Application.s_LoadedLevelName = "";
			QuitRequested = false;
			Time.Reset();
			NavMeshAgent.s_Agents.Clear();
			Animation.s_Animations.Clear();
			PhysicsWorld.Reset();
			PlayerPrefs.Reload();
		}
	}

	public static class Time
	{
		internal static float s_Time, s_DeltaTime, s_FixedTime;
		internal static int s_FrameCount;
		internal static bool s_InFixedStep;
		static float s_TimeScale = 1f;

		public static float time { get { return s_Time; } }
		public static float deltaTime { get { return s_InFixedStep ? fixedDeltaTime : s_DeltaTime; } }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale { get { return s_TimeScale; } set { s_TimeScale = Mathf.Max(0f, value); } }
		public static float realtimeSinceStartup { get { return (float)UnityPlayer.s_Clock.Elapsed.TotalSeconds; } }
		public static int frameCount { get { return s_FrameCount; } }

		internal static void Reset()
		{
			s_Time = s_DeltaTime = s_FixedTime = 0f;
			s_FrameCount = 0;
			s_TimeScale = 1f;
		}
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum LogType { Error, Assert, Warning, Log, Exception }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		internal static string s_LoadedLevelName = "";

		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		internal static LogCallback s_LogCallback;
		public static void RegisterLogCallback(LogCallback handler) { s_LogCallback = handler; }

		public static bool isPlaying { get { return true; } }
		public static RuntimePlatform platform
		{
			get
			{
				if (OperatingSystem.IsWindows()) return RuntimePlatform.WindowsPlayer;
				return OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
			}
		}
		/// <summary>
		/// Gives the program's own folder here, while a Unity player gives its data folder.
		/// </summary>
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
		public static string persistentDataPath { get { return UnityPlayer.PersistentDataPath; } }
		public static int targetFrameRate = -1;
		/// <summary>
		/// Always reachable over a local network here, while Unity reports the device's actual
		/// connection.
		/// </summary>
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static string loadedLevelName { get { return s_LoadedLevelName; } }
		public static void LoadLevel(string name) { UnityPlayer.s_PendingLevel = name; }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			UnityPlayer.s_PendingLevel = name;
			UnityPlayer.s_PendingLoad = new AsyncOperation();
			return UnityPlayer.s_PendingLoad;
		}
		public static void Quit() { UnityPlayer.Quit(); }
		/// <summary>
		/// Only logs the address here; Unity opens it in the system browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
	}
}
