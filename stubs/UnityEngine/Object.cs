// A stand-in for the Unity engine, not Unity itself: the objects and components that the game's scripts
// use, with only the members they call. The host's part (scenes, the frame loop) is in Engine.cs.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) {
			return (object)o != null && !o.destroyed;
		}

		// Takes effect at the frame's end, as in Unity.
		public static void Destroy(Object obj) {
			Engine.doomed.Add(obj);
		}

		// Clones the object with its components' fields and its children; references inside the
		// clone point at the clone's own parts, and each renderer gets its own material.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Component part = original as Component;
			GameObject source = part != null ? part.gameObject : (GameObject)original;
			var map = new Dictionary<object, object>();
			GameObject copy = source.Clone(map);
			copy.name += "(Clone)";
			foreach (Component c in map.Values.OfType<Component>()) {
				for (System.Type t = c.GetType(); t != typeof(Object); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = f.GetValue(c);
						if (value is Object && map.ContainsKey(value)) f.SetValue(c, map[value]);
					}
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return part != null ? (Object)map[part] : copy;
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find(string name) {
			return Engine.Objects().FirstOrDefault(g => g.name == name);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value) {
			active = value;
		}

		internal GameObject Clone(Dictionary<object, object> map) {
			var copy = new GameObject(name);
			copy.components.Clear();
			map[this] = copy;
			foreach (Component c in components) {
				Component k = c.Copy();
				map[c] = k;
				copy.components.Add(k);
				Renderer r = k as Renderer;
				if (r != null) r.material = new Material { color = r.material.color };
			}
			copy.transform.children = transform.children.Select(t => copy.Adopt(t.gameObject.Clone(map))).ToList();
			return copy;
		}

		Transform Adopt(GameObject child) {
			child.transform.parentT = transform;
			return child.transform;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public Light light { get { return GetComponent<Light>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal Component Copy() {
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		// Calls the named method after that many seconds of scaled time.
		public void Invoke(string methodName, float time) {
			Engine.invokes.Add(new Engine.Call { target = this, method = methodName, due = Time.time + time });
		}
	}

	public class Transform : Component {
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();
		internal Vector3 local;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Quaternion rotation = Quaternion.identity;

		// World position; a child keeps its offset from its parent.
		public Vector3 position {
			get { return parentT == null ? local : parentT.position + local; }
			set { local = parentT == null ? value : value - parentT.position; }
		}

		// Setting it keeps the world position, as Unity does.
		public Transform parent {
			get { return parentT; }
			set {
				Vector3 p = position;
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
				position = p;
			}
		}

		public void Rotate(Vector3 eulerAngles) {
			rotation = rotation * Quaternion.Euler(eulerAngles);
		}

		public Transform FindChild(string name) {
			return children.FirstOrDefault(t => t.gameObject.name == name);
		}
	}
}
