// Stand-in for the Unity engine (UnityEngine): values, assets and built-in components. Plain
// data: nothing is drawn or heard, a played sound is printed.
using System;
using System.Linq;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static float Distance(Vector3 a, Vector3 b) { var d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			float distance = Distance(current, target);
			return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
		}
		public override string ToString() { return $"({x:0.0}, {y:0.0}, {z:0.0})"; }
	}

	public struct Quaternion {
		public static Quaternion identity;
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public override string ToString() { return $"RGBA({r:0.000}, {g:0.000}, {b:0.000}, {a:0.000})"; }
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public enum KeyCode { None, Space, Escape, UpArrow, DownArrow, RightArrow, LeftArrow }
	public enum WrapMode { Default, Once, Loop }

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class AnimationClip : Object {
		public float length;
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
		public static Camera main { get { return GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>(); } }
		public Ray ScreenPointToRay(Vector3 position) {
			// Unity projects a screen pixel through the camera; this stub only offsets the
			// camera's position by x and y and casts along its forward.
			return new Ray(transform.position + new Vector3(position.x, position.y, 0), transform.forward);
		}
	}

	public class TextMesh : Component {
		public string text = "";
		public Color color = Color.white;
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public void Play() { Console.WriteLine(gameObject.name + " plays " + clip?.name); }
		public void Stop() { }
	}

	public class Animation : Behaviour {
		public AnimationClip[] clips = new AnimationClip[0];
		public WrapMode wrapMode;
		string playing;
		/// <summary>
		/// A clip here plays until Stop or another Play, whatever its length; Unity ends a
		/// non-looping clip, and IsPlaying then turns false.
		/// </summary>
		public void Play(string animation) { playing = animation; }
		public void Stop() { playing = null; }
		public bool IsPlaying(string name) { return playing == name; }
		public AnimationClip this[string name] { get { return clips.First(c => c.name == name); } }
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		internal Vector3 min { get { return transform.position - transform.localScale * 0.5f; } }
		internal Vector3 max { get { return transform.position + transform.localScale * 0.5f; } }
		internal bool Overlaps(Collider o) {
			return min.x < o.max.x && o.min.x < max.x && min.y < o.max.y && o.min.y < max.y && min.z < o.max.z && o.min.z < max.z;
		}
	}

	public class BoxCollider : Collider { }
}
