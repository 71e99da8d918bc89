// Stand-in for the Unity engine (UnityEngine): the frame loop, input, time, scenes, saved
// preferences and raycasts. Plain: no rendering, no physics beyond boxes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// Runs frames as Unity's player loop would, 60 a game second.
	internal static class Engine {
		internal static List<(Object obj, float at)> destroys = new List<(Object, float)>();
		static List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		/// Summed frame times fall a hair short of whole seconds; waits allow for it.
		const float slack = 0.0001f;

		/// Calls a method of that name if the behaviour has one; an exception is logged and play goes on.
		internal static bool Call(MonoBehaviour b, string method, params object[] args) {
			var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args.Select(a => a.GetType()).ToArray(), null);
			if (m == null)
				return false;
			try {
				m.Invoke(b, args);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException);
			}
			return true;
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext())
				routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		internal static void Frame() {
			foreach (var b in GameObject.all.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
				if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy) {
					if (!b.started) {
						b.started = true;
						Call(b, "Start");
					}
					Call(b, "Update");
				}
			Time.time += Time.deltaTime;
			foreach (var r in routines.ToList())
				if (r.owner.destroyed || Time.time + slack >= r.at) {
					routines.Remove(r);
					if (!r.owner.destroyed)
						Resume(r.owner, r.routine);
				}

			var colliders = GameObject.all.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Collider>()).Where(c => c != null && c.enabled).ToList();
			var now = new HashSet<(Collider, Collider)>();
			// Only a collider with a Rigidbody gets OnTriggerEnter here, and no OnTriggerStay or
			// OnTriggerExit is ever sent; Unity sends the enter message to both objects.
			foreach (var a in colliders.Where(c => c.GetComponent<Rigidbody>() != null).ToList())
				foreach (var b in colliders)
					if (a != b && (a.isTrigger || b.isTrigger) && a.Overlaps(b)) {
						now.Add((a, b));
						if (!touching.Contains((a, b)))
							foreach (var m in a.gameObject.components.OfType<MonoBehaviour>().ToList())
								Call(m, "OnTriggerEnter", b);
					}
			touching = now;

			foreach (var d in destroys.Where(d => d.at <= Time.time + slack).ToList()) {
				destroys.Remove(d);
				if (d.obj is GameObject g)
					g.Remove();
				else if (d.obj is Component c) {
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			}
			Load();
		}

		/// Replaces the scene with the level asked for by Application.LoadLevel; statics stay.
		internal static void Load() {
			var name = Application.next;
			if (name == null)
				return;
			Application.next = null;
			if (!Application.scenes.ContainsKey(name)) {
				Console.Error.WriteLine("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (var g in GameObject.all.ToList())
				g.Remove();
			routines.Clear();
			destroys.Clear();
			touching.Clear();
			Application.loadedLevelName = name;
			Application.scenes[name]();
		}
	}

	public static class Time {
		public static float timeScale = 1;
		/// <summary>
		/// Unity's deltaTime follows the real length of each frame; here each frame is a fixed 1/60
		/// second times timeScale.
		/// </summary>
		public static float deltaTime { get { return timeScale / 60f; } }
		/// Scaled game seconds since the start.
		public static float time;
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public static class Input {
		public static Vector3 mousePosition;
		internal static bool mouseDown, mouseUp;
		internal static KeyCode key;
		/// <summary>
		/// The button number is ignored, so any button reads as the tapped one, unlike Unity, which
		/// tracks each button.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return mouseDown; }
		public static bool GetMouseButtonUp(int button) { return mouseUp; }
		public static bool GetKeyDown(KeyCode code) { return key == code; }
	}

	public static class Application {
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string next;
		public static string loadedLevelName;
		public static void LoadLevel(string name) { next = name; }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	/// Kept in playerprefs.txt in the working folder, one "key=value" a line.
	public static class PlayerPrefs {
		const string file = "playerprefs.txt";
		static Dictionary<string, int> Read() {
			return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
		}
		public static int GetInt(string key) { return Read().TryGetValue(key, out var v) ? v : 0; }
		public static void SetInt(string key, int value) {
			var prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
		public static void DeleteAll() { File.Delete(file); }
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Physics {
		/// The nearest enabled, active, non-trigger box that the ray enters.
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (var g in GameObject.all) {
				var c = g.GetComponent<BoxCollider>();
				// Triggers are skipped here, unlike Unity, whose Physics.Raycast hits trigger
				// colliders by default.
				if (c == null || !c.enabled || c.isTrigger || !g.activeInHierarchy)
					continue;
				float[] o = Axes(ray.origin), d = Axes(ray.direction), lo = Axes(c.min), hi = Axes(c.max);
				float near = 0, far = float.MaxValue;
				for (int k = 0; k < 3; k++) {
					if (Math.Abs(d[k]) < 1e-6f) {
						if (o[k] < lo[k] || o[k] > hi[k])
							far = -1;
						continue;
					}
					float t1 = (lo[k] - o[k]) / d[k], t2 = (hi[k] - o[k]) / d[k];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < best) {
					best = near;
					hit.collider = c;
				}
			}
			return hit.collider != null;
		}
		static float[] Axes(Vector3 v) { return new[] { v.x, v.y, v.z }; }
	}
}
