using UnityEngine;
using System.Collections;

public class animation : MonoBehaviour {
	public AnimationClip excArmAnimation,excArmAnimation2;
	public GameObject excArm,truck,truckdummy,exedummy,mudInMouth,mudInDumper;
	public GameObject camera2;

	public bool mudok=false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	
	}
	
	/// <summary>
	/// Reaching park1 plays the first arm clip, schedules StopAni for its length and freezes the body.
	/// </summary>
	void OnTriggerEnter(Collider coll){

		if (coll.gameObject.name == "park1") {

						excArm.GetComponent<Animation> ().Play (excArmAnimation.name);
						excArm.GetComponent<Animation> ().wrapMode = WrapMode.Once;
						StartCoroutine ("StopAni", excArm.GetComponent<Animation> ()[excArmAnimation.name].length);
			
						GetComponent<Rigidbody> ().isKinematic = true;

				}

		// Only after mudok is set. Hiding the trigger lets this run once.
		if (coll.gameObject.name == "park2"&&mudok) {
			
			coll.GetComponent<Collider>().gameObject.SetActive(false);
			excArm.GetComponent<Animation> ().Play (excArmAnimation2.name);
						excArm.GetComponent<Animation> ().wrapMode = WrapMode.Once;
						StartCoroutine ("StopAni2", excArm.GetComponent<Animation> ()[excArmAnimation2.name].length);
						GetComponent<Rigidbody> ().isKinematic = true;
			
				}

		
	}

	/// <summary>
	/// Shows the mud and sets mudok a second before the clip ends, which enables park2.
	/// </summary>
	IEnumerator StopAni(float t) {
		yield return new WaitForSeconds(t-1);
				mudInMouth.SetActive (true);
				mudok = true;
				yield return new WaitForSeconds(t);
	}

	/// <summary>
	/// A second before the second arm clip ends, the mud leaves the mouth and shows in the dumper.
	/// </summary>
	IEnumerator StopAni2(float t) {
		yield return new WaitForSeconds(t-1);
				mudInMouth.SetActive (false);
				mudInDumper.SetActive (true);
	}

}
