// The game's three scenes, built in code in place of Unity's scene files: only the objects, names,
// tags and fields that the scripts use. Buttons are boxes in front of the scene's UI camera, far
// from the world; art and sound are blank placeholders.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each public method builds one scene and is registered by Program.Start. Engine.Load calls it
/// after removing every object of the old scene. Each object made here joins GameObject.all through
/// the GameObject constructor.
/// </summary>
public static class Scenes {
	public static void ManuScene () {
		// The camera and the button root both sit at x 1000. A tap on Play therefore sets
		// Input.mousePosition to (2, 0, 5), and the stub's ScreenPointToRay starts the ray at
		// (1002, 0, 0) and casts it along +z into Play's box, which spans z 4.5 to 5.5.
		var cam = UiCamera ("uicam");
		var buttons = Make ("buttons", null, 1000, 0, 0);
		// Buttons stand 2 units apart and are 1 unit wide, so a ray through one button's centre
		// misses its neighbours by 1.5 units.
		Button ("Play", buttons, 2, 0);
		Button ("More", buttons, 4, 0);
		Button ("Rate", buttons, 6, 0);
		var menu = Make ("menu", null);
		menu.AddComponent<ManuSceneScript> ().uicam = cam;
		menu.AddComponent<AudioSource> ().clip = new AudioClip { name = "click" };
	}

	public static void LevelsScene () {
		// This camera is tagged MainCamera rather than uicam; Program's tap falls back to that tag
		// when no uicam exists.
		UiCamera ("MainCamera");
		var picker = Make ("levels", null);
		var bg = Make ("bg", picker, 1000, 0, 0);
		Make ("loading", picker).SetActive (false);
		// One array is both LevelsScript's levels field and the local filled below.
		var levels = picker.AddComponent<LevelsScript> ().levels = new GameObject [10];
		for (int n = 0; n < levels.Length; n++) {
			// Level n is named by its number and sits at local x 2n + 2, so level 0 is at 2 and
			// level 9 is at 20.
			levels [n] = Button (n.ToString (), bg, 2 * n + 2, 0);
			levels [n].tag = "levels";
			levels [n].GetComponent<SpriteRenderer> ().color = Color.gray;
			// Each level starts grey with its collider off, and Physics.Raycast skips disabled
			// colliders, so a tap cannot hit a level until its collider is enabled.
			levels [n].GetComponent<BoxCollider> ().enabled = false;
		}
		// back sits a row up, at y 2, clear of the level row.
		Button ("back", bg, 0, 2);
	}

