/*
 * Handles the main menu by raycasting from uicam each frame. Pressing a button tints it gray and
 * plays the click sound. Releasing on Play loads the level-select scene, and releasing on More or
 * Rate opens a fixed store URL. Start caches and shows an interstitial and requests another one
 * through Ads_Manager.
 */
using UnityEngine;

public class ManuSceneScript : MonoBehaviour {
	private RaycastHit hit;
	public Camera uicam;
	private Ray ray;

	public GameObject soundsScreen,buttons;
	// Use this for initialization
	void Start () {
		

		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
		
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default); 
		Ads_Manager.ADMOB_INT_REQUEST();


	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetKeyDown (KeyCode.Escape)) {
				}
				ray = uicam.ScreenPointToRay (Input.mousePosition);
				if (Physics.Raycast (ray, out hit)) {
						if (Input.GetMouseButtonUp (0)) {		
								if (hit.collider.name == "Play") {
				ButtonSelector(hit.collider.name,false);
										Application.LoadLevel ("LevelsScene");
										ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
								}
								if (hit.collider.name == "More") {
										ButtonSelector(hit.collider.name,false);
										Application.OpenURL("market://search?q=pub:Sample+Studio");
								}
								if (hit.collider.name == "Rate") {
										ButtonSelector(hit.collider.name,false);
										Application.OpenURL("market://details?id=com.example.fieldshooter");		
								}		
						}
			if(Input.GetMouseButtonDown(0)){
				
				ButtonSelector(hit.collider.name,true);
				
				GetComponent<AudioSource>().Play();
			}
				}
	}
	
	
	/// <summary>
	/// Buttons are found by the hit collider's name, so that name must match a unique object that
	/// carries a SpriteRenderer.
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
