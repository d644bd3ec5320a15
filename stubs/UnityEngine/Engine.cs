// A stand-in for the Unity engine, not Unity itself: the host's part that Unity's player does and the
// scripts never call. Scenes are made by builders that the start registers; the frame loop sends Awake,
// Start, Update, the pointer and trigger messages by name, runs due Invokes and loads levels.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Engine {
		public const float step = 0.02f; // one frame, in seconds before timeScale
		public static bool quit;
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<Call> invokes = new List<Call>();
		internal static string pendingLevel;
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();
		static GameObject hovered, lastHovered;
		static bool clicked;

		internal class Call {
			public MonoBehaviour target;
			public string method;
			public float due;
		}

		public static void Register(string level, Action build) {
			builders[level] = build;
		}

		// A new run of the program: time, keys and PlayerPrefs start afresh, then the level is made.
		public static void Boot(string level) {
			Time.time = 0f;
			Time.timeScale = 1f;
			quit = false;
			Input.held.Clear();
			Input.pressed.Clear();
			PlayerPrefs.values.Clear();
			Load(level);
		}

		// Keeps an object and its children out of the scene, as a prefab.
		public static GameObject Prefab(GameObject prefab) {
			scene.Remove(prefab);
			foreach (Transform child in prefab.transform.children) Prefab(child.gameObject);
			return prefab;
		}

		// The scene's active objects.
		public static IEnumerable<GameObject> Objects() {
			return scene.Where(g => g.activeInHierarchy).ToList();
		}

		public static void Hold(KeyCode key) {
			if (Input.held.Add(key)) Input.pressed.Add(key);
		}

		public static void Release(KeyCode key) {
			Input.held.Remove(key);
		}

		// The pointer rests on this object, or on none.
		public static void Hover(GameObject target) {
			hovered = target;
		}

		// The pointer moves onto the object and clicks it in the next frame.
		public static void Click(GameObject target) {
			hovered = target;
			clicked = true;
		}

		public static void Wait(float seconds) {
			for (float t = step / 2; t < seconds && !quit; t += step) Frame();
		}

		public static void Frame() {
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.down.Clear();
			Input.down.UnionWith(Input.pressed);
			Input.pressed.Clear();
			foreach (MonoBehaviour b in Behaviours()) {
				if (!b.awoken) {
					b.awoken = true;
					Send(b, "Awake");
				}
			}
			foreach (MonoBehaviour b in Behaviours()) {
				if (b.enabled && !b.started) {
					b.started = true;
					Send(b, "Start");
				}
			}
			Triggers();
			if (lastHovered && lastHovered != hovered) SendAll(lastHovered, "OnMouseExit");
			if (hovered) SendAll(hovered, "OnMouseOver");
			if (hovered && clicked) SendAll(hovered, "OnMouseDown");
			lastHovered = hovered;
			clicked = false;
			foreach (MonoBehaviour b in Behaviours()) {
				if (Runs(b) && b.started) Send(b, "Update");
			}
			foreach (Call c in invokes.Where(c => c.due <= Time.time).ToList()) {
				invokes.Remove(c);
				if (c.target) Send(c.target, c.method);
			}
			Sweep();
			if (pendingLevel != null) Load(pendingLevel);
		}

		static List<MonoBehaviour> Behaviours() {
			return Objects().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool Runs(Behaviour b) {
			return b.enabled && b && b.gameObject.activeInHierarchy;
		}

		static void Send(MonoBehaviour b, string method, params object[] args) {
			var m = b.GetType().GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			if (m != null && m.GetParameters().Length == args.Length) m.Invoke(b, args);
		}

		static void SendAll(GameObject g, string method, params object[] args) {
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) {
				if (Runs(b)) Send(b, method, args);
			}
		}

		// OnTriggerEnter2D, once, when two boxes begin to overlap, one a trigger, one with a Rigidbody2D.
		static void Triggers() {
			var colliders = Objects().Select(g => g.collider2D).Where(c => c != null && c.enabled).ToList();
			var now = new HashSet<Tuple<Collider2D, Collider2D>>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					if (!(a.isTrigger || b.isTrigger) || (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null)) continue;
					Bounds p = a.bounds, q = b.bounds;
					if (Math.Abs(p.center.x - q.center.x) > p.extents.x + q.extents.x || Math.Abs(p.center.y - q.center.y) > p.extents.y + q.extents.y) continue;
					var pair = Tuple.Create(a, b);
					now.Add(pair);
					if (touching.Contains(pair)) continue;
					SendAll(a.gameObject, "OnTriggerEnter2D", b);
					SendAll(b.gameObject, "OnTriggerEnter2D", a);
				}
			}
			touching = now;
		}

		static void Sweep() {
			foreach (Object o in doomed.ToList()) {
				Component c = o as Component;
				if (c != null) {
					c.gameObject.components.Remove(c);
					c.destroyed = true;
				} else {
					Remove((GameObject)o);
				}
			}
			doomed.Clear();
			invokes.RemoveAll(c => c.target.destroyed);
		}

		static void Remove(GameObject g) {
			foreach (Transform child in g.transform.children.ToList()) Remove(child.gameObject);
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			foreach (Component c in g.components) c.destroyed = true;
			g.destroyed = true;
			scene.Remove(g);
		}

		static void Load(string level) {
			foreach (GameObject g in scene.ToList()) Remove(g);
			invokes.Clear();
			doomed.Clear();
			touching.Clear();
			hovered = lastHovered = null;
			pendingLevel = null;
			Application.loadedLevelName = level;
			builders[level]();
		}
	}
}
