/*
 * Runs the level's pause, exit, fail and complete states by freezing or restoring Time.timeScale
 * and audio, showing the matching panel and disabling player input. The public methods switch
 * state, and Update carries out the delayed or repeated part each frame. The class also owns the
 * static missile count, which Start sets from the level's enemy total. On completion it saves the
 * next unlocked level.
 */
using UnityEngine;

public class GAMEStates : MonoBehaviour {
	public GameObject failed,pause,complete,butttons,exit;
	public GameObject sitbutttons,allmanus;
	public GameObject loading;
	public static bool issita=false;
	public GameObject player;
	
	public static int missiles=0;
	public TextMesh mi;
	private bool isfailed1=false;
	private bool iscomplete1=false;
	private int counter=0;
	private bool ispause1=false;
	private bool isreset1=false;
	private int unlockedLevel=0;

	// Use this for initialization
	void Start () {
	
		// Highest unlocked level index, read once here and compared in iscomplete.
		unlockedLevel=PlayerPrefs.GetInt("opl");
		// Missiles depend on the level picked: totals of 16 or 18 give one, 20 and up give two,
		// and lower totals give none.
		if (DeadEnemyCountScritp.totalEnimies >= 16) {
			missiles=1;		
		}
		if (DeadEnemyCountScritp.totalEnimies >= 20) {
			missiles=2;		
		}



	}
	
	// Update is called once per frame
	void Update () {
	
		mi.text = missiles.ToString ();
		if (ispause1) {
						Time.timeScale = 0f;
						AudioListener.volume=0f;
				}
				
		// This check runs after the pause check, so once resetvalue sets isreset1 the scale is put
		// back to 1 every frame.
		if (isreset1) {
						Time.timeScale = 1.0f;
				}
		
		print (Time.timeScale);
		if (Input.GetKeyDown (KeyCode.Escape)) {
						isexit ();
				}
		// Fail and complete wait 20 frames before freezing time and 40 frames before showing the
		// panel. Update still runs at timeScale 0, so the count keeps advancing.
		if (isfailed1) {
						counter++;
						if (counter == 20) {
								Time.timeScale = 0f;
								AudioListener.volume=0f;
						}
						if (counter == 40) {
								counter = 0;
								isfailed1 = false;
								failed.SetActive(true);
								Time.timeScale = 0f;
								AudioListener.volume=0f;
						}
				}
		if (iscomplete1) {
						counter++;
						if (counter == 20) {
								Time.timeScale = 0f;
								AudioListener.volume=0f;
					}
					if (counter == 40) {
							counter = 0;
							iscomplete1 = false;
							complete.SetActive(true);
				}
				}
	}
	public void ispause(bool paused)
	{
		if (paused) {
				butttons.SetActive (false);
				pause.SetActive (true);
						ispause1 = true;	
			player.GetComponent<GunHanddle>().Ongamecomplete();
						player.GetComponent<FPSInputController> ().enabled = false;
		} else {
				butttons.SetActive (true);
				pause.SetActive (false);
						ispause1 = false; Time.timeScale =1f;
						AudioListener.volume=1f;
						player.GetComponent<FPSInputController> ().enabled = true ;
				}

	}

	public void isfailed()
	{
		butttons.SetActive (false);
		isfailed1 = true;
		player.GetComponent<GunHanddle>().Ongamecomplete();
		player.GetComponent<FPSInputController> ().enabled = false;
	}
	public void iscomplete()
	{
		// Level k has 6 + 2k enemies. Completing it raises the saved level only when k is the
		// current highest: with unlockedLevel 2 and 10 enemies, 3 is saved. Replaying an older
		// level, or totals of 24 and 26, saves nothing.
		if (DeadEnemyCountScritp.totalEnimies == 6 && unlockedLevel == 0) {
						PlayerPrefs.SetInt ("opl", unlockedLevel + 1);
				} else if (DeadEnemyCountScritp.totalEnimies == 8 && unlockedLevel == 1) {
						PlayerPrefs.SetInt ("opl", unlockedLevel + 1);
				} else if (DeadEnemyCountScritp.totalEnimies == 10 && unlockedLevel == 2) {
						PlayerPrefs.SetInt ("opl", unlockedLevel + 1);
				} else if (DeadEnemyCountScritp.totalEnimies == 12 && unlockedLevel == 3) {
						PlayerPrefs.SetInt ("opl", unlockedLevel + 1);
				} else if (DeadEnemyCountScritp.totalEnimies == 14 && unlockedLevel == 4) {
						PlayerPrefs.SetInt ("opl", unlockedLevel + 1);
				} else if (DeadEnemyCountScritp.totalEnimies == 16 && unlockedLevel == 5) {
						PlayerPrefs.SetInt ("opl", unlockedLevel + 1);
				} else if (DeadEnemyCountScritp.totalEnimies == 18 && unlockedLevel == 6) {
						PlayerPrefs.SetInt ("opl", unlockedLevel + 1);
				} else if (DeadEnemyCountScritp.totalEnimies == 20 && unlockedLevel == 7) {
						PlayerPrefs.SetInt ("opl", unlockedLevel + 1);
				} else if (DeadEnemyCountScritp.totalEnimies == 22 && unlockedLevel == 8) {
						PlayerPrefs.SetInt ("opl", unlockedLevel + 1);
				}
				
		butttons.SetActive (false);		
		iscomplete1 = true;
		player.GetComponent<GunHanddle>().Ongamecomplete();	
		player.GetComponent<FPSInputController>().enabled = false;
	}

	public void resetvalue()
	{
		ispause1 = false;
		isreset1 = true;
		Time.timeScale = 1f;
		AudioListener.volume=1f;
		loading.SetActive (true);
		missiles = 0;
		DeadEnemyCountScritp.deadEnemy = 0;
		PlayerHealthScript.playerhealth = 200;
		issita = false;
	}


	public void isexit()
	{
		if (!exit.activeSelf) {
			allmanus.SetActive(false);
			exit.SetActive (true);
						Time.timeScale = 0f;
						AudioListener.volume=0f;
						player.GetComponent<GunHanddle> ().Ongamecomplete ();
						player.GetComponent<FPSInputController> ().enabled = false;
		
				} else {
			allmanus.SetActive(true);
			exit.SetActive (false);
			// Time and input come back only if no pause, complete or failed panel is still open
			// behind the exit panel.
			if (!pause.activeSelf && !complete.activeSelf && !failed.activeSelf) {
				Time.timeScale = 1f;
				AudioListener.volume=1f;
				player.GetComponent<FPSInputController> ().enabled = true;
			}
				}
		
	}

	public void issit(){
		// Visible sit buttons mean standing. Showing them clears issita and enables input, and
		// hiding them sets issita and disables input.
		if (!sitbutttons.activeSelf) {
						sitbutttons.SetActive (true);
						issita = false;
						player.GetComponent<FPSInputController> ().enabled = true;
				} else {
						issita = true;
						sitbutttons.SetActive (false);
						player.GetComponent<FPSInputController> ().enabled = false;
				}
	}
}
