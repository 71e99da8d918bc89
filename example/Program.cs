// The host's part of the game, in place of the Unity player: registers the scenes, runs frames and
// reads typed commands, one a line, until the input ends.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	public static void Main () {
		Start ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Run (line);
		}
	}

	/// Registers the scenes and loads the first one, ManuScene.
	public static void Start () {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Application.scenes ["ManuScene"] = Scenes.ManuScene;
		Application.scenes ["LevelsScene"] = Scenes.LevelsScene;
		Application.scenes ["Demo 2"] = Scenes.Demo2;
		Application.LoadLevel ("ManuScene");
		Engine.Load ();
	}

	/// Runs one command: tap NAME, key NAME, wait N, send OBJECT METHOD, move OBJECT X Y Z, show [NAME].
	public static void Run (string line) {
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words.Length == 0 ? "" : words [0]) {
			case "tap":
				var button = GameObject.all.FirstOrDefault (g => g.name == words [1] && g.activeInHierarchy && g.GetComponent<Collider> () != null);
				if (button == null) {
					throw new ArgumentException ("no active collider " + words [1]);
				}
				var cam = GameObject.FindWithTag ("uicam") ?? GameObject.FindWithTag ("MainCamera");
				Input.mousePosition = button.transform.position - cam.transform.position;
				Input.mouseDown = true;
				Frame ();
				Input.mouseUp = true;
				Frame ();
				break;
			case "key":
				Input.key = Enum.Parse<KeyCode> (words [1]);
				Frame ();
				break;
			case "wait":
				for (int n = int.Parse (words [1]); n > 0; n--) {
					Frame ();
				}
				break;
			case "send":
				Named (words [1]).SendMessage (words [2]);
				break;
			case "move":
				Named (words [1]).transform.position = new Vector3 (float.Parse (words [2]), float.Parse (words [3]), float.Parse (words [4]));
				break;
			case "show":
				Show (words.Length > 1 ? Named (words [1]).transform : null);
				break;
			default:
				throw new ArgumentException ("unknown command");
			}
		} catch (Exception e) {
			Console.WriteLine ("error: " + line + ": " + e.Message);
		}
	}

	static void Frame () {
		Engine.Frame ();
		Input.mouseDown = Input.mouseUp = false;
		Input.key = KeyCode.None;
	}

	static GameObject Named (string name) {
		return GameObject.Find (name) ?? throw new ArgumentException ("no active object " + name);
	}

	/// The level, time scale and volume, then each active object (or those under root).
	static void Show (Transform root) {
		Console.WriteLine ($"level {Application.loadedLevelName}, timeScale {Time.timeScale}, volume {AudioListener.volume}");
		foreach (var g in GameObject.all.Where (g => g.activeInHierarchy && (root == null || Under (g.transform, root)))) {
			var line = $"{g.name} {g.transform.position} yaw {g.transform.eulerAngles.y:0.#}";
			var text = g.GetComponent<TextMesh> ();
			var sprite = g.GetComponent<SpriteRenderer> ();
			var camera = g.GetComponent<Camera> ();
			if (text != null) {
				line += $" text \"{text.text}\" colour {text.color}";
			}
			if (sprite != null) {
				line += $" sprite {sprite.sprite?.name} colour {sprite.color}";
			}
			if (camera != null) {
				line += $" fov {camera.fieldOfView}";
			}
			Console.WriteLine (line);
		}
	}

	static bool Under (Transform t, Transform root) {
		return t == root || t.parent != null && Under (t.parent, root);
	}
}
