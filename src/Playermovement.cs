/*
 * Raycasts from uicam each frame. Pressing on left turns off both cameras, shows soljercam, faces
 * the soldier toward 270 degrees and sets isLeft, after which Update moves the soldier toward c3
 * at 5 units per second. Pressing on right only swaps the cameras.
 */
using UnityEngine;

public class Playermovement : MonoBehaviour {
	public GameObject soljer,soljercam;
	public GameObject player;
	public GameObject ncam,gcam;
	private RaycastHit hit;
	public Camera uicam;
	private Ray ray;
	public GameObject c3,c1,c2;
	public GameObject changeGun;
	public bool isLeft=false; 
	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (isLeft) {

			// MoveTowards stops exactly at c3 without overshooting, so leaving isLeft set just
			// holds the soldier there.
			soljer.transform.position=Vector3.MoveTowards(soljer.transform.position,c3.transform.position,5.0f*Time.deltaTime);		
				}
		ray = uicam.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out hit)) {
			if(Input.GetMouseButtonDown(0)){
			if(hit.collider.name=="left"){
	           ncam.SetActive(false);
				gcam.SetActive(false);
					soljer.transform.localEulerAngles=new Vector3(0,270,0);
					isLeft=true;

								soljercam.SetActive(true);
								
							}
							if(hit.collider.name=="right"){
								
								ncam.SetActive(false);
								gcam.SetActive(false);
								soljercam.SetActive(true);

								
							}
			}
		}
		}
}
