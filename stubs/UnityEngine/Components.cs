// Stand-in for the Unity engine (namespace UnityEngine): the built-in components that the scripts
// use. No physics simulation, rendering or sound runs here: forces change a rigidbody's velocity,
// the host delivers the physics messages, and an audio source keeps the clips it was asked to play.
using System.Collections.Generic;

namespace UnityEngine {

	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;
		public float mass = 1f;

		public void AddForce(Vector3 force, ForceMode mode) {
			velocity += mode == ForceMode.Impulse ? force / mass : force * Time.fixedDeltaTime / mass;
		}

		public void AddForce(float x, float y, float z, ForceMode mode) { AddForce(new Vector3(x, y, z), mode); }
	}

	public enum RigidbodyConstraints { None = 0, FreezeRotation = 112 }

	public enum ForceMode { Force, Impulse }

	public class Collider : Component {
		// No physics scene here: a ray hits nothing.
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			return false;
		}
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class ConstantForce : Behaviour {}

	public class Camera : Behaviour {
		public static Camera main {
			get {
				foreach (GameObject go in GameObject.scene) {
					Camera camera = go.GetComponent<Camera>();
					if (go.tag == "MainCamera" && go.activeInHierarchy && camera != null && camera.enabled) return camera;
				}
				return null;
			}
		}

		// Nothing is rendered: the ray leaves the camera along its view.
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, transform.forward); }
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class Material {
		public Color color = Color.white;
	}

	public class AudioSource : Behaviour {
		public bool mute;
		public readonly List<AudioClip> playedClips = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip) { playedClips.Add(clip); }
	}

	public class AudioClip : Object {}
}
