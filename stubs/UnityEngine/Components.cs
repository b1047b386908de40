// Stand-in for the Unity engine's built-in components (Rigidbody, colliders, AudioSource,
// GUITexture, GUIText, Renderer) and the small types beside them; there is no sound or drawing here.
namespace UnityEngine {
	public enum RigidbodyConstraints { None = 0, FreezePosition = 14, FreezeRotation = 112 }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class BoxCollider : Collider {
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public void Play () { }
		public void PlayOneShot (AudioClip clip) { }
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
		public Color color = new Color (1, 1, 1, 1);

		// Screen pixels, y counting up from the bottom as Input.mousePosition does.
		public Rect GetScreenRect () {
			return new Rect (transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour {
		public string text = "";
		public int fontSize;
		public Color color = new Color (1, 1, 1, 1);
	}

	public class GUIStyle {
		public int fontSize;
	}

	public class Material : Object {
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component {
		public Material[] materials = { new Material () };
		public Material material { get { return materials[0]; } }
	}
}
