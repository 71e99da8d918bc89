/*
 * Clamps this object's yaw every frame to the ranges 0 to 40 and 320 to 360 degrees.
 */
using UnityEngine;

public class PlayerrottationHandling : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {

		if (transform.eulerAngles.y <= 40) {

				}
				if (transform.eulerAngles.y > 40) {
						if (transform.eulerAngles.y < 320) {
				// Out-of-range yaw snaps to one edge, split at 200: 100 becomes 40, and 250
				// becomes 320.
				if (transform.eulerAngles.y<200)	{
								transform.eulerAngles = new Vector3 (transform.eulerAngles.x, 40, transform.eulerAngles.z);
						}
				if(transform.eulerAngles.y>=200){
					transform.eulerAngles = new Vector3 (transform.eulerAngles.x, 320, transform.eulerAngles.z);
				}
				}
				}
		if (transform.eulerAngles.y >= 320) {
				}
	}
}
