// Stand-in for Unity's cameras and physics: a camera looks straight along +z, 100 pixels to a world unit;
// a collider is an axis-aligned box around its object's position.
using System;
using System.Linq;

namespace UnityEngine {

	public class Camera : Behaviour {
		public Rect pixelRect = new Rect(0, 0, Screen.width, Screen.height);
		public float pixelWidth { get { return pixelRect.width; } }
		public float pixelHeight { get { return pixelRect.height; } }

		public static Camera main {
			get { return Engine.All<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); }
		}

		public Ray ScreenPointToRay(Vector3 position) {
			position.z = 0;
			return new Ray(ScreenToWorldPoint(position), new Vector3(0, 0, 1));
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			return transform.position + new Vector3((position.x - Screen.width / 2f) / 100, (position.y - Screen.height / 2f) / 100, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 d = position - transform.position;
			return new Vector3(d.x * 100 + Screen.width / 2f, d.y * 100 + Screen.height / 2f, d.z);
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		public Transform transform { get { return collider.transform; } }
	}

	public class Collider : Component {
		public Vector3 size = Vector3.one;
		public bool enabled = true;

		internal bool Overlaps(Vector3 at, Collider other) {
			Vector3 d = at - other.transform.position;
			for (int i = 0; i < 3; i++)
				if (Math.Abs(d[i]) >= (size[i] + other.size[i]) / 2)
					return false;
			return true;
		}
	}

	public class CharacterController : Collider {
		// A disabled controller stays; else it moves unless the move would overlap another enabled collider, and tells
		// the mover's scripts of each one it touches.
		public void Move(Vector3 motion) {
			if (!enabled)
				return;
			Vector3 to = transform.position + motion;
			bool blocked = false;
			foreach (Collider other in Engine.All<Collider>().Where(c => c.enabled && c != this && Overlaps(to, c)).ToArray()) {
				blocked = true;
				Engine.SendAll(gameObject, "OnControllerColliderHit", new ControllerColliderHit { collider = other });
			}
			if (!blocked)
				transform.position = to;
		}
	}

	public class ControllerColliderHit {
		public Collider collider;
	}

	public class Collision {
		public Collider collider;
	}

	public static class Physics {
		// The nearest box along the ray; a box that holds the ray's start is not hit.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity) {
			hitInfo = new RaycastHit();
			foreach (Collider c in Engine.All<Collider>().Where(c => c.enabled)) {
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				for (int i = 0; i < 3; i++) {
					float o = ray.origin[i] - c.transform.position[i], d = ray.direction[i], half = c.size[i] / 2;
					if (d == 0) {
						if (Math.Abs(o) > half)
							far = float.NegativeInfinity;
					} else {
						float a = (-half - o) / d, b = (half - o) / d;
						near = Math.Max(near, Math.Min(a, b));
						far = Math.Min(far, Math.Max(a, b));
					}
				}
				if (near >= 0 && near <= far && near <= maxDistance) {
					maxDistance = near;
					hitInfo = new RaycastHit { collider = c, point = ray.origin + ray.direction * near };
				}
			}
			return hitInfo.collider != null;
		}
	}
}
