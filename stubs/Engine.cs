// The frame loop that stands in for Unity's player (not Unity API). The start and the tests drive
// it: they register level builders, load a level, feed a tap or a key, and run frames of 1/60 s.
// Each frame: Start for scripts not yet started, rigidbodies and their collisions, Update, due
// Invokes, coroutines, due Destroys, then the level load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Pending
		{
			public MonoBehaviour owner;
			public string methodName;
			public float time;
			public IEnumerator routine;
			public object wait;
			public int frame;
			public bool stopped;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<BoxCollider> colliders = new List<BoxCollider>();
		internal static List<Rigidbody> bodies = new List<Rigidbody>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static List<Pending> invokes = new List<Pending>();
		internal static List<Pending> routines = new List<Pending>();
		internal static AsyncOperation loadingLevel;
		internal static bool loading;
		public static bool quit;
		static Dictionary<int, Action> levels = new Dictionary<int, Action>();
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frame;

		public static IEnumerable<GameObject> Objects {
			get { return objects.Where(o => !o.destroyed).ToArray(); }
		}

		// A new start of the program: no objects, no levels, time at 0, saved data read again.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) {
				DestroyNow(go);
			}
			levels.Clear();
			Clear();
			Time.time = 0;
			Time.timeScale = 1f;
			quit = false;
			PlayerPrefs.Reload();
		}

		static void Clear()
		{
			objects.Clear();
			behaviours.Clear();
			colliders.Clear();
			bodies.Clear();
			destroys.Clear();
			invokes.Clear();
			routines.Clear();
			touching.Clear();
			loadingLevel = null;
			Input.tapped = false;
			Input.key = KeyCode.None;
		}

		public static void RegisterLevel(int index, Action builder)
		{
			levels[index] = builder;
		}

		// The current level's objects go, the builder makes the next, and its scripts wake.
		public static void LoadLevel(int index)
		{
			foreach (GameObject go in objects.ToArray()) {
				DestroyNow(go);
			}
			Clear();
			loading = true;
			levels[index]();
			loading = false;
			Application.loadedLevel = index;
			foreach (GameObject go in objects.ToArray()) {
				if (go.transform.parent == null) {
					Wake(go);
				}
			}
		}

		public static void Tap(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.tapped = true;
			Frame();
		}

		public static void Key(KeyCode code)
		{
			Input.key = code;
			Frame();
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds * 60) && !quit; i++) {
				Frame();
			}
		}

		public static void Frame()
		{
			frame++;
			// Every frame advances a fixed 1/60 s here, whereas Unity's deltaTime is the real
			// duration of the last frame.
			Time.unscaledDeltaTime = 1f / 60;
			Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in behaviours.ToArray()) {
				if (Runs(b) && !b.started) {
					b.started = true;
					Call(b, "Start", null);
				}
			}
			if (Time.deltaTime > 0) {
				foreach (Rigidbody body in bodies.ToArray()) {
					if (!body.destroyed && body.gameObject.activeInHierarchy) {
						body.Step(Time.deltaTime);
						Touch(body);
					}
				}
			}
			foreach (MonoBehaviour b in behaviours.ToArray()) {
				if (Runs(b) && b.started) {
					Call(b, "Update", null);
				}
			}
			for (Pending p = NextInvoke(); p != null; p = NextInvoke()) {
				invokes.Remove(p);
				if (!p.owner.destroyed) {
					Call(p.owner, p.methodName, null);
				}
			}
			foreach (Pending r in routines.ToArray()) {
				// Routines end here only when stopped or when their script is destroyed, whereas
				// Unity also stops a coroutine when its object is deactivated.
				if (r.stopped || r.owner.destroyed) {
					routines.Remove(r);
				} else if (r.wait is AsyncOperation op ? op.isDone : r.wait is float t ? Time.time >= t : frame > r.frame) {
					Step(r);
				}
			}
			foreach (KeyValuePair<Object, float> d in destroys.ToArray()) {
				if (d.Value <= Time.time) {
					destroys.Remove(d);
					DestroyNow(d.Key);
				}
			}
			objects.RemoveAll(o => o.destroyed);
			behaviours.RemoveAll(o => o.destroyed);
			colliders.RemoveAll(o => o.destroyed);
			bodies.RemoveAll(o => o.destroyed);
			touching.RemoveWhere(p => p.Item1.destroyed || p.Item2.destroyed);
			Input.tapped = false;
			Input.key = KeyCode.None;
			// A load finishes about 60 frames after LoadLevelAsync, as progress grows by 1/60 each
			// frame, whereas Unity's progress follows the real loading work.
			if (loadingLevel != null) {
				loadingLevel.progress = Math.Min(1f, loadingLevel.progress + Time.unscaledDeltaTime);
				if (loadingLevel.progress >= 1f) {
					AsyncOperation op = loadingLevel;
					LoadLevel(op.level);
					op.isDone = true;
				}
			}
		}

		static bool Runs(MonoBehaviour b)
		{
			return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy;
		}

		static Pending NextInvoke()
		{
			return invokes.Where(p => p.time <= Time.time).OrderBy(p => p.time).FirstOrDefault();
		}

		internal static void StartRoutine(MonoBehaviour owner, string methodName)
		{
			MethodInfo m = Method(owner.GetType(), methodName);
			Pending r = new Pending { owner = owner, methodName = methodName, routine = (IEnumerator)Invoke(m, owner, null) };
			routines.Add(r);
			Step(r);
		}

		// A coroutine runs up to its next yield: null waits a frame, WaitForSeconds scaled seconds,
		// an AsyncOperation until it is done.
		static void Step(Pending r)
		{
			if (!r.routine.MoveNext() || r.stopped) {
				routines.Remove(r);
				return;
			}
			object current = r.routine.Current;
			r.frame = frame;
			r.wait = current is WaitForSeconds w ? Time.time + w.seconds : current is AsyncOperation ? current : null;
		}

		// A rigidbody's colliders tell both sides when they first overlap another collider.
		static void Touch(Rigidbody body)
		{
			foreach (BoxCollider mine in body.GetComponentsInChildren<BoxCollider>()) {
				if (!mine.Live) {
					continue;
				}
				Vector3 center = mine.Center();
				foreach (BoxCollider other in colliders.ToArray()) {
					if (!other.Live || Within(other.transform, body.transform) || touching.Contains((other, mine))) {
						continue;
					}
					float reach = mine.size.magnitude / 2 + other.size.magnitude / 2;
					// Overlap is judged from each box's center and corners only, and only
					// OnCollisionEnter is sent, whereas Unity also sends OnCollisionStay and
					// OnCollisionExit.
					bool now = (center - other.Center()).sqrMagnitude <= reach * reach && mine.Overlaps(other);
					if (!now) {
						touching.Remove((mine, other));
					} else if (touching.Add((mine, other))) {
						mine.gameObject.Receive("OnCollisionEnter", new Collision { collider = other });
						other.gameObject.Receive("OnCollisionEnter", new Collision { collider = mine });
					}
				}
			}
		}

		static bool Within(Transform t, Transform root)
		{
			for (; t != null; t = t.parent) {
				if (t == root) {
					return true;
				}
			}
			return false;
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) {
				return;
			}
			if (o is GameObject go) {
				foreach (Transform child in go.transform.children.ToArray()) {
					DestroyNow(child.gameObject);
				}
				if (go.transform.parentTransform != null) {
					go.transform.parentTransform.children.Remove(go.transform);
				}
				foreach (Component c in go.components) {
					c.destroyed = true;
				}
			} else if (o is Component c) {
				c.gameObject.components.Remove(c);
			}
			o.destroyed = true;
		}

		internal static void Register(Component c)
		{
			if (c is MonoBehaviour b) {
				behaviours.Add(b);
			} else if (c is BoxCollider box) {
				colliders.Add(box);
			} else if (c is Rigidbody body) {
				bodies.Add(body);
			}
		}

		// Awake for each script of an object and its children that is now active for the first time.
		internal static void Wake(GameObject go)
		{
			if (loading || !go.activeInHierarchy) {
				return;
			}
			foreach (Component c in go.components.ToArray()) {
				if (c is MonoBehaviour b && !b.awoken) {
					Awake(b);
				}
			}
			foreach (Transform child in go.transform.children.ToArray()) {
				Wake(child.gameObject);
			}
		}

		internal static void Awake(MonoBehaviour b)
		{
			b.awoken = true;
			Call(b, "Awake", null);
		}

		static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo m)) {
				m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(i => i.Name == name && i.GetParameters().Length <= 1);
				methods[(type, name)] = m;
			}
			return m;
		}

		// Calls a script's method by name, private ones too, with one argument or none.
		internal static bool Call(MonoBehaviour b, string name, object value)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m == null) {
				return false;
			}
			Invoke(m, b, m.GetParameters().Length == 0 ? null : new[] { value });
			return true;
		}

		static object Invoke(MethodInfo m, object target, object[] args)
		{
			try {
				return m.Invoke(target, args);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}
	}
}
