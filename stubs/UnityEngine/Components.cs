// A stand-in for the Unity engine, not Unity itself: the components that the game's scripts use. There is
// no renderer: a renderer only holds its material's colour. Sound is a printed line.
using System;
using System.Linq;

namespace UnityEngine {
	public class Renderer : Component {
		public Material material = new Material();
	}

	public class Material : Object {
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class Light : Behaviour {
		public float spotAngle = 30f;
		public float intensity = 1f;
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5f;
		public float aspect = 16f / 9f;

		public static Camera main {
			get { return Engine.Objects().Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
	}

	public class AudioClip : Object {
	}

	// The stand-in's speaker: each sound is a line on standard output.
	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void PlayOneShot(AudioClip clip) {
			PlayOneShot(clip, 1f);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale) {
			Console.WriteLine("sound: " + clip.name + " from " + gameObject.name + ", volume " + volumeScale.ToString("0.00"));
		}
	}

	// A box of size, scaled with its object and centred on it.
	public class Collider2D : Behaviour {
		public bool isTrigger;
		public Vector2 size = new Vector2(1f, 1f);

		public Bounds bounds {
			get {
				Vector3 s = transform.localScale;
				return new Bounds { center = transform.position, extents = new Vector3(Mathf.Abs(s.x * size.x) / 2, Mathf.Abs(s.y * size.y) / 2, 0f) };
			}
		}
	}

	public class Rigidbody2D : Component {
	}

	public struct Bounds {
		public Vector3 center;
		public Vector3 extents;
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}
}
