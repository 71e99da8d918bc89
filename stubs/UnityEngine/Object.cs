// Stand-in for the Unity engine (UnityEngine): its object model, plain, with no rendering.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b) {
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object b && this == b; }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// Destroys at the end of the frame, or after t scaled seconds.
		public static void Destroy(Object obj, float t = 0) {
			Engine.destroys.Add((obj, Time.time + t));
		}

		/// Deep-copies a hierarchy; references inside the copy point at the copy.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<Object, Object>();
			var copy = ((GameObject)original).Copy(map, null);
			foreach (var c in map.Values.OfType<MonoBehaviour>())
				for (var t = c.GetType(); t.Namespace != "UnityEngine"; t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out var n))
							f.SetValue(c, n);
			copy.name = original.name + "(Clone)";
			// The rotation argument is ignored here; Unity gives the copy that rotation.
			copy.transform.position = position;
			return copy;
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// No OnEnable or OnDisable is called here, unlike Unity.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new() {
			// Unity runs Awake and OnEnable as a component is added; here nothing runs until Start
			// and Update on the next Frame.
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public static GameObject Find(string name) { return all.FirstOrDefault(g => g.activeInHierarchy && g.name == name); }
		public static GameObject FindWithTag(string tag) { return all.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag); }

		public void SendMessage(string methodName) {
			if (components.OfType<MonoBehaviour>().ToList().Count(b => Engine.Call(b, methodName)) == 0)
				Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
		}

		internal GameObject Copy(Dictionary<Object, Object> map, Transform parent) {
			var g = new GameObject(name) { active = active, tag = tag };
			g.components.Clear();
			foreach (var c in components) {
				var n = c.Clone();
				n.gameObject = g;
				if (n is Transform t) {
					g.transform = t;
					t.children = new List<Transform>();
					t.parent = parent;
				}
				map[c] = n;
				g.components.Add(n);
			}
			map[this] = g;
			foreach (var child in transform.children.ToList())
				child.gameObject.Copy(map, g.transform);
			return g;
		}

		internal void Remove() {
			destroyed = true;
			all.Remove(this);
			foreach (var child in transform.children)
				child.gameObject.Remove();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		internal Component Clone() {
			var c = (Component)MemberwiseClone();
			if (c is MonoBehaviour b)
				b.started = false;
			return c;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine(string methodName, object value) {
			var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) {
				Console.Error.WriteLine("Coroutine '" + methodName + "' couldn't be started!");
				return;
			}
			Engine.Resume(this, (System.Collections.IEnumerator)m.Invoke(this, new[] { value }));
		}

		public static void print(object message) { Console.Error.WriteLine(message); }
	}

	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition, localEulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				parentTransform?.children.Add(this);
			}
		}
		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }

		public Vector3 position {
			// Only parent positions add up here: a parent's rotation and scale do not move the
			// child, unlike in Unity.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
		public Vector3 eulerAngles {
			get {
				var e = parent == null ? localEulerAngles : parent.eulerAngles + localEulerAngles;
				return new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z));
			}
			set { localEulerAngles = parent == null ? value : value - parent.eulerAngles; }
		}
		static float Wrap(float a) { return (a % 360 + 360) % 360; }

		public Vector3 forward {
			get {
				double x = eulerAngles.x * Math.PI / 180, y = eulerAngles.y * Math.PI / 180;
				return new Vector3((float)(Math.Sin(y) * Math.Cos(x)), (float)-Math.Sin(x), (float)(Math.Cos(y) * Math.Cos(x)));
			}
		}

		public void LookAt(Transform target) {
			var d = target.position - position;
			double flat = Math.Sqrt(d.x * d.x + d.z * d.z);
			eulerAngles = new Vector3((float)(-Math.Atan2(d.y, flat) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}

		/// Moves along the local axes: z forward, x to the right, y up.
		public void Translate(float x, float y, float z) {
			double yaw = eulerAngles.y * Math.PI / 180;
			position = position + forward * z + new Vector3((float)Math.Cos(yaw) * x, y, (float)-Math.Sin(yaw) * x);
		}
	}
}
