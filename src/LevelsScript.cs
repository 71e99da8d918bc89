/*
 * Drives the level-select screen. Start unlocks the levels up to the saved index and requests ads,
 * and Update raycasts from the main camera to handle clicks. Releasing on a collider tagged levels
 * sets the shared enemy total from the collider name and loads the game scene, while back and
 * Escape return to the menu. Pressing tints the button under the pointer gray, and releasing turns
 * it white again.
 */
using UnityEngine;

public class LevelsScript : MonoBehaviour {
	public GameObject[] levels ;
	private Ray ray;
	private RaycastHit hit;
	// Use this for initialization
	void Start () {

		int i = PlayerPrefs.GetInt ("opl");
		// The bound is inclusive: saved index 0 unlocks only levels[0], and index 3 unlocks
		// levels[0] to [3]. The array must therefore be longer than the saved index.
		for (int j=0; j<=i; j++) {
			levels[j].GetComponent<SpriteRenderer>().color=Color.white;
			levels[j].GetComponent<BoxCollider>().enabled = true ;
				}
		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default); 
		Ads_Manager.ADMOB_INT_REQUEST();
		
	}
	
	// Update is called once per frame
	void Update () {

	
		if (Input.GetKeyDown (KeyCode.Escape)) {
			transform.FindChild("bg").gameObject.SetActive(false);
			transform.FindChild("loading").gameObject.SetActive(true);
			Application.LoadLevel("ManuScene");
			Ads_Manager.ShowInterstitial();
				} else if (Input.GetKeyDown (KeyCode.Escape)) {
						Application.LoadLevel("ManuScene");
			Ads_Manager.ShowInterstitial();
				}
				ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				if (Physics.Raycast (ray, out hit)) {
						if (Input.GetMouseButtonUp (0)) {
								// Collider name n sets totalEnimies to 6 + 2n: "0" gives 6, "1"
								// gives 8 and "10" gives 26. Any other name keeps the previous total.
								if (hit.collider.tag == "levels") {
					ButtonSelector(hit.collider.name,false);
										if (hit.collider.name == "0") {
												DeadEnemyCountScritp.totalEnimies = 6;
										}
										if (hit.collider.name == "1") {
												DeadEnemyCountScritp.totalEnimies = 8;
										}
										if (hit.collider.name == "2") {
												DeadEnemyCountScritp.totalEnimies = 10;
										}
										if (hit.collider.name == "3") {
												DeadEnemyCountScritp.totalEnimies = 12;
										}
										if (hit.collider.name == "4") {
												DeadEnemyCountScritp.totalEnimies = 14;
										}
										if (hit.collider.name == "5") {
												DeadEnemyCountScritp.totalEnimies = 16;
										}
										if (hit.collider.name == "6") {
												DeadEnemyCountScritp.totalEnimies = 18;
										}
										if (hit.collider.name == "7") {
												DeadEnemyCountScritp.totalEnimies = 20;
										}
										if (hit.collider.name == "8") {
												DeadEnemyCountScritp.totalEnimies = 22;
										}
										if (hit.collider.name == "9") {
												DeadEnemyCountScritp.totalEnimies = 24;
										}
										if (hit.collider.name == "10") {
												DeadEnemyCountScritp.totalEnimies = 26;
										}
										// Hiding bg and showing loading before LoadLevel keeps the
										// loading art on screen while the scene switches.
										transform.FindChild("bg").gameObject.SetActive(false);
					transform.FindChild("loading").gameObject.SetActive(true);
										Application.LoadLevel ("Demo 2");
								}
								if (hit.collider.name == "back") {
										Ads_Manager.ShowInterstitial();
					ButtonSelector(hit.collider.name,false);
										transform.FindChild("bg").gameObject.SetActive(false);
					transform.FindChild("loading").gameObject.SetActive(true);
										Application.LoadLevel ("ManuScene");
								}
						}
			if(Input.GetMouseButtonDown(0)){
				
				// The hit collider's name is looked up again with GameObject.Find, so button names
				// must be unique in the scene.
				ButtonSelector(hit.collider.name,true);
				
			
			}
				}
	
	}
	
	
	/// <summary>
	/// Finds the button by name and sets its sprite color: gray for pressed, white for released.
	/// </summary>
	void ButtonSelector(string button,bool pressed)
	{
		var sc = GameObject.Find (button).GetComponent<SpriteRenderer> ();
		if (pressed) {
						sc.color=Color.gray;

				} else {
						sc.color=Color.white;

				}
			
	}
}
