// Stand-in for the Unity engine: the frame loop the host drives. MonoBehaviour messages are called by
// reflection (private methods too), coroutines, Invoke, deferred Destroy and scene loading through builders
// the host registers. Time is driven by the host's frames, so runs repeat.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;
		[NonSerialized] internal readonly List<Coroutine> routines = new List<Coroutine>();
		[NonSerialized] internal readonly List<Engine.Invocation> invokes = new List<Engine.Invocation>();
		/// <summary>
		/// This field has no effect in this stub: OnGUI gets the Layout event whatever its value,
		/// unlike Unity, where setting it to false skips the layout pass.
		/// </summary>
		public bool useGUILayout = true;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName, value == null ? 0 : 1);
			var routine = (IEnumerator)m.Invoke(this, value == null ? null : new[] { value });
			return Engine.StartRoutine(this, routine, methodName);
		}
		public void StopCoroutine(string methodName) { foreach (Coroutine c in routines.Where(c => c.methodName == methodName).ToList()) c.Stop(); }

		public void Invoke(string methodName, float time) { invokes.Add(new Engine.Invocation { method = methodName, due = Time.time + time, rate = -1 }); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { invokes.Add(new Engine.Invocation { method = methodName, due = Time.time + time, rate = repeatRate }); }
		public void CancelInvoke() { invokes.Clear(); }
		public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.method == methodName); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal float waitUntil = -1;
		internal Coroutine waitFor;
		internal WWW waitWWW;
		internal bool done;
		internal void Stop() { done = true; owner.routines.Remove(this); }
	}

	public static class Engine
	{
		public class Invocation { public string method; public float due; public float rate; }

		static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<(Object obj, float due)> destroyQueue = new List<(Object, float)>();
		static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();
		static string pendingScene;
		static float fixedAccumulator;

		/// <summary>While true, new GameObjects are assets (prefabs): outside every scene, no lifecycle.</summary>
		public static bool BuildingAsset;
		/// <summary>While true (a scene builder runs), lifecycle waits until the scene is whole.</summary>
		public static bool Loading;
		public static bool QuitRequested;
		public static int FrameCount;
		public static readonly List<string> Log = new List<string>();
		public static string CurrentScene = "";

		internal static void WriteLog(string line) { Log.Add(line); }

		internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
		internal static void RemoveRoot(GameObject go) { roots.Remove(go); }
		public static IEnumerable<GameObject> Roots() { return roots.Where(r => !r.destroyed).ToList(); }
		public static IEnumerable<GameObject> AllSceneObjects()
		{
			foreach (GameObject r in Roots())
				foreach (Transform t in r.transform.Descendants(true))
					if (!t.gameObject.destroyed) yield return t.gameObject;
		}
		static IEnumerable<MonoBehaviour> ActiveBehaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in AllSceneObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour mb) list.Add(mb);
			return list;
		}

		// ---- assets and scenes ----
		public static void RegisterScene(string name, Action builder) { sceneBuilders[name] = builder; }
		public static void RegisterAsset(string path, Object asset) { assets[path] = asset; }
		public static Object FindAsset(string path) { return assets.TryGetValue(path, out Object o) ? o : null; }
		/// <summary>Builds a prefab: objects made inside the call are assets, outside every scene.</summary>
		public static GameObject BuildAsset(string path, Func<GameObject> build)
		{
			bool was = BuildingAsset;
			BuildingAsset = true;
			try { GameObject go = build(); if (path != null) RegisterAsset(path, go); return go; }
			finally { BuildingAsset = was; }
		}
		internal static void RequestScene(string name) { pendingScene = name; }
		public static void LoadSceneNow(string name)
		{
			if (!sceneBuilders.ContainsKey(name)) throw new ArgumentException("Scene '" + name + "' is not registered");
			foreach (GameObject r in Roots().Where(r => !r.keepOnLoad).ToList()) DestroyNow(r);
			destroyQueue.RemoveAll(d => !d.obj || (d.obj is GameObject g && !g.keepOnLoad));
			var before = new HashSet<GameObject>(Roots());
			CurrentScene = name;
			Loading = true;
			try { sceneBuilders[name](); }
			finally { Loading = false; }
			foreach (GameObject r in Roots().Where(r => !before.Contains(r)).ToList())
				if (r.activeInHierarchy) AwakenTree(r);
			// Only roots that existed before the builder ran get OnLevelWasLoaded. That leaves
			// just the objects kept from the previous scene, unlike Unity, where the newly loaded
			// scene's objects receive it too.
			foreach (GameObject r in before)
				foreach (MonoBehaviour mb in r.GetComponentsInChildren<MonoBehaviour>())
					Call(mb, "OnLevelWasLoaded", Application.loadedLevel);
		}

		// ---- lifecycle ----
		internal static MethodInfo FindMethod(Type type, string name, int args)
		{
			var key = (type, name, args);
			if (methodCache.TryGetValue(key, out MethodInfo m)) return m;
			m = null;
			for (Type t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && (x.GetParameters().Length == args || (args == 1 && x.GetParameters().Length == 0)));
			return methodCache[key] = m;
		}
		internal static bool Call(MonoBehaviour mb, string name, object arg = null, bool withArg = false)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, withArg || arg != null ? 1 : 0);
			if (m == null) return false;
			object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
			try
			{
				object r = m.Invoke(mb, args);
				if (r is IEnumerator e && m.ReturnType == typeof(IEnumerator)) StartRoutine(mb, e, name);
			}
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
			return true;
		}
		static void Call(MonoBehaviour mb, string name, object arg) { Call(mb, name, arg, true); }

		internal static bool Send(GameObject go, string name, object arg)
		{
			bool found = false;
			foreach (Component c in go.components.ToList())
				if (c is MonoBehaviour mb && !mb.destroyed)
					found |= Call(mb, name, arg, arg != null);
			return found;
		}

		internal static void Awaken(Component c)
		{
			if (!(c is MonoBehaviour mb) || mb.destroyed) return;
			bool starting = !mb.awoken;
			if (starting) { mb.awoken = true; Call(mb, "Awake"); }
			if (mb.enabled && mb.gameObject.activeInHierarchy && !mb.destroyed) Call(mb, "OnEnable");
			// As in Unity, OnApplicationPause(false) is sent as an object starts, after Awake.
			if (starting && !mb.destroyed) Call(mb, "OnApplicationPause", false);
		}
		internal static void AwakenTree(GameObject go)
		{
			foreach (Transform t in go.transform.Descendants(true).ToList())
			{
				if (!t.gameObject.activeInHierarchy) continue;
				foreach (Component c in t.gameObject.components.ToList()) Awaken(c);
			}
		}
		internal static void ActivationChanged(GameObject go, bool active)
		{
			if (go.isAsset || Loading) return;
			foreach (Transform t in go.transform.Descendants(true).ToList())
			{
				if (!ActiveBelow(t, go)) continue;
				foreach (Component c in t.gameObject.components.ToList())
				{
					if (c is Animator animator && !active) animator.Rebind();
					if (!(c is MonoBehaviour mb)) continue;
					if (active) Awaken(mb);
					else
					{
						foreach (Coroutine r in mb.routines.ToList()) r.Stop();
						if (mb.enabled && mb.awoken) Call(mb, "OnDisable");
					}
				}
			}
		}
		// Whether t is active counting only the objects from t up to (not including) go.
		static bool ActiveBelow(Transform t, GameObject go)
		{
			for (Transform x = t; x != go.transform; x = x.parentT) if (!x.gameObject.activeSelf) return false;
			return true;
		}
		internal static void EnabledChanged(MonoBehaviour mb, bool enabled)
		{
			if (enabled) Awaken(mb);
			else Call(mb, "OnDisable");
		}

		internal static void QueueDestroy(Object obj, float t) { destroyQueue.Add((obj, Time.time + t)); }
		// A script destroyed (without delay) before its first frame never gets Start.
		static bool DestroyedThisFrame(MonoBehaviour mb) { return destroyQueue.Any(d => ReferenceEquals(d.obj, mb) && d.due <= Time.time); }
		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go)
			{
				if (go.activeInHierarchy && !go.isAsset)
					foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>())
						if (mb.enabled && mb.awoken) Call(mb, "OnDisable");
				foreach (Transform t in go.transform.Descendants(true).ToList())
					foreach (Component c in t.gameObject.components.ToList())
					{
						if (c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy");
						if (c is MonoBehaviour m2) { m2.routines.Clear(); m2.invokes.Clear(); }
						c.destroyed = true;
					}
				foreach (Transform t in go.transform.Descendants(true).ToList()) t.gameObject.destroyed = true;
				if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
				roots.Remove(go);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb && mb.awoken)
				{
					if (mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable");
					Call(mb, "OnDestroy");
					mb.routines.Clear(); mb.invokes.Clear();
				}
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
			else obj.destroyed = true;
		}

		// ---- coroutines ----
		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			// As in Unity, a coroutine is not started on an inactive object.
			if (!owner.gameObject.activeInHierarchy && !owner.gameObject.isAsset)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner, methodName = name };
			co.stack.Push(routine);
			owner.routines.Add(co);
			Advance(co);
			return co;
		}
		static void Advance(Coroutine co)
		{
			co.waitUntil = -1; co.waitFor = null; co.waitWWW = null;
			while (!co.done)
			{
				if (co.stack.Count == 0) { co.done = true; co.owner.routines.Remove(co); return; }
				IEnumerator e = co.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); co.Stop(); return; }
				if (co.done) return;
				if (!more) { co.stack.Pop(); continue; }
				object y = e.Current;
				if (y is WaitForSeconds w) { co.waitUntil = Time.time + w.seconds; return; }
				if (y is Coroutine c) { if (!c.done) { co.waitFor = c; return; } continue; }
				if (y is WWW www) { co.waitWWW = www; return; }
				if (y is IEnumerator inner) { co.stack.Push(inner); continue; }
				return; // null or anything else: next frame
			}
		}
		static void RunRoutines()
		{
			foreach (MonoBehaviour mb in ActiveBehaviours())
				foreach (Coroutine co in mb.routines.ToList())
				{
					if (co.done || mb.destroyed) continue;
					if (co.waitUntil >= 0 && Time.time < co.waitUntil) continue;
					if (co.waitFor != null && !co.waitFor.done) continue;
					if (co.waitWWW != null && !co.waitWWW.isDone) continue;
					Advance(co);
				}
		}
		// As in Unity, a pending Invoke runs on a hidden object or a disabled script too.
		static void RunInvokes()
		{
			foreach (MonoBehaviour mb in AllSceneObjects().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
				foreach (Invocation inv in mb.invokes.ToList())
				{
					if (mb.destroyed || Time.time < inv.due || !mb.invokes.Contains(inv)) continue;
					if (inv.rate > 0) inv.due += inv.rate; else mb.invokes.Remove(inv);
					Call(mb, inv.method);
				}
		}

		// ---- the frame ----
		/// <summary>Runs one frame of dt real seconds.</summary>
		public static void Step(float dt)
		{
			FrameCount++;
			Time.unscaledDeltaTime = dt;
			Time.realtimeSinceStartup += dt;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			fixedAccumulator += Time.deltaTime;
			// Scripts made during the last frame get their Start before physics sends them triggers.
			StartNew();
			bool stepped = false;
			// The number of fixed steps in a frame has no cap. With a fixedDeltaTime of 0.02, a
			// Step(1) at timeScale 1 runs 50 FixedUpdate and physics passes. This differs from
			// Unity, which limits a frame's time with Time.maximumDeltaTime.
			while (fixedAccumulator >= Time.fixedDeltaTime)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				foreach (MonoBehaviour mb in ActiveBehaviours()) if (mb.enabled && mb.started && !mb.destroyed) Call(mb, "FixedUpdate");
				Physics2D.Step();
				stepped = true;
			}
			// And those made by FixedUpdate or a trigger, before any Update.
			if (stepped) StartNew();
			foreach (MonoBehaviour mb in ActiveBehaviours()) if (mb.enabled && mb.started && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "Update");
			RunInvokes();
			RunRoutines();
			foreach (Animator a in AllSceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Animator>()).ToList()) a.Tick(a.updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime);
			foreach (MonoBehaviour mb in ActiveBehaviours()) if (mb.enabled && mb.started && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "LateUpdate");
			GUI.BeginFrame();
			foreach (Event ev in Input.GuiEvents())
			{
				Event.current = ev;
				foreach (MonoBehaviour mb in ActiveBehaviours().OrderBy(m => GUI.DepthOf(m)))
					if (mb.enabled && mb.started && !mb.destroyed && mb.gameObject.activeInHierarchy) { GUI.owner = mb; Call(mb, "OnGUI"); }
			}
			GUI.owner = null;
			Event.current = new Event { type = EventType.Repaint };
			foreach ((Object obj, float due) d in destroyQueue.ToList())
				if (Time.time >= d.due) { destroyQueue.Remove(d); DestroyNow(d.obj); }
			Input.EndFrame();
			if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadSceneNow(s); }
		}

		// Scripts made by another's Start are started too before any Update of the frame.
		static void StartNew()
		{
			for (bool any = true; any; )
			{
				any = false;
				foreach (MonoBehaviour mb in ActiveBehaviours())
					if (!mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy && !DestroyedThisFrame(mb)) { mb.started = any = true; Call(mb, "Start"); }
			}
		}

		public static void SendToAll(string message, object arg)
		{
			foreach (MonoBehaviour mb in ActiveBehaviours()) Call(mb, message, arg, arg != null);
		}

		/// <summary>Forgets every scene object, asset and setting: a new run of the program.</summary>
		public static void Reset()
		{
			foreach (GameObject r in Roots().ToList()) DestroyNow(r);
			roots.Clear(); destroyQueue.Clear(); sceneBuilders.Clear(); assets.Clear(); Log.Clear();
			pendingScene = null; fixedAccumulator = 0; FrameCount = 0; QuitRequested = false; CurrentScene = "";
			Time.Reset(); Input.EndFrame(); Physics2D.Reset(); PlayerPrefs.Reload();
		}
	}
}
