/*
 * Drives the whole game from xUnit by feeding text commands ("tap", "wait", "key", "move", "send",
 * "show") to Program.Run, then checks scene objects, static counters, PlayerPrefs and captured
 * console output. Every test depends on the constructor resetting shared static state and
 * PlayerPrefs before Program.Start. Play jumps straight into a level, and the small lookup helpers
 * read components by object name. Because all tests share these statics and Time.timeScale, the
 * assembly attribute makes them run one at a time so they cannot disturb each other.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// Each test starts the game as the example does and plays it through the example's commands.
public class GameTests {
	/// <summary>
	/// xUnit builds a new instance for each test, so this resets kills, totals, health, missiles,
	/// time scale, volume and saved prefs before every test. Program.Start runs last so that it
	/// sees those reset values.
	/// </summary>
	public GameTests () {
		PlayerPrefs.DeleteAll ();
		DeadEnemyCountScritp.deadEnemy = 0;
		DeadEnemyCountScritp.totalEnimies = 6;
		PlayerHealthScript.playerhealth = 200;
		GAMEStates.missiles = 0;
		GAMEStates.issita = false;
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Program.Start ();
	}

	/// <summary>
	/// Each line goes to Program.Run in order, with Console.Out captured and error output thrown
	/// away. The finally block puts the real writers back even if a command throws. The return
	/// value is everything printed across all the lines.
	/// </summary>
	static string Run (params string[] lines) {
		var output = new StringWriter ();
		var stdout = Console.Out;
		var stderr = Console.Error;
		Console.SetOut (output);
		Console.SetError (TextWriter.Null);
		try {
			foreach (var line in lines) {
				Program.Run (line);
			}
		} finally {
			Console.SetOut (stdout);
			Console.SetError (stderr);
		}
		return output.ToString ();
	}

	/// <summary>
	/// Setting opl to 9 before the taps lets the picker accept any level up to 9. The two waited
	/// frames give the level time to load.
	/// </summary>
	static string Play (int level) {
		PlayerPrefs.SetInt ("opl", 9);
		return Run ("tap Play", "tap " + level, "wait 2");
	}

	static bool Shown (string name) { return GameObject.Find (name) != null; }
	/// <summary>
	/// Text and Of throw a NullReferenceException if no object with that name is found, so use
	/// Shown first when an object may be absent.
	/// </summary>
	static TextMesh Text (string name) { return GameObject.Find (name).GetComponent<TextMesh> (); }
	static T Of<T> (string name) { return GameObject.Find (name).GetComponent<T> (); }
	/// <summary>
	/// Counts the lines of the "show" listing that begin with the name followed by a space, such as
	/// "enemy(Clone) (0.0, 0.0, 39.5)". The space keeps longer names that share the prefix from
	/// being counted.
	/// </summary>
	static int Count (string name) { return Run ("show").Split ('\n').Count (l => l.StartsWith (name + " ")); }

	[Fact]
	public void MainMenuAsksForAdsOpensTheStoreAndPlayLoadsTheLevels () {
		var output = Run ("tap More", "tap Play");
		Assert.Contains ("Ads_Manager.ADMOB_INT_REQUEST()", output);
		Assert.Contains ("menu plays click", output);
		Assert.Contains ("OpenURL market://search?q=pub:Sample+Studio", output);
		Assert.Equal ("LevelsScene", Application.loadedLevelName);
	}

	[Fact]
	public void LevelPickerUnlocksUpToOplAndLoadsTheTappedLevel () {
		// With opl 2, level 2 is drawn white and level 3's collider is off, so tapping 3 leaves
		// the picker open.
		PlayerPrefs.SetInt ("opl", 2);
		Run ("tap Play", "wait 1", "tap 3");
		Assert.Equal (Color.white, Of<SpriteRenderer> ("2").color);
		Assert.False (Of<BoxCollider> ("3").enabled);
		Assert.Equal ("LevelsScene", Application.loadedLevelName);
		Run ("tap back");
		Assert.Equal ("ManuScene", Application.loadedLevelName);
		Run ("tap Play", "key Escape");
		Assert.Equal ("ManuScene", Application.loadedLevelName);
		Run ("tap Play", "tap 2", "wait 1");
		Assert.Equal ("Demo 2", Application.loadedLevelName);
		Assert.Equal ("10", Text ("te").text);
	}

	[Fact]
	public void EachLevelSetsItsOwnEnemyTotal () {
		Play (9);
		// The totals asserted in these tests are 0→6, 1→8, 2→10 and 9→24, which fit 6 plus twice
		// the level.
		Assert.Equal ("24", Text ("te").text);
		Run ("tap pause", "tap menu");
		Play (0);
		Assert.Equal ("6", Text ("te").text);
	}

	[Fact]
	public void GunButtonsSwitchGunAndToggleZoom () {
		Play (0);
		Run ("tap gunchange", "tap zoom");
		Assert.True (Shown ("gun2"));
		Assert.False (Shown ("gun1"));
		// Zoom toggles the camera's field of view between 20 and 60.
		Assert.Equal (20, Of<Camera> ("FPSCamera").fieldOfView);
		Run ("tap zoom");
		Assert.Equal (60, Of<Camera> ("FPSCamera").fieldOfView);
	}

	[Fact]
	public void PauseFreezesAndResumeRestores () {
		Play (0);
		Run ("tap pause", "wait 1");
		Assert.True (Shown ("resume"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (0, AudioListener.volume);
		Assert.False (Of<FPSInputController> ("Player").enabled);
		Run ("tap resume", "wait 1");
		Assert.False (Shown ("resume"));
		Assert.Equal (1, Time.timeScale);
		Assert.True (Of<FPSInputController> ("Player").enabled);
	}

	[Fact]
	public void RestartMenuAndNextResetAndReload () {
		Play (0);
		Run ("key Space", "wait 1", "tap pause", "tap restart", "wait 1");
		Assert.Equal ("0", Text ("ke").text);
		Assert.Equal (1, Time.timeScale);
		// Setting deadEnemy to the level-0 total completes the level without combat. The 41 waited
		// frames let the next button appear, and next loads a level whose total is 8.
		DeadEnemyCountScritp.deadEnemy = 6;
		Run ("wait 41", "tap next", "wait 1");
		Assert.Equal ("8", Text ("te").text);
		Assert.Equal ("0", Text ("ke").text);
		Run ("tap pause", "tap menu");
		Assert.Equal ("ManuScene", Application.loadedLevelName);
	}

	[Fact]
	public void ExitDialogTogglesAndYesGoesToTheMenu () {
		Play (0);
		Run ("key Escape");
		Assert.True (Shown ("yes"));
		Assert.Equal (0, Time.timeScale);
		Run ("tap no", "wait 1");
		Assert.False (Shown ("yes"));
		Assert.Equal (1, Time.timeScale);
		Run ("tap exit", "tap yes");
		Assert.Equal ("ManuScene", Application.loadedLevelName);
	}

	[Fact]
	public void ClosingTheExitDialogKeepsAnOpenPanelFrozen () {
		Play (0);
		// The exit dialog is opened and then closed over the pause panel. Play stays frozen
		// because the panel is still open.
		Run ("tap pause", "key Escape", "key Escape");
		Assert.Equal (0, Time.timeScale);
		Assert.False (Of<FPSInputController> ("Player").enabled);
		DeadEnemyCountScritp.deadEnemy = 6;
		// The same holds over the completion panel: closing the dialog leaves next showing and
		// time stopped.
		Run ("tap resume", "wait 41", "key Escape", "key Escape");
		Assert.True (Shown ("next"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void SittingSwapsCamerasAndSavesThePlayerFromShots () {
		Play (0);
		Run ("tap updown", "wait 200");
		Assert.True (Shown ("eCamera"));
		Assert.False (Shown ("FPSCamera"));
		Assert.False (Shown ("left"));
		Assert.False (Of<FPSInputController> ("Player").enabled);
		// The display shows half the raw health, so "100" means the full 200. No shot landed
		// during those 200 frames, while a standing player is hit by frame 100 in the soldier
		// test.
		Assert.Equal ("100", Text ("playerhealth").text);
		Run ("tap updown");
		Assert.True (Shown ("GunView"));
		Assert.True (Shown ("left"));
		Assert.True (Of<FPSInputController> ("Player").enabled);
	}

	[Fact]
	public void EnemiesSpawnEvery200FramesAndKilledOnesRespawnAtTheirSpot () {
		Play (0);
		Assert.Equal (1, Count ("enemy(Clone)"));
		Run ("wait 200");
		Assert.Equal (2, Count ("enemy(Clone)"));
		// The head shot kills one soldier, and its body is gone after 150 frames. By frame 400 two
		// enemies have appeared: the regular spawn and the respawn at the dead soldier's spot,
		// which is checked at z 39.
		Run ("key Space", "wait 150");
		Assert.Equal (1, Count ("enemy(Clone)"));
		Run ("wait 50");
		Assert.Equal (3, Count ("enemy(Clone)"));
		Assert.Contains ("enemy(Clone) (0.0, 0.0, 39.", Run ("show"));
	}

	[Fact]
	public void SoldiersWalkToTheLineAndFireFourTimesThenSit () {
		Play (0);
		Run ("wait 90");
		Assert.Equal ("100", Text ("playerhealth").text);
		Run ("wait 10");
		Assert.Equal ("95", Text ("playerhealth").text);
		// By frame 1000 the first two soldiers have fired 4 times each and sit, the third 3 times.
		Run ("wait 898");
		// 4 + 4 + 3 = 11 shots of 10 raw health each: 200 − 110 = 90 raw, shown halved as 45.
		Assert.Equal ("45", Text ("playerhealth").text);
	}

	[Fact]
	public void AirStrikeSpendsMissilesOrShowsAnExplosion () {
		Play (7);
		Run ("wait 200");
		Assert.Equal ("2", Text ("mi").text);
		Run ("tap airfire", "wait 15");
		Assert.True (Shown ("ArtilleryStrike"));
		Assert.Equal ("2", Text ("ke").text);
		Assert.Equal ("0", Text ("mi").text);
		Run ("wait 15");
		Assert.Equal (0, Count ("enemy(Clone)"));
		Run ("tap pause", "tap menu");
		// On level 0 the tap shows an explosion instead of a strike, and that explosion is removed
		// within 60 frames.
		Play (0);
		Run ("tap airfire");
		Assert.True (Shown ("explosion(Clone)"));
		Run ("wait 60");
		Assert.False (Shown ("explosion(Clone)"));
		// A second tap while the only soldier is being struck spends nothing and counts no kill.
		Run ("tap pause", "tap menu");
		Play (7);
		// This tap comes about frame 0, with one soldier present, and a second tap lands during
		// that strike.
		Run ("tap airfire", "wait 20", "tap airfire", "wait 30");
		Assert.Equal ("1", Text ("ke").text);
		Assert.Equal ("1", Text ("mi").text);
	}

	[Fact]
	public void MissilesFollowTheTotalAndNoneLeftOnABigLevelDoesNothing () {
		Play (5);
		Assert.Equal ("1", Text ("mi").text);
		// The single missile is spent on the first strike. The second tap 200 frames later shows
		// no explosion and adds no kill.
		Run ("tap airfire", "wait 30", "wait 200", "tap airfire", "wait 30");
		Assert.False (Shown ("explosion(Clone)"));
		Assert.Equal ("1", Text ("ke").text);
	}

	[Fact]
	public void HeadShotKillsAndTheSoldierIsRemoved () {
		Play (0);
		// A shot from the starting position hits the head: the dead "Soldierd" replaces the live
		// body and one kill is counted.
		Run ("key Space", "wait 1");
		Assert.True (Shown ("Soldierd"));
		Assert.False (Shown ("Pelvis"));
		Assert.Equal ("1", Text ("ke").text);
		Run ("wait 100");
		Assert.Equal (0, Count ("enemy(Clone)"));
	}

	[Fact]
	public void BodyAndLegHitsCostPowerShownOnTheBar () {
		Play (0);
		Run ("move Player 0 -0.6 0", "key Space", "wait 1");
		// Each body or leg hit lowers the power bar by one sprite, and four hits take it from
		// power4 to power1.
		Assert.Equal ("power4", Of<SpriteRenderer> ("bar-2").sprite.name);
		Run ("move Player 0 -1.25 0", "key Space", "wait 1");
		Assert.Equal ("power3", Of<SpriteRenderer> ("bar-2").sprite.name);
		Run ("key Space", "key Space", "wait 1");
		Assert.Equal ("power1", Of<SpriteRenderer> ("bar-2").sprite.name);
		Run ("move Player 0 -0.6 0", "key Space", "wait 1");
		// The fifth hit kills the soldier, and the kill shows in ke.
		Assert.True (Shown ("Soldierd"));
		Assert.Equal ("1", Text ("ke").text);
	}

	[Fact]
	public void SixthKillOnLevelZeroCompletesItAndUnlocksLevelOne () {
		// Nothing raises opl here, so it is 0 after the reset and only level 0 can be picked. Six
		// head-shot kills finish that level.
		Run ("tap Play", "tap 0", "wait 2", "key Space", "wait 400");
		for (int kill = 2; kill <= 6; kill++) {
			Run ("key Space", "wait 101");
		}
		Assert.Equal ("6", Text ("ke").text);
		Assert.True (Shown ("complete"));
		Assert.Equal (1, PlayerPrefs.GetInt ("opl"));
		Run ("tap menu", "tap Play", "wait 1");
		Assert.True (Of<BoxCollider> ("1").enabled);
	}

	[Fact]
	public void OplIsWrittenOnlyForTheHighestUnlockedLevel () {
		// Finishing level 1 leaves opl at 2 because 2 is already unlocked. Only finishing level 2,
		// the highest unlocked level, raises opl to 3.
		PlayerPrefs.SetInt ("opl", 2);
		Run ("tap Play", "tap 1", "wait 1");
		DeadEnemyCountScritp.deadEnemy = 8;
		Run ("wait 1");
		Assert.Equal (2, PlayerPrefs.GetInt ("opl"));
		Run ("wait 40", "tap menu", "tap Play", "tap 2", "wait 1");
		DeadEnemyCountScritp.deadEnemy = 10;
		Run ("wait 1");
		Assert.Equal (3, PlayerPrefs.GetInt ("opl"));
	}

	[Fact]
	public void PlayerFailsWhenHealthRunsOut () {
		Play (0);
		// At 10 raw health, one 10-point shot is enough; the first lands near frame 100, inside
		// the 140 waited frames.
		PlayerHealthScript.playerhealth = 10;
		Run ("wait 140");
		Assert.True (Shown ("failed"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("0", Text ("playerhealth").text);
	}

	[Fact]
	public void HealthShowsHalfAndTurnsRedBelowTwenty () {
		Play (0);
		PlayerHealthScript.playerhealth = 21;
		Run ("wait 1");
		// The half is taken as a whole number, so raw 21 shows as "10". Raw 21 stays white and raw
		// 19 turns red.
		Assert.Equal ("10", Text ("playerhealth").text);
		Assert.Equal (Color.white, Text ("playerhealth").color);
		PlayerHealthScript.playerhealth = 19;
		Run ("wait 1");
		Assert.Equal (Color.red, Text ("playerhealth").color);
	}

	[Fact]
	public void SideMoveWalksTheAvatarAndHandsControlBack () {
		Play (0);
		// During the side move the FPS camera is hidden and input is off. After 40 frames control
		// returns with the Player at x −5.
		Run ("send movement LeftButton", "wait 1");
		Assert.False (Shown ("FPSCamera"));
		Assert.False (Of<FPSInputController> ("Player").enabled);
		Run ("wait 40");
		Assert.True (Shown ("FPSCamera"));
		Assert.False (Shown ("avatar"));
		Assert.True (Of<FPSInputController> ("Player").enabled);
		Assert.Contains ("Player (-5.0, 0.0, 0.0)", Run ("show Player"));
		Run ("send movement RightButton", "wait 100", "tap left", "wait 30");
		Assert.False (Shown ("FPSCamera"));
		Assert.Contains ("avatar (2.4, -2.0, 0.0)", Run ("show avatar"));
	}

	[Fact]
	public void PlayerYawStaysWithinFortyDegrees () {
		Play (0);
		Run (Enumerable.Repeat ("key RightArrow", 9).ToArray ());
		Assert.Equal (40, Of<Transform> ("Player").eulerAngles.y);
		Run (Enumerable.Repeat ("key LeftArrow", 17).ToArray ());
		// eulerAngles reports 0–360, so a yaw clamped at −40 reads as 320.
		Assert.Equal (320, Of<Transform> ("Player").eulerAngles.y);
	}

	[Fact]
	public void LookatFacesOneOfItsThreePoints () {
		Play (0);
		// The lookat's facing is checked at each of twelve starts, restarting between them.
		for (int start = 0; start < 12; start++) {
			Assert.Contains (Of<Transform> ("lookat").eulerAngles.y, new [] { 135f, 180f, 225f });
			Run ("tap pause", "tap restart", "wait 1");
		}
	}

	[Fact]
	public void ExcavatorFillsAtPark1AndEmptiesAtPark2 () {
		Play (0);
		// Once the excavator reaches the first spot it turns kinematic and plays "dig". Mud
		// appears in the mouth only after 121 frames, and it moves to the dumper once the
		// excavator reaches the second spot.
		Run ("move excavator -500 0 40", "wait 1", "move excavator -500 0 20", "wait 100");
		Assert.True (Of<Rigidbody> ("excavator").isKinematic);
		Assert.True (Of<Animation> ("excArm").IsPlaying ("dig"));
		Assert.False (Shown ("mudInMouth"));
		Run ("wait 21");
		Assert.True (Shown ("mudInMouth"));
		Run ("move excavator -500 0 40", "wait 121");
		Assert.False (Shown ("mudInMouth"));
		Assert.True (Shown ("mudInDumper"));
	}
}