	public static void Demo2 () {
		var uicam = UiCamera ("uicam");

		// The player looks along +z from the origin; soldiers come at him from 40 units away.
		var player = Make ("Player", null);
		player.tag = "Player";
		var fpsmain = Make ("FPSmain", player);
		// GunHanddle's Shoot casts its ray from FPSCamera, 1.5 above the player, along the
		// camera's forward.
		var fpscam = Make ("FPSCamera", fpsmain, 0, 1.5f, 0).AddComponent<Camera> ();
		var gunView = Make ("GunView", fpsmain);
		Make ("eCamera", fpsmain, 0, 1, 0).AddComponent<Camera> ().gameObject.SetActive (false);
		var gun = player.AddComponent<GunHanddle> ();
		gun.fpscam = fpscam;
		gun.guns = new [] { Make ("gun1", gunView), Make ("gun2", gunView) };
		// Only gun1 starts active; SwitchGun turns the active gun off and the next one on,
		// wrapping around by guns.Length.
		gun.guns [1].SetActive (false);
		player.AddComponent<FPSInputController> ();
		player.AddComponent<PlayerrottationHandling> ();

		// The UI root again shares x 1000 with uicam, so every button below is reached the same
		// way as in ManuScene.
		var ui = Make ("ui", null, 1000, 0, 0);
		var allmanus = Make ("allmanus", ui);
		var butttons = Make ("butttons", allmanus);
		var names = new [] { "pause", "gunchange", "zoom", "exit", "airfire", "updown" };
		for (int n = 0; n < names.Length; n++) {
			// The six control buttons run along y 0 at x 2 to 12.
			Button (names [n], butttons, 2 * n + 2, 0);
		}
		var sitbutttons = Make ("sitbutttons", allmanus);
		// The two sit buttons form a second row at y 2.
		Button ("left", sitbutttons, 2, 2);
		Button ("right", sitbutttons, 4, 2);
		var controller = Make ("GameController", null);
		var states = controller.AddComponent<GAMEStates> ();
		states.player = player;
		states.allmanus = allmanus;
		states.butttons = butttons;
		states.sitbutttons = sitbutttons;
		// Each panel sits 2 units lower than the one before (y -2, -4, -6, -8), so its 1-unit
		// buttons never line up with another row. All panels start hidden, so Raycast finds none
		// of their buttons until a panel is shown.
		states.pause = Panel ("pause", ui, -2, "resume", "restart", "menu");
		states.failed = Panel ("failed", ui, -4, "restart", "menu");
		states.complete = Panel ("complete", ui, -6, "next", "restart", "menu");
		states.exit = Panel ("exit", ui, -8, "yes", "no");
		states.loading = Make ("loading", ui);
		states.loading.SetActive (false);
		states.mi = Make ("mi", butttons).AddComponent<TextMesh> ();
		var count = controller.AddComponent<DeadEnemyCountScritp> ();
		count.ke = Make ("ke", allmanus).AddComponent<TextMesh> ();
		count.te = Make ("te", allmanus).AddComponent<TextMesh> ();
		controller.AddComponent<PlayerHealthScript> ().health = Make ("playerhealth", allmanus).AddComponent<TextMesh> ();
		var raycasting = player.AddComponent<ButtonsRaycasting> ();
		raycasting.uicam = uicam;
		raycasting.script = controller;

		// Spawn points on three lines to the player, straight ahead and 30 degrees to either side.
		var explosion = Prefab (() => Make ("explosion", null, 0, 3, 20));
		var waves = Make ("spawner", null).AddComponent<EnemyCreatScript> ();
		waves.Enemy = Prefab (() => Soldier (explosion));
		// Each spawn point is 40 units from the player: 40 sin 30° = 20 and 40 cos 30° ≈ 34.64
		// give the two side points.
		waves.locations = new [] { Make ("spawn0", null, 0, 0, 40), Make ("spawn1", null, -20, 0, 34.64f), Make ("spawn2", null, 20, 0, 34.64f) }.Select (g => g.transform).ToArray ();
		// Each spawn location has its own look target, and every target is the player.
		waves.look = new [] { player.transform, player.transform, player.transform };
		// This trigger box spans x -30 to 30 and z 19.5 to 20.5. A soldier on a side line crosses
		// z 20 at x ±11.55 (20 tan 30°), inside the box, and the Engine sends OnTriggerEnter to
		// the soldier because it has the Rigidbody.
		Box ("Enemycolider", null, 0, 0, 20, new Vector3 (60, 4, 1)).isTrigger = true;

		// The side move: an avatar walks to c3 or c1 under its own camera.
		var soldierParent = Make ("soldierParent", null, 0, -2, 0);
		soldierParent.AddComponent<Camera> ();
		var avatar = Make ("avatar", soldierParent);
		avatar.AddComponent<Animation> ().clips = new [] { Clip ("walk", 1) };
		// Hiding the parent hides the avatar too, since activeInHierarchy follows the parent.
		soldierParent.SetActive (false);
		var movement = Make ("movement", null);
		var move2 = movement.AddComponent<PlayerMovement2> ();
		move2.soldier = avatar;
		move2.player = player;
		// c1 and c3 sit at the avatar's height, -2, five units to either side, so only x separates
		// them from the avatar's start.
		move2.c1 = Make ("c1", null, 5, -2, 0);
		move2.c3 = Make ("c3", null, -5, -2, 0);
		move2.buttons = butttons;
		move2.ncam = fpscam.gameObject;
		move2.gcam = gunView;
		var walk = avatar.AddComponent<SimpleAnimController> ();
		walk.movement = move2;
		// walk is the same clip object the avatar's Animation holds, so RestValue can play it by
		// name.
		walk.walk = avatar.GetComponent<Animation> ().clips [0];
		var move = movement.AddComponent<Playermovement> ();
		move.soljer = avatar;
		move.soljercam = soldierParent;
		// move and move2 share ncam, gcam and c3, so both scripts act on the same objects.
		move.ncam = move2.ncam;
		move.gcam = gunView;
		move.uicam = uicam;
		move.c3 = move2.c3;

		var look = Make ("lookat", null, 0, 0, -10).AddComponent<lookat> ();
		look.firstlocation = Make ("first", null, -10, 0, -20).transform;
		look.secondlocation = Make ("second", null, 0, 0, -20).transform;
		look.thirdlocation = Make ("third", null, 10, 0, -20).transform;

		// The excavator drives (move) into park1, then park2.
		var excavator = Box ("excavator", null, -500, 0, 0, new Vector3 (1, 1, 1)).gameObject;
		excavator.AddComponent<Rigidbody> ();
		var arm = excavator.AddComponent<animation> ();
		arm.excArm = Make ("excArm", excavator);
		arm.excArmAnimation = Clip ("dig", 3);
		arm.excArmAnimation2 = Clip ("dump", 3);
		// The arm's Animation holds the same two clip objects as the script's fields.
		arm.excArm.AddComponent<Animation> ().clips = new [] { arm.excArmAnimation, arm.excArmAnimation2 };
		arm.mudInMouth = Make ("mudInMouth", arm.excArm);
		arm.mudInMouth.SetActive (false);
		arm.mudInDumper = Make ("mudInDumper", null, -510, 0, 40);
		arm.mudInDumper.SetActive (false);
		Box ("park1", null, -500, 0, 20, new Vector3 (2, 2, 2)).isTrigger = true;
		Box ("park2", null, -500, 0, 40, new Vector3 (2, 2, 2)).isTrigger = true;
	}

