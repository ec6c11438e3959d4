// Stand-in for the Unity engine: objects, game objects, components and transforms.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;

		public string name { get; set; }

		// As in Unity, a destroyed object equals null and tests false.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object) a == null || a.destroyed;
			bool bNull = (object) b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool(Object o) {
			return o != null;
		}

		public override bool Equals(object other) {
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		public static Object Instantiate(Object original) {
			// Only a GameObject can be cloned here; any other Object throws InvalidCastException
			// at the cast, whereas Unity also clones a component along with its game object.
			return Engine.Clone((GameObject) original);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = Engine.Clone((GameObject) original);
			copy.transform.position = position;
			copy.transform.localRotation = rotation;
			return copy;
		}

		// Takes effect at the end of the frame, with the object's components and children.
		public static void Destroy(Object obj) {
			// Passing a component throws InvalidCastException here, while Unity's Destroy removes
			// just that component.
			Engine.doomed.Add((GameObject) obj);
		}

		public static Object[] FindObjectsOfType(System.Type type) {
			List<Object> found = new List<Object>();
			// Only components are searched, so asking for GameObject gives an empty array, unlike
			// Unity, which returns the scene's game objects.
			foreach (GameObject o in Engine.objects) {
				foreach (Component c in o.components) {
					if (type.IsInstanceOfType(c)) {
						found.Add(c);
					}
				}
			}
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name) : this(name, true) {
		}

		// A prefab template lives outside the scene.
		internal GameObject(string name, bool inScene) {
			this.name = name;
			Transform t = new Transform();
			t.gameObject = this;
			components.Add(t);
			if (inScene) {
				Engine.objects.Add(this);
			}
		}

		public Transform transform {
			get { return (Transform) components[0]; }
		}

		public Rigidbody2D rigidbody2D {
			get { return GetComponent<Rigidbody2D>(); }
		}

		public Collider2D collider2D {
			get { return GetComponent<Collider2D>(); }
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public static GameObject Find(string name) {
			// Only whole names match here; Unity also accepts a path of names split by slashes.
			return Engine.objects.Find(o => o.name == name);
		}

		public T AddComponent<T>() where T : Component {
			return (T) AddComponent(typeof(T));
		}

		public Component AddComponent(string className) {
			return AddComponent(Engine.FindType(className));
		}

		// Public fields get what Unity's serializer gives them.
		public Component AddComponent(System.Type type) {
			Component c = (Component) System.Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance)) {
				if (f.GetValue(c) != null) {
					continue;
				}
				if (f.FieldType == typeof(GUIStyle)) {
					f.SetValue(c, new GUIStyle());
				} else if (f.FieldType.IsArray) {
					f.SetValue(c, System.Array.CreateInstance(f.FieldType.GetElementType(), 0));
				} else if (f.FieldType == typeof(string)) {
					f.SetValue(c, "");
				}
			}
			return c;
		}

		public T GetComponent<T>() where T : Component {
			return (T) components.Find(c => c is T);
		}

		public Component GetComponent(string type) {
			return components.Find(c => c.GetType().Name == type);
		}

		// Reaches private methods too.
		public void SendMessage(string methodName) {
			Engine.Send(this, methodName);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public Camera camera {
			get { return GetComponent<Camera>(); }
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine(IEnumerator routine) {
			Engine.StartCoroutine(this, routine);
		}
	}

	// A child follows its parent: its position, rotation and scale are kept relative to it.
	public sealed class Transform : Component, IEnumerable {
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		private Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position {
			get {
				if (parentTransform == null) {
					return localPosition;
				}
				return parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition);
			}
			set {
				if (parentTransform == null) {
					localPosition = value;
					return;
				}
				Vector3 scale = parentTransform.lossyScale;
				Vector3 local = parentTransform.rotation.Inverse() * (value - parentTransform.position);
				localPosition = new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
			}
		}

		internal Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
		}

		public Vector3 lossyScale {
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		// Keeps the world position, as Unity does.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
				position = world;
			}
		}

		public void Rotate(Vector3 eulerAngles) {
			localRotation = localRotation * Quaternion.Euler(eulerAngles);
		}

		public IEnumerator GetEnumerator() {
			return children.ToArray().GetEnumerator();
		}
	}
}
