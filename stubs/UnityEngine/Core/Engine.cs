// Stand-in for Unity's engine: the host loop (frames, Start/Update/LateUpdate, coroutines, Invoke, destroy,
// scene loading, application pause/quit), Time, Debug, Application, Screen and SystemInfo.
// The host program or a test drives it through EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class EngineHost
	{
		static List<GameObject> objects = new List<GameObject>();
		static List<(Object obj, float at)> toDestroy = new List<(Object, float)>();
		static Queue<Action> posted = new Queue<Action>();
		static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
		static int? pendingScene;
		static List<AsyncOperation> pendingOps = new List<AsyncOperation>();
		internal static bool creatingAsset;

		public static event Action Resetting;
		public static string DataFolder { get; private set; } = Environment.GetEnvironmentVariable("UNITY_DATA_FOLDER") ?? Path.Combine(Path.GetTempPath(), "unity-data");
		public static string ResourcesFolder { get; set; } = Environment.GetEnvironmentVariable("UNITY_RESOURCES_FOLDER") ?? Path.Combine(AppContext.BaseDirectory, "Resources");
		public static NetworkReachability Reachability { get; set; } = ReadReachability();
		public static readonly MainLoopTaskScheduler MainLoopScheduler = new MainLoopTaskScheduler();
		/// The main thread's SynchronizationContext while script code runs, as Unity has one.
		public static readonly SynchronizationContext MainLoopContext = new MainLoopSynchronizationContext();
		/// Exceptions thrown by script code during callbacks (logged, as Unity does, and kept for tests).
		public static readonly List<Exception> Exceptions = new List<Exception>();
		public static readonly List<string> Log = new List<string>();
		public static bool EchoLog { get; set; } = true;

		static NetworkReachability ReadReachability()
		{
			string v = Environment.GetEnvironmentVariable("UNITY_REACHABILITY");
			return v != null && Enum.TryParse(v, true, out NetworkReachability r) ? r : NetworkReachability.ReachableViaLocalAreaNetwork;
		}

		/// A fresh engine: no objects, clock at zero, stored data read from dataFolder.
		public static void Reset(string dataFolder)
		{
			PlayerPrefs.Flush();
			DataFolder = dataFolder ?? DataFolder;
			Directory.CreateDirectory(DataFolder);
			objects = new List<GameObject>(); toDestroy = new List<(Object, float)>(); posted = new Queue<Action>();
			scenes.Clear(); Resources.supplied.Clear(); pendingScene = null; pendingOps = new List<AsyncOperation>();
			Coroutines.Clear(); Invokes.Clear(); MainLoopScheduler.Clear();
			Exceptions.Clear(); Log.Clear();
			Time.Reset(); Input.Reset(); Application.Reset(); Screen.Reset(); SceneManager.Reset();
			Reachability = ReadReachability();
			PlayerPrefs.Load();
			Resetting?.Invoke();
		}

		public static void RegisterScene(int buildIndex, string name, Action build) => scenes[buildIndex] = (name, build);
		public static void RegisterScene(int buildIndex, Action build) => RegisterScene(buildIndex, "Scene" + buildIndex, build);
		/// Supplies an asset that Resources.Load(path) returns (a prefab built by the host or a test; it stays out of the scene).
		public static void RegisterResource(string path, Object asset)
		{
			if (asset is GameObject g) { foreach (GameObject sub in g.Subtree()) objects.Remove(sub); g.isAsset = true; }
			Resources.supplied[path] = asset;
		}

		public static void Post(Action a) => posted.Enqueue(a);
		public static void SendMessageTo(string objectName, string method, string arg) =>
			Post(() => { GameObject g = GameObject.Find(objectName); if (g != null) g.SendMessage(method, arg, SendMessageOptions.DontRequireReceiver); });

		/// Runs `a` as script code on the main loop (TaskScheduler.Current is the main-loop scheduler,
		/// SynchronizationContext.Current the main loop's context).
		public static void RunOnMainLoop(Action a)
		{
			SynchronizationContext pre = SynchronizationContext.Current;
			SynchronizationContext.SetSynchronizationContext(MainLoopContext);
			var t = new Task(a);
			t.RunSynchronously(MainLoopScheduler);
			SynchronizationContext.SetSynchronizationContext(pre);
			if (t.Exception != null) ReportException(t.Exception.InnerException);
		}

		public static void RunFrames(int n, float dt = 1f / 60f) { for (int i = 0; i < n; i++) Frame(dt); }
		public static void RunFor(float seconds, float dt = 1f / 60f)
		{
			float end = Time.unscaledTime + seconds - dt / 2;
			while (Time.unscaledTime < end) Frame(dt);
		}

		public static void Frame(float dt = 1f / 60f) => RunOnMainLoop(() => DoFrame(dt));

		static void DoFrame(float dt)
		{
			Time.Advance(dt);
			Input.BeginFrame();
			if (pendingScene.HasValue) LoadNow();
			var actions = posted.ToArray(); posted.Clear();
			foreach (Action a in actions) Guard(a);
			MainLoopScheduler.RunPending();
			foreach (MonoBehaviour m in Behaviours().ToList())
				if (!m.started && m.isActiveAndEnabled && m.awoken) { m.started = true; Messages.Call(m, "Start", null, false); }
			foreach (MonoBehaviour m in Behaviours().ToList())
				if (m.started && m.isActiveAndEnabled) Messages.Call(m, "FixedUpdate", null, false);
			Coroutines.Resume(Coroutines.Phase.Fixed);
			Invokes.Run();
			foreach (MonoBehaviour m in Behaviours().ToList())
				if (m.started && m.isActiveAndEnabled) Messages.Call(m, "Update", null, false);
			Coroutines.Resume(Coroutines.Phase.Update);
			foreach (AsyncOperation op in pendingOps.ToList()) { pendingOps.Remove(op); op.Complete(); }
			foreach (MonoBehaviour m in Behaviours().ToList())
				if (m.started && m.isActiveAndEnabled) Messages.Call(m, "LateUpdate", null, false);
			Coroutines.Resume(Coroutines.Phase.EndOfFrame);
			foreach (var d in toDestroy.Where(d => d.at <= Time.time).ToList()) { toDestroy.Remove(d); DestroyNow(d.obj); }
			PlayerPrefs.Flush();
		}

		static void Guard(Action a) { try { a(); } catch (Exception e) { ReportException(e); } }
		internal static void ReportException(Exception e)
		{
			Exceptions.Add(e);
			Debug.LogError(e.ToString());
		}

		internal static IEnumerable<GameObject> SceneObjects() => objects.Where(g => !g.destroyed);
		static IEnumerable<MonoBehaviour> Behaviours() => SceneObjects().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(m => !m.destroyed);
		internal static void Register(GameObject g) => objects.Add(g);

		internal static void AwakeComponent(Component c)
		{
			if (c.awoken || c.destroyed) return;
			c.awoken = true;
			if (c is MonoBehaviour m)
			{
				Messages.Call(m, "Awake", null, false);
				if (m.enabledValue && !m.destroyed && m.gameObject.activeInHierarchy) Messages.Call(m, "OnEnable", null, false);
			}
		}

		internal static void ActivationChanged(GameObject g, bool active)
		{
			foreach (Component c in g.components.ToList())
			{
				if (active) { if (!c.awoken) AwakeComponent(c); else if (c is MonoBehaviour m && m.enabledValue) Messages.Call(m, "OnEnable", null, false); }
				else if (c is MonoBehaviour m && c.awoken)
				{
					if (m.enabledValue) Messages.Call(m, "OnDisable", null, false);
					Coroutines.Stop(m, r => true);
				}
			}
		}

		internal static void ScheduleDestroy(Object obj, float t) => toDestroy.Add((obj, Time.time + t));

		internal static void DestroyNow(Object obj)
		{
			if (obj is null || obj.destroyed) return;
			if (obj is GameObject g)
			{
				bool active = g.activeInHierarchy;
				foreach (GameObject sub in g.Subtree().Reverse().ToList())
					foreach (Component c in sub.components.ToList()) Teardown(c, active);
				foreach (GameObject sub in g.Subtree().ToList()) sub.destroyed = true;
				g.transform.parentValue?.children.Remove(g.transform);
				objects.RemoveAll(o => o.destroyed);
			}
			else if (obj is Component c && !(c is Transform))
			{
				Teardown(c, c.gameObject.activeInHierarchy);
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void Teardown(Component c, bool active)
		{
			if (c is MonoBehaviour m && c.awoken)
			{
				if (active && m.enabledValue) Messages.Call(m, "OnDisable", null, false);
				Messages.Call(m, "OnDestroy", null, false);
				Coroutines.Stop(m, r => true);
				Invokes.Cancel(m, null);
			}
			c.destroyed = true;
		}

		// Scenes
		internal static void RequestScene(int index, AsyncOperation op)
		{
			pendingScene = index;
			if (op != null) pendingOps.Add(op);
		}
		static void LoadNow()
		{
			int index = pendingScene.Value; pendingScene = null;
			foreach (GameObject g in SceneObjects().Where(o => o.transform.parent == null && !o.keptOnLoad).ToList()) DestroyNow(g);
			SceneManager.active = new Scene(index, scenes.TryGetValue(index, out var s) ? s.name : "Scene" + index);
			Application.loadedLevelValue = index;
			if (s.build != null) Guard(s.build);
			else Debug.Log($"Scene {index} is not registered with the host: it stays empty.");
			SceneManager.RaiseLoaded();
		}

		// Application messages
		public static void ApplicationPause(bool paused) => RunOnMainLoop(() => Broadcast("OnApplicationPause", paused));
		public static void ApplicationQuit() => RunOnMainLoop(() => { Broadcast("OnApplicationQuit", null); PlayerPrefs.Flush(); });
		static void Broadcast(string method, object value)
		{
			foreach (MonoBehaviour m in Behaviours().Where(b => b.gameObject.activeInHierarchy).ToList()) Messages.Call(m, method, value, value != null);
		}

		/// Reports a 2D contact between two objects, as the physics engine would.
		public static void ReportCollision2D(GameObject a, GameObject b)
		{
			RunOnMainLoop(() =>
			{
				a.SendMessage("OnCollisionEnter2D", new Collision2D(b), SendMessageOptions.DontRequireReceiver);
				b.SendMessage("OnCollisionEnter2D", new Collision2D(a), SendMessageOptions.DontRequireReceiver);
			});
		}
		public static void ReportTrigger2D(GameObject a, GameObject b)
		{
			RunOnMainLoop(() =>
			{
				a.SendMessage("OnTriggerEnter2D", b.GetComponent<Collider2D>(), SendMessageOptions.DontRequireReceiver);
				b.SendMessage("OnTriggerEnter2D", a.GetComponent<Collider2D>(), SendMessageOptions.DontRequireReceiver);
			});
		}
	}

	/// Tasks queued here run on the engine's main loop at the next frame.
	public class MainLoopTaskScheduler : TaskScheduler
	{
		readonly List<Task> queue = new List<Task>();
		protected override void QueueTask(Task task) { lock (queue) queue.Add(task); }
		protected override bool TryExecuteTaskInline(Task task, bool previouslyQueued) => !previouslyQueued && TryExecuteTask(task);
		protected override IEnumerable<Task> GetScheduledTasks() { lock (queue) return queue.ToArray(); }
		internal void RunPending()
		{
			Task[] now; lock (queue) { now = queue.ToArray(); queue.Clear(); }
			foreach (Task t in now) { TryExecuteTask(t); if (t.Exception != null) EngineHost.ReportException(t.Exception.InnerException); }
		}
		internal void Clear() { lock (queue) queue.Clear(); }
	}

	/// Unity's main-thread SynchronizationContext: what is posted to it runs on the main loop at the next frame.
	public class MainLoopSynchronizationContext : SynchronizationContext
	{
		public override void Post(SendOrPostCallback d, object state) => EngineHost.Post(() => d(state));
		/// <summary>
		/// Send runs the callback at once on the calling thread; Unity's main-thread context does
		/// that only on the main thread, and from other threads it queues the callback and waits.
		/// </summary>
		public override void Send(SendOrPostCallback d, object state) => d(state);
		public override SynchronizationContext CreateCopy() => this;
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public class WaitForEndOfFrame : YieldInstruction { }
	public class WaitForFixedUpdate : YieldInstruction { }
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current => null;
		public bool MoveNext() => keepWaiting;
		public void Reset() { }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; private set; }
		/// <summary>
		/// Progress jumps from 0 to 1 when the load completes, unlike Unity, which also reports
		/// values in between while loading.
		/// </summary>
		public float progress => isDone ? 1f : 0f;
		internal void Complete() { isDone = true; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal IEnumerator root;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitingOn;
		internal float waitUntil;
		internal bool done;
	}

	static class Coroutines
	{
		internal enum Phase { Fixed, Update, EndOfFrame }
		static List<Coroutine> running = new List<Coroutine>();
		internal static void Clear() => running = new List<Coroutine>();

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (routine == null) return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError($"Coroutine couldn't be started because the the game object '{owner.name}' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, methodName = name, root = routine };
			c.stack.Push(routine);
			running.Add(c);
			Step(c);
			return c;
		}

		internal static void Stop(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in running.Where(c => c.owner == owner && which(c)).ToList()) { c.done = true; running.Remove(c); }
		}

		static bool Ready(Coroutine c, Phase phase)
		{
			switch (c.waitingOn)
			{
				case WaitForSeconds _: return phase == Phase.Update && Time.time >= c.waitUntil;
				case WaitForEndOfFrame _: return phase == Phase.EndOfFrame;
				case WaitForFixedUpdate _: return phase == Phase.Fixed;
				case Coroutine other: return phase == Phase.Update && other.done;
				case AsyncOperation op: return phase == Phase.Update && op.isDone;
				default: return phase == Phase.Update;
			}
		}

		internal static void Resume(Phase phase)
		{
			foreach (Coroutine c in running.ToList())
				if (!c.done && !c.owner.destroyed && Ready(c, phase)) Step(c);
		}

		static void Step(Coroutine c)
		{
			c.waitingOn = null;
			while (c.stack.Count > 0 && !c.done)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { EngineHost.ReportException(e); more = false; c.stack.Clear(); break; }
				if (!more) { c.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
				c.waitingOn = y;
				if (y is WaitForSeconds w) c.waitUntil = Time.time + w.seconds;
				return;
			}
			c.done = true;
			running.Remove(c);
		}
	}

	static class Invokes
	{
		class Entry { public MonoBehaviour target; public string method; public float at, rate; }
		static List<Entry> entries = new List<Entry>();
		internal static void Clear() => entries = new List<Entry>();
		internal static void Add(MonoBehaviour m, string method, float time, float rate) =>
			entries.Add(new Entry { target = m, method = method, at = Time.time + time, rate = rate });
		internal static void Cancel(MonoBehaviour m, string method) => entries.RemoveAll(e => e.target == m && (method == null || e.method == method));
		internal static bool Any(MonoBehaviour m, string method) => entries.Any(e => e.target == m && (method == null || e.method == method));
		internal static void Run()
		{
			foreach (Entry e in entries.Where(x => x.at <= Time.time).OrderBy(x => x.at).ToList())
			{
				if (!entries.Contains(e)) continue;
				if (e.target.destroyed) { entries.Remove(e); continue; }
				if (e.rate >= 0) e.at += Math.Max(e.rate, 1e-3f); else entries.Remove(e);
				if (!Messages.Call(e.target, e.method, null, false)) Debug.LogError($"Trying to Invoke method: {e.target.GetType().Name}.{e.method} couldn't be called.");
			}
		}
	}

	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		/// <summary>
		/// Advances by each frame's dt rather than by wall-clock time, unlike Unity, where this
		/// follows real time.
		/// </summary>
		public static float realtimeSinceStartup { get; private set; }
		public static float timeScale { get; set; } = 1f;
		internal static void Reset() { time = deltaTime = unscaledTime = realtimeSinceStartup = 0; timeScale = 1; }
		internal static void Advance(float dt)
		{
			unscaledTime += dt; realtimeSinceStartup += dt;
			deltaTime = dt * timeScale; time += deltaTime;
		}
	}

	public static class Debug
	{
		static void Write(string kind, object message)
		{
			string line = kind + message;
			EngineHost.Log.Add(line);
			if (EngineHost.EchoLog) Console.WriteLine(line);
		}
		/// <summary>
		/// Each line is recorded with a plain prefix (none, "Warning: " or "Error: ") and any
		/// context object is ignored; Unity keeps the log type separately and uses the context to
		/// select the object in the editor.
		/// </summary>
		public static void Log(object message) => Write("", message);
		public static void Log(object message, Object context) => Write("", message);
		public static void LogWarning(object message) => Write("Warning: ", message);
		public static void LogWarning(object message, Object context) => Write("Warning: ", message);
		public static void LogError(object message) => Write("Error: ", message);
		public static void LogError(object message, Object context) => Write("Error: ", message);
		/// <summary>
		/// The Draw methods do nothing here; Unity draws these lines in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		internal static int loadedLevelValue;
		/// URLs the game asked the system to open, and whether it asked to quit (the host reads them).
		public static readonly List<string> OpenedUrls = new List<string>();
		public static bool QuitRequested { get; private set; }
		internal static void Reset() { loadedLevelValue = 0; OpenedUrls.Clear(); QuitRequested = false; }
		public static string persistentDataPath { get { string p = Path.Combine(EngineHost.DataFolder, "persistent"); Directory.CreateDirectory(p); return p; } }
		public static string dataPath => Path.Combine(EngineHost.DataFolder, "data");
		/// <summary>
		/// Always Android here, unlike Unity, which reports the platform the player runs on;
		/// isEditor is likewise always false.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static bool isEditor => false;
		public static NetworkReachability internetReachability => EngineHost.Reachability;
		public static int loadedLevel => loadedLevelValue;
		public static void LoadLevel(int index) => SceneManager.LoadScene(index);
		/// <summary>
		/// URLs are only recorded and logged, and Quit only sets QuitRequested; in Unity, OpenURL
		/// hands the URL to the system and Quit ends the player.
		/// </summary>
		public static void OpenURL(string url) { OpenedUrls.Add(url); Debug.Log("OpenURL " + url); }
		public static void Quit() { QuitRequested = true; Debug.Log("Application.Quit"); }
		/// <summary>
		/// superSize is ignored; Unity uses it to scale the capture.
		/// </summary>
		public static void CaptureScreenshot(string filename, int superSize) => CaptureScreenshot(filename);
		public static void CaptureScreenshot(string filename)
		{
			// On a phone the file goes under persistentDataPath, with or without a leading slash.
			string path = Path.Combine(persistentDataPath, filename.TrimStart('/'));
			// The PNG is encoded from a new screen-sized Texture2D, not from the rendered frame
			// that Unity's capture contains.
			File.WriteAllBytes(path, new Texture2D(Screen.width, Screen.height).EncodeToPNG());
		}
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }
	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }
	public static class Screen
	{
		/// <summary>
		/// Settable here; in Unity, Screen.width and Screen.height are read-only and report the
		/// current display resolution.
		/// </summary>
		public static int width { get; set; } = 720;
		public static int height { get; set; } = 1280;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
		internal static void Reset() { width = 720; height = 1280; }
	}

	public static class SystemInfo
	{
		public static string deviceName => Environment.GetEnvironmentVariable("UNITY_DEVICE_NAME") ?? "Stand-in device";
		/// <summary>
		/// A fixed string here; Unity reports the device's model.
		/// </summary>
		public static string deviceModel => "Stand-in model";
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }
	public struct Scene
	{
		public int buildIndex { get; }
		public string name { get; }
		public Scene(int index, string name) { buildIndex = index; this.name = name; }
	}
	public static class SceneManager
	{
		internal static Scene active = new Scene(0, "Scene0");
		public static event UnityEngine.Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;
		/// <summary>
		/// Every load is reported with LoadSceneMode.Single; this stub has no additive loading,
		/// which Unity offers.
		/// </summary>
		internal static void RaiseLoaded() => sceneLoaded?.Invoke(active, LoadSceneMode.Single);
		internal static void Reset() { sceneLoaded = null; active = new Scene(0, "Scene0"); }
		public static void LoadScene(int index) => EngineHost.RequestScene(index, null);
		public static AsyncOperation LoadSceneAsync(int index) { var op = new AsyncOperation(); EngineHost.RequestScene(index, op); return op; }
	}
}
