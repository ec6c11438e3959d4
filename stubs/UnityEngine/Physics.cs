// Stand-in for the Unity engine: plain 2D physics (gravity, forces, a ball landing on boxes) and colliders.
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class Rigidbody2D : Component {
		public static readonly Vector2 gravity = new Vector2(0, -9.81f);

		public float mass = 1;
		public float gravityScale = 1;
		public Vector2 velocity;
		// Degrees per second.
		public float angularVelocity;

		private Vector2 force;
		private float torque;
		private GameObject ground;

		public void AddForce(Vector2 force) {
			this.force = this.force + force;
		}

		public void AddTorque(float torque) {
			this.torque += torque;
		}

		private float Radius() {
			CircleCollider2D circle = GetComponent<CircleCollider2D>();
			return circle == null ? 0.5f : circle.radius;
		}

		// One physics step: v += (g·scale + F/m)·dt, ω += τ/I·dt with I = ½·m·r², then a ball that
		// comes down onto the top of a box rests there and rolls.
		internal static void Step(float dt) {
			Dictionary<GameObject, Vector3> before = new Dictionary<GameObject, Vector3>();
			Object[] bodies = Object.FindObjectsOfType(typeof(Rigidbody2D));
			foreach (Rigidbody2D body in bodies) {
				Transform t = body.transform;
				float r = body.Radius();
				before[body.gameObject] = t.position;
				body.velocity = body.velocity + (gravity * body.gravityScale + body.force * (1 / body.mass)) * dt;
				body.angularVelocity += body.torque / (0.5f * body.mass * r * r) * dt;
				t.position = t.position + (Vector3) (body.velocity * dt);
				t.localRotation = t.localRotation * Quaternion.Euler(new Vector3(0, 0, body.angularVelocity * dt));
				body.force = new Vector2(0, 0);
				body.torque = 0;
			}
			// Only bodies with an enabled circle collider come to rest, and only on the top of a
			// box; every other contact passes through, unlike Unity, which resolves contacts
			// between all 2D colliders.
			foreach (Rigidbody2D body in bodies) {
				CircleCollider2D circle = body.GetComponent<CircleCollider2D>();
				if (circle != null && circle.enabled) {
					body.Land(circle.radius, before);
				}
			}
		}

		private void Land(float r, Dictionary<GameObject, Vector3> before) {
			Vector3 p = transform.position;
			float lastBottom = before[gameObject].y - r;
			BoxCollider2D hit = null;
			float top = float.MinValue;
			foreach (BoxCollider2D box in Object.FindObjectsOfType(typeof(BoxCollider2D))) {
				Vector3 b = box.transform.position;
				Vector3 scale = box.transform.lossyScale;
				float boxTop = b.y + box.size.y * scale.y / 2;
				Vector3 last;
				float lastTop = before.TryGetValue(box.gameObject, out last) ? boxTop + last.y - b.y : boxTop;
				if (box.enabled && box.gameObject != gameObject && Mathf.Abs(p.x - b.x) <= box.size.x * scale.x / 2
					&& p.y - r <= boxTop && lastBottom >= lastTop - 0.001f && boxTop > top) {
					hit = box;
					top = boxTop;
				}
			}
			if (hit == null) {
				ground = null;
				return;
			}
			transform.position = new Vector3(p.x, top + r, p.z);
			// Rolling without slipping: v.x = -ω·r.
			velocity = new Vector2(-angularVelocity * Mathf.Deg2Rad * r, 0);
			if (ground != hit.gameObject) {
				ground = hit.gameObject;
				Engine.Send(gameObject, "OnCollisionEnter2D", new Collision2D(hit.gameObject));
				Engine.Send(hit.gameObject, "OnCollisionEnter2D", new Collision2D(gameObject));
			}
		}
	}

	public sealed class Collision2D {
		internal Collision2D(GameObject other) {
			gameObject = other;
		}

		public GameObject gameObject { get; private set; }
	}

	public class Collider2D : Component {
		public bool enabled = true;
		/// <summary>
		/// The stub never reads sharedMaterial, so friction and bounciness have no effect, whereas
		/// Unity's physics applies them.
		/// </summary>
		public PhysicsMaterial2D sharedMaterial;
	}

	public sealed class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
	}

	public sealed class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
	}

	public sealed class PhysicsMaterial2D : Object {
	}

	// Only TouchScript's camera layer looks at 3D colliders.
	public sealed class BoxCollider : Component {
		public bool enabled = true;
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}
}
