/*
 * Turns mouse presses on UI colliders into game actions. Each frame it casts a ray from `uicam`
 * through the mouse position. On a left press over a collider, it reacts by the collider's name:
 * it calls the GunHanddle on this object, calls GAMEStates on the `script` object, loads scenes,
 * or shows ads. Start caches and shows an interstitial ad and asks Ads_Manager for another. The
 * pressed collider is grown by 0.1 in x and y, and that growth is removed again later in the same
 * frame.
 */
using UnityEngine;
using System.Xml.Serialization;
using ChartboostSDK;

public class ButtonsRaycasting : MonoBehaviour {
	private GunHanddle gunHanddle;
	private Ray ray;
	private RaycastHit hit;
	public Camera uicam;
	public GameObject script;
	private Vector3 pressGrowth;
	/// <summary>
	/// GunHanddle must be on this same GameObject; if it is missing, GetComponent returns null and
	/// the "gunchange", "zoom" and completion calls throw.
	/// </summary>
	void Start(){
		pressGrowth = new Vector3 (0.1F, 0.1F, 0.0F);
		gunHanddle = GetComponent<GunHanddle> ();
		Chartboost.cacheInterstitial (CBLocation.Default);
		Chartboost.showInterstitial (CBLocation.Default);
		Ads_Manager.ADMOB_INT_REQUEST ();
	}
	
	void Update () {
		ray = uicam.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out hit)) {
			if(Input.GetMouseButtonDown(0)){
				hit.collider.transform.localScale += pressGrowth;
				// Each name is checked in its own if, by exact case-sensitive match. A collider
				// whose name is not listed only gets the scale change.
				if(hit.collider.name == "gunchange"){
					gunHanddle.SwitchGun();
				}
				if(hit.collider.name == "zoom"){
					gunHanddle.Zoom();
				}
				if(hit.collider.name == "resume"){
					script.GetComponent<GAMEStates>().ispause(false);
					AdController.initAdWithSectionId("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
					AdController.loadAd();
					Chartboost.showInterstitial (CBLocation.Default);
				}
				// GAMEStates values are reset before the current scene is reloaded.
				if(hit.collider.name == "restart"){
					script.GetComponent<GAMEStates>().resetvalue();
					Application.LoadLevel(Application.loadedLevelName);
					Ads_Manager.ShowInterstitial ();
				}
				if(hit.collider.name == "exit"){
					script.GetComponent<GAMEStates>().isexit();
					Ads_Manager.ShowInterstitial ();
				}
				if(hit.collider.name == "yes"){
					script.GetComponent<GAMEStates>().resetvalue();
					Application.LoadLevel("ManuScene");
				}
				if(hit.collider.name == "no"){
					script.GetComponent<GAMEStates>().isexit();
					AdController.initAdWithSectionId("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
					AdController.loadAd();
				}
				if(hit.collider.name == "menu"){
					script.GetComponent<GAMEStates>().resetvalue();
					Application.LoadLevel("ManuScene");
					Ads_Manager.ShowInterstitial ();
				}
				if(hit.collider.name == "next"){
					// totalEnimies is static, so it keeps its value across the reload. The next
					// level's target is two higher, for example 6 becomes 8.
					DeadEnemyCountScritp.totalEnimies += 2;
					script.GetComponent<GAMEStates>().resetvalue();
					Application.LoadLevel(Application.loadedLevelName);					
					Ads_Manager.ShowInterstitial();
				} 
				if(hit.collider.name == "pause"){
					script.GetComponent<GAMEStates>().ispause(true);
					Ads_Manager.ShowInterstitial ();
				} 
				// Swaps between the FPS camera with its gun view and eCamera, choosing the
				// direction by whether GunView is active now.
				if(hit.collider.name == "updown"){
					script.GetComponent<GAMEStates>().issit();
					if(transform.FindChild("FPSmain").FindChild("GunView").gameObject.activeSelf == true){
						transform.FindChild("FPSmain").FindChild("FPSCamera").gameObject.SetActive(false);
						transform.FindChild("FPSmain").FindChild("GunView").gameObject.SetActive(false);
						transform.FindChild("FPSmain").FindChild("eCamera").gameObject.SetActive(true);
					}
					else{
						transform.FindChild("FPSmain").FindChild("FPSCamera").gameObject.SetActive(true);
						transform.FindChild("FPSmain").FindChild("GunView").gameObject.SetActive(true);
						transform.FindChild("FPSmain").FindChild("eCamera").gameObject.SetActive(false);
					}
				}
			}
			if(Input.GetMouseButtonDown(0)){
				// Undoes the growth added above, so by the end of this frame the collider is back
				// at its original scale.
				hit.collider.transform.localScale -= pressGrowth;
			}
		}
	}
	/// <summary>
	/// Public hook that passes game completion on to the GunHanddle.
	/// </summary>
	public void  ongamecomplete(){
		gunHanddle.Ongamecomplete ();
	}
}
