/*
 * After a button press, moves the soldier toward a left or right point at 10 units per second with
 * both cameras off and player input disabled. LeftButton aims at c3 facing 270 degrees, and
 * RightButton aims at c1 facing 90 degrees. ChangeState hands control back.
 */
using UnityEngine;

public class PlayerMovement2 : MonoBehaviour {
	public GameObject soldier,soldierParent,player;
	public GameObject c3,c1,c2,positon;
	public GameObject buttons;
	public GameObject ncam,gcam;
	private bool ismove=false;
	// Use this for initialization
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {
		if (ismove) {
			soldier.transform.position = Vector3.MoveTowards(soldier.transform.position,positon.transform.position,10.0f*Time.deltaTime);		
				}
	
	
	}
	public void LeftButton()
	{
		buttons.SetActive (false);
		ismove = true;
		positon=c3;
		ncam.SetActive (false);
		gcam.SetActive(false);
		soldier.transform.localEulerAngles=new Vector3(0,270,0);
		soldier.transform.parent.gameObject.SetActive (true);
		player.GetComponent<GunHanddle>().Ongamecomplete();
		player.GetComponent<FPSInputController>().enabled=false;		
		soldier.GetComponent<SimpleAnimController> ().RestValue ();
	}
	
	public void RightButton()
	{
		buttons.SetActive (false);
		positon=c1;
		ismove=true;
		ncam.SetActive (false);
		gcam.SetActive(false);
		soldier.transform.localEulerAngles=new Vector3(0,90,0);
		soldier.transform.parent.gameObject.SetActive (true);
		soldier.GetComponent<SimpleAnimController> ().RestValue ();
		player.GetComponent<GunHanddle>().Ongamecomplete();
		player.GetComponent<FPSInputController>().enabled=false;
	}

	public void ChangeState(bool camerasOn)
	{
		ismove = false;
		
		buttons.SetActive (true);
		ncam.SetActive(camerasOn);
		gcam.SetActive (camerasOn);
		player.GetComponent<FPSInputController> ().enabled = true ;
		// Camera state and soldier visibility are opposite: passing true turns the cameras on and
		// hides the soldier's parent.
		soldier.transform.parent.gameObject.SetActive (!camerasOn);
		// The player is placed 2 units above wherever the soldier stopped, so play resumes from
		// that spot.
		player.transform.position = soldier.transform.position + new Vector3 (0, 2, 0);
		player.GetComponent<FPSInputController> ().enabled = true ;
	}
}
