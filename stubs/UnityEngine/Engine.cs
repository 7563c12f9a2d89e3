// Stands in for Unity's engine: the player loop, scene loading and message calls by name. Public entry for the host and tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal sealed class Pending
		{
			internal MonoBehaviour owner;
			internal string methodName;
			internal float at;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		// The same components by what the player loop does with them.
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Behaviour> players = new List<Behaviour>();
		internal static readonly List<Collider> colliders = new List<Collider>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		static readonly object NoArg = new object();

		internal static float time, fixedAccumulator;
		internal static bool loading, inFixedUpdate;
		static int pendingLevel = -1;
		static bool anySceneLoaded;

		/// <summary>Length of one frame of the host's loop.</summary>
		public const float FrameTime = 1f / 60f;
		public const float FixedTime = 0.02f;

		/// <summary>Errors thrown by scripts, logged and skipped as Unity's console does.</summary>
		public static readonly List<string> Errors = new List<string>();
		/// <summary>Addresses handed to Application.OpenURL.</summary>
		public static readonly List<string> OpenedURLs = new List<string>();

		public static void RegisterScene(int index, Action build) { scenes[index] = build; }

		/// <summary>Everything gone, time at zero, a fresh PlayerPrefs store: a new start (tests call it first).</summary>
		public static void Reset(int seed = 0)
		{
			foreach (GameObject go in objects.ToArray()) go.persistent = false;
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) Object.Destroy(go);
			objects.Clear();
			components.Clear();
			behaviours.Clear();
			players.Clear();
			colliders.Clear();
			coroutines.Clear();
			invokes.Clear();
			Errors.Clear();
			OpenedURLs.Clear();
			time = fixedAccumulator = 0;
			pendingLevel = -1;
			anySceneLoaded = false;
			Time.Reset();
			Input.Clear();
			Physics.Reset();
			PlayerPrefs.Reset();
			Resources.Reset();
			Application.loadedLevel = 0;
			Random.source = new System.Random(seed);
		}

		public static List<T> FindAll<T>(bool includeInactive = false) where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in components) {
				if (c is T t && !c.IsDead && (includeInactive || c.gameObject.activeInHierarchy)) found.Add(t);
			}
			return found;
		}

		/// <summary>NGUI's click: OnClick to every script on the object, in their order.</summary>
		public static void Click(GameObject go) { Message(go, "OnClick"); }

		public static void Message(GameObject go, string methodName, object value = null)
		{
			foreach (Component c in go.components.ToArray()) {
				if (c is MonoBehaviour mb && !mb.IsDead) Call(mb, methodName, value ?? NoArg);
			}
		}

		public static void ApplicationPause(bool paused) { Broadcast("OnApplicationPause", paused); }

		static void Broadcast(string methodName, object value)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray()) {
				if (!mb.IsDead && mb.gameObject.activeInHierarchy) Call(mb, methodName, value);
			}
		}

		// ---- scenes ----

		internal static void RequestLevel(int index)
		{
			if (scenes.ContainsKey(index)) pendingLevel = index;
			else Error("Level '" + index + "' couldn't be loaded because it has not been added to the build settings");
		}

		/// <summary>Loads a scene at once: the old scene's objects go (DontDestroyOnLoad ones stay), the builder runs, then Awake and OnEnable.</summary>
		public static void LoadLevel(int index)
		{
			pendingLevel = -1;
			foreach (GameObject go in objects.ToArray()) {
				if (go.transform.parent == null && !go.persistent) Object.Destroy(go);
			}
			Application.loadedLevel = index;
			int first = components.Count;
			loading = true;
			try {
				scenes[index]();
			} finally {
				loading = false;
			}
			List<MonoBehaviour> loaded = new List<MonoBehaviour>();
			for (int i = first; i < components.Count; i++) {
				if (components[i] is MonoBehaviour mb && !mb.awoken && mb.gameObject.activeInHierarchy) loaded.Add(mb);
			}
			foreach (MonoBehaviour mb in loaded) {
				if (mb.awoken || !mb.gameObject.activeInHierarchy) continue;
				mb.awoken = true;
				Call(mb, "Awake");
			}
			// Every loaded script's Awake runs before any OnEnable here, whereas Unity runs each
			// script's OnEnable right after its own Awake.
			foreach (MonoBehaviour mb in loaded) {
				if (!mb.IsDead && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
			}
			if (anySceneLoaded) Broadcast("OnLevelWasLoaded", index);
			anySceneLoaded = true;
		}

		// ---- life cycle ----

		internal static void Added(Component c)
		{
			components.Add(c);
			if (c is MonoBehaviour mb) behaviours.Add(mb);
			else if (c is Animation || c is AudioSource) players.Add((Behaviour)c);
			else if (c is Collider col) colliders.Add(col);
			if (!loading && c.gameObject.activeInHierarchy) Wake(c);
		}

		static void Wake(Component c)
		{
			if (!(c is MonoBehaviour mb) || mb.IsDead) return;
			if (!mb.awoken) {
				mb.awoken = true;
				Call(mb, "Awake");
			}
			if (mb.enabled && !mb.IsDead && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
		}

		internal static void ActivationChanged(GameObject go, bool active)
		{
			if (loading) return;
			if (active) Activate(go);
			else Deactivate(go);
		}

		static void Activate(GameObject go)
		{
			if (!go.activeSelf) return;
			foreach (Component c in go.components.ToArray()) Wake(c);
			foreach (Transform child in go.transform.children.ToArray()) Activate(child.gameObject);
		}

		static void Deactivate(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) {
				if (!(c is MonoBehaviour mb) || !mb.awoken) continue;
				if (mb.enabled) Call(mb, "OnDisable");
				StopCoroutines(mb);
			}
			foreach (Transform child in go.transform.children.ToArray()) {
				if (child.gameObject.activeSelf) Deactivate(child.gameObject);
			}
		}

		static bool Runs(MonoBehaviour mb) { return !mb.IsDead && mb.started && mb.enabled && mb.gameObject.activeInHierarchy; }

		static void StartPending()
		{
			bool any = true;
			while (any) {
				any = false;
				foreach (MonoBehaviour mb in behaviours.ToArray()) {
					if (mb.awoken && !mb.started && !mb.IsDead && mb.enabled && mb.gameObject.activeInHierarchy) {
						mb.started = true;
						any = true;
						Call(mb, "Start");
					}
				}
			}
		}

		static void Each(string methodName)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray()) {
				if (Find(mb.GetType(), methodName).Length > 0 && Runs(mb)) Call(mb, methodName);
			}
		}

		/// <summary>One frame of Unity's player loop, dt seconds of real time long.</summary>
		public static void Step(float dt = FrameTime)
		{
			Time.BeginFrame(dt);
			time += Time.deltaTime;
			StartPending();
			fixedAccumulator += Time.deltaTime;
			// Fixed steps run until the accumulator is spent, with no cap, whereas Unity limits a
			// frame's fixed steps by its maximum allowed timestep. A 1-second frame here runs all
			// 50.
			while (fixedAccumulator >= FixedTime) {
				fixedAccumulator -= FixedTime;
				inFixedUpdate = true;
				Each("FixedUpdate");
				inFixedUpdate = false;
				Physics.FixedStep(FixedTime);
			}
			// As in Unity, the physics step's trigger messages come before Update.
			Physics.Triggers();
			Each("Update");
			foreach (Pending p in invokes.ToArray()) {
				if (p.at > time) continue;
				invokes.Remove(p);
				if (!p.owner.IsDead) Call(p.owner, p.methodName);
			}
			StepCoroutines();
			foreach (Behaviour c in players.ToArray()) {
				if (c.IsDead || !c.gameObject.activeInHierarchy) continue;
				if (c is Animation a) a.Step(Time.deltaTime);
				else ((AudioSource)c).Step(Time.deltaTime);
			}
			Each("LateUpdate");
			components.RemoveAll(c => c.IsDead);
			behaviours.RemoveAll(c => c.IsDead);
			players.RemoveAll(c => c.IsDead);
			colliders.RemoveAll(c => c.IsDead);
			Input.EndFrame();
			if (pendingLevel >= 0) LoadLevel(pendingLevel);
		}

		/// <summary>Runs frames for the given seconds of real time.</summary>
		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds - 1e-4f; t += FrameTime) Step(FrameTime);
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (!owner.gameObject.activeInHierarchy) {
				Error("Coroutine '" + (methodName ?? routine.ToString()) + "' couldn't be started because " + owner.name + " is inactive");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, methodName = methodName };
			c.stack.Push(routine);
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine c in coroutines) {
				if (c.owner == (object)owner) c.done = true;
			}
		}

		static void StepCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray()) {
				if (c.done) continue;
				if (c.owner.IsDead || !c.owner.gameObject.activeInHierarchy) {
					c.done = true;
					continue;
				}
				if (c.waitFor != null) {
					if (!c.waitFor.done) continue;
					c.waitFor = null;
				}
				if (time < c.wakeAt || c.steppedFrame == Time.frameCount) continue;
				Advance(c);
			}
			coroutines.RemoveAll(c => c.done);
		}

		static void Advance(Coroutine c)
		{
			c.steppedFrame = Time.frameCount;
			while (c.stack.Count > 0 && !c.done) {
				IEnumerator e = c.stack.Peek();
				bool more;
				try {
					more = e.MoveNext();
				} catch (Exception ex) {
					Error(ex, c.owner, c.methodName ?? "coroutine");
					c.done = true;
					return;
				}
				if (!more) {
					c.stack.Pop();
					continue;
				}
				object y = e.Current;
				// Any other yielded value, null included, resumes on a later frame at this point
				// after Update. Unlike Unity, no yield waits for the end of the frame or for the
				// next fixed step.
				if (y is WaitForSeconds w) c.wakeAt = time + w.seconds;
				else if (y is Coroutine k) c.waitFor = k;
				else if (y is IEnumerator nested) {
					c.stack.Push(nested);
					continue;
				}
				return;
			}
			c.done = true;
		}

		// ---- calls by name ----

		static MethodInfo[] Find(Type type, string methodName)
		{
			if (methods.TryGetValue((type, methodName), out MethodInfo[] found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name == methodName && m.GetParameters().Length <= 1) list.Add(m);
				}
				if (list.Count > 0) break;
			}
			found = list.ToArray();
			methods[(type, methodName)] = found;
			return found;
		}

		/// <summary>Calls the script's method of that name, if it has one, and returns what it returns.</summary>
		internal static object Run(MonoBehaviour mb, string methodName, object value = null)
		{
			MethodInfo[] candidates = Find(mb.GetType(), methodName);
			if (candidates.Length == 0) return null;
			int want = value == NoArg ? 0 : 1;
			MethodInfo m = Array.Find(candidates, x => x.GetParameters().Length == want) ?? candidates[0];
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { value == NoArg ? null : value };
			try {
				return m.Invoke(mb, args);
			} catch (TargetInvocationException ex) {
				Error(ex.InnerException, mb, methodName);
				return null;
			}
		}

		/// <summary>A message: the method runs, and a method written as a coroutine starts as one.</summary>
		internal static void Call(MonoBehaviour mb, string methodName, object value = null)
		{
			object result = Run(mb, methodName, value ?? NoArg);
			if (result is IEnumerator routine && mb.gameObject.activeInHierarchy) StartCoroutine(mb, routine, null);
		}

		static void Error(Exception ex, Object where, string methodName)
		{
			string frame = ex.StackTrace == null ? "" : ex.StackTrace.Split('\n')[0].Trim();
			Error(ex.GetType().Name + ": " + ex.Message + " in " + where.GetType().Name + "." + methodName + " on " + where.name + " " + frame);
		}

		internal static void Error(string message)
		{
			Errors.Add(message);
		}
	}
}