	/// The enemy prefab: head, body and legs to shoot at, the models, the health bar and the gun.
	static GameObject Soldier (GameObject explosion) {
		// The outer box is a trigger, and Physics.Raycast skips triggers, so a shot passes through
		// it and hits a zone box inside. GunHanddle.Shoot then climbs from that zone to this root
		// and shows its health child.
		var enemy = Box ("enemy", null, 0, 0, 0, new Vector3 (1, 2, 1)).gameObject;
		enemy.GetComponent<BoxCollider> ().isTrigger = true;
		enemy.AddComponent<Rigidbody> ();
		var pelvis = Make ("Pelvis", enemy);
		// The zones stack up the Pelvis: legs span y 0 to 0.5, body 0.55 to 1.25 and head 1.25 to
		// 1.75, and Shoot tells them apart by name.
		Box ("head", pelvis, 0, 1.5f, 0, new Vector3 (0.5f, 0.5f, 0.5f));
		Box ("body", pelvis, 0, 0.9f, 0, new Vector3 (0.8f, 0.7f, 0.5f));
		Box ("legs", pelvis, 0, 0.25f, 0, new Vector3 (0.6f, 0.5f, 0.5f));
		Make ("Soldier", enemy);
		Make ("Soldierd", enemy).SetActive (false);
		Make ("ArtilleryStrike", enemy).SetActive (false);
		// The health bar floats 2.2 above the soldier and stays hidden until a hit turns it on.
		var health = Make ("health", enemy, 0, 2.2f, 0);
		Make ("bar-2", health).AddComponent<SpriteRenderer> ();
		health.AddComponent<AudioSource> ().clip = new AudioClip { name = "hit" };
		var power = health.AddComponent<EnemyHealthScript> ();
		// The sprites are named in falling order: n 0 gives power6 and n 5 gives power1.
		power.enemypower = Enumerable.Range (0, 6).Select (n => new Sprite { name = "power" + (6 - n) }).ToArray ();
		power.dead = new AudioClip { name = "dead" };
		power.headdead = new AudioClip { name = "headdead" };
		health.SetActive (false);
		var soldier = enemy.AddComponent<SoldierScript> ();
		soldier.gun = Make ("gun", enemy).AddComponent<EnemyGunScript> ();
		soldier.fire = Clip ("fire", 0.5f);
		soldier.sit = Clip ("sit", 0.5f);
		soldier.u = explosion;
		enemy.AddComponent<Animation> ().clips = new [] { soldier.fire, soldier.sit };
		return enemy;
	}

	/// <summary>
	/// With no parent, localPosition is also the world position.
	/// </summary>
	static GameObject Make (string name, GameObject parent, float x = 0, float y = 0, float z = 0) {
		var g = new GameObject (name);
		g.transform.parent = parent?.transform;
		g.transform.localPosition = new Vector3 (x, y, z);
		return g;
	}

	/// <summary>
	/// The scale is the box's size, because the stub's Collider reads its extent from localScale
	/// around the world position.
	/// </summary>
	static BoxCollider Box (string name, GameObject parent, float x, float y, float z, Vector3 size) {
		var g = Make (name, parent, x, y, z);
		g.transform.localScale = size;
		return g.AddComponent<BoxCollider> ();
	}

	static GameObject Button (string name, GameObject parent, float x, float y) {
		// Every button is 5 units in front of its camera on the z axis.
		var g = Box (name, parent, x, y, 5, new Vector3 (1, 1, 1)).gameObject;
		g.AddComponent<SpriteRenderer> ();
		return g;
	}

	/// A hidden panel of buttons, y below the UI camera.
	static GameObject Panel (string name, GameObject parent, float y, params string[] buttons) {
		var panel = Make (name, parent, 0, y, 0);
		for (int n = 0; n < buttons.Length; n++) {
			Button (buttons [n], panel, 2 * n + 2, 0);
		}
		panel.SetActive (false);
		return panel;
	}

	static Camera UiCamera (string tag) {
		// The camera is named after its tag and placed at x 1000 with zero angles, so it looks
		// along +z at the buttons.
		var cam = Make (tag, null, 1000, 0, 0);
		cam.tag = tag;
		return cam.AddComponent<Camera> ();
	}

	static AnimationClip Clip (string name, float length) {
		return new AnimationClip { name = name, length = length };
	}

	/// Builds an object kept out of the running scene, for Instantiate to copy.
	static GameObject Prefab (Func<GameObject> build) {
		// This relies on build only appending its objects to all and removing none. The range from
		// the old count onward is cut out again, but the objects and their parent links stay
		// intact for Instantiate.
		int from = GameObject.all.Count;
		var prefab = build ();
		GameObject.all.RemoveRange (from, GameObject.all.Count - from);
		return prefab;
	}
}
