/*
 * Shows the static kill and target counts on two text meshes each frame, never showing more kills
 * than the target. While kills are at or above the target, it calls GAMEStates completion every
 * frame.
 */
using UnityEngine;

public class DeadEnemyCountScritp : MonoBehaviour {
	public static int deadEnemy = 0;
	public static int totalEnimies = 6;
	public TextMesh ke;
	public TextMesh te;
	void Start () {
	
	}


	void Update () {
		if(deadEnemy <= totalEnimies){
			ke.text = deadEnemy.ToString();
			te.text = totalEnimies.ToString();
			}
		else{
			ke.text = totalEnimies.ToString();
			te.text = totalEnimies.ToString ();
		}
		if(totalEnimies <= deadEnemy){
			gameObject.GetComponent<GAMEStates>().iscomplete();
		}
			
	}
}
