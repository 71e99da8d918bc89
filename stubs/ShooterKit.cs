// Stand-ins for the first-person shooter kit the game was built on: its input controller and gun
// handler. Plain: a shot is a ray along the FPS camera, nothing is drawn.
using UnityEngine;

/// While enabled, Space fires through the GunHanddle beside it and the arrow keys turn the player.
public class FPSInputController : MonoBehaviour {
	void Update () {
		if (Input.GetKeyDown (KeyCode.Space)) {
			GetComponent<GunHanddle> ().Shoot ();
		}
		if (Input.GetKeyDown (KeyCode.LeftArrow)) {
			transform.eulerAngles -= new Vector3 (0, 5, 0);
		}
		if (Input.GetKeyDown (KeyCode.RightArrow)) {
			transform.eulerAngles += new Vector3 (0, 5, 0);
		}
	}
}

/// Holds the guns (one active) and the FPS camera they aim along.
public class GunHanddle : MonoBehaviour {
	public GameObject[] guns;
	public Camera fpscam;
	private int gun = 0;

	public void SwitchGun () {
		guns [gun].SetActive (false);
		gun = (gun + 1) % guns.Length;
		guns [gun].SetActive (true);
		Ongamecomplete ();
	}

	public void Zoom () {
		fpscam.fieldOfView = fpscam.fieldOfView == 60 ? 20 : 60;
	}

	public void Ongamecomplete () {
		fpscam.fieldOfView = 60;
	}

	/// A hit on a soldier's head, body or legs shows his health and tells it the zone.
	public void Shoot () {
		RaycastHit hit;
		if (Physics.Raycast (new Ray (fpscam.transform.position, fpscam.transform.forward), out hit)) {
			string zone = hit.collider.name;
			if (zone == "head" || zone == "body" || zone == "legs") {
				Transform root = hit.collider.transform;
				while (root.parent != null) {
					root = root.parent;
				}
				GameObject health = root.FindChild ("health").gameObject;
				health.SetActive (true);
				health.GetComponent<EnemyHealthScript> ().resetvalues (zone == "head", zone == "body", zone == "legs");
			}
		}
	}
}
