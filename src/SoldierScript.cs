/*
 * Moves an enemy soldier forward until it enters the Enemycolider trigger. It then stops the
 * soldier, turns it to face the player and loops firing and sitting animations through the StopAni
 * coroutine. Each frame it also checks for a click on airfire, which spends a shared missile to
 * strike this soldier and destroy it 30 frames later.
 */
using UnityEngine;
using System.Collections;

public class SoldierScript : MonoBehaviour {

	public EnemyGunScript gun;
	public AnimationClip fire,sit;
	private bool istransform;
	private Transform player;
	private int firecounter=0;
	public GameObject u;
	private GameObject Ea;
	private Ray ray;
	private RaycastHit hit;
	public Camera uicam;
	private bool isairfire=false;
	private int strikeCounter;
	
	// Use this for initialization
	void Start () {
		istransform = true;
		player = GameObject.FindWithTag ("Player").transform;
		uicam = GameObject.FindWithTag ("uicam").GetComponent<Camera>();
				
	}
	
	// Update is called once per frame
	void Update () {
		// strikeCounter is 0 when no strike is under way. Otherwise it counts frames: at 15 it
		// shows the strike and counts the kill, and at 30 it destroys the soldier.
		if (strikeCounter > 0) {
			strikeCounter++;
			if(strikeCounter==15){
				isairfire=true;
				DeadEnemyCountScritp.deadEnemy++;
			}
			if(strikeCounter==30){
				strikeCounter=0;
				isairfire=false;
				Destroy(gameObject);
			}
				}
		if (isairfire) {
			transform.FindChild("Pelvis").gameObject.SetActive(false);
			transform.FindChild("Soldier").gameObject.SetActive(false);
			transform.FindChild("ArtilleryStrike").gameObject.SetActive(true);
				}
		
		ray = uicam.ScreenPointToRay (Input.mousePosition);
		// Every soldier not already struck runs this on the same click, so each one spends a
		// missile until none are left. Two missiles strike two soldiers at once.
		if (Physics.Raycast (ray, out hit)) {
			if(Input.GetMouseButtonDown(0)){
			if(hit.collider.name=="airfire"&&strikeCounter==0)
					{
				if(GAMEStates.missiles>=1)
				{
					GAMEStates.missiles--;
					strikeCounter=1;
				}
							else if(DeadEnemyCountScritp.totalEnimies<16)
							{
								GameObject exp=Instantiate(u,u.transform.position,Quaternion.identity) as GameObject;
								
								Destroy(exp,1);
							}
							
							
					}
				}
		}
		
		
		// Movement and facing happen only while time runs at normal speed, so pause and end
		// screens freeze them.
		if(istransform&&Time.timeScale==1)
		{
			transform.Translate(0,0,0.2f);
		}
		else if(Time.timeScale==1)
		{
			transform.LookAt(player);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		
		if (other.name == "Enemycolider") {

			
						istransform=false;
			GetComponent<Animation>().Stop();
						transform.LookAt(player.transform);
						GetComponent<Rigidbody>().isKinematic=true;
						fireanimationStart();
				}

	}
	
	
	private void fireanimationStart()
	{
		gameObject.GetComponent<Animation> ().Play (fire.name);
						gameObject.GetComponent<Animation> ().wrapMode = WrapMode.Once;
		
		gun.Shoot (transform, player);

						StartCoroutine ("StopAni", gameObject.GetComponent<Animation> ()[fire.name].length);
	
	}
	private void sitanimationStart()
	{
		firecounter=0;
		gameObject.GetComponent<Animation> ().Play (sit.name);
						gameObject.GetComponent<Animation> ().wrapMode = WrapMode.Once;
						StartCoroutine ("StopAni", gameObject.GetComponent<Animation> ()[sit.name].length+1);

	}

	/// <summary>
	/// Waits the clip length plus 3 seconds. The trigger's shot plus three more fire clips run
	/// before the first sit. A sit resets firecounter to 0, so each later cycle has three fire
	/// clips.
	/// </summary>
	IEnumerator StopAni(float t) {
		yield return new WaitForSeconds(t+3);
		firecounter++;
		if (firecounter < 4) {
						fireanimationStart ();		
				} else {
			sitanimationStart ();		
				}
	}
	
	
}
