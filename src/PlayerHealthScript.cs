/*
 * Shows the static playerhealth halved and never below 0, turns the text red under 20, and calls
 * GAMEStates.isfailed every frame while health is 0 or less. Integer division makes 200 show 100
 * and 19 show 9.
 */
using UnityEngine;

public class PlayerHealthScript : MonoBehaviour {
	public static int playerhealth=200;
	private int checkplayerhealth;
	public GameObject player;
	public TextMesh health;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		checkplayerhealth = playerhealth / 2;
		if (checkplayerhealth <= 0) {
			checkplayerhealth=0;		
		}
		health.text = checkplayerhealth.ToString ();
		if (playerhealth < 20) {
						health.color=Color.red;
				}
		if (playerhealth <= 0) {
			gameObject.GetComponent<GAMEStates>().isfailed();
				}
	}
}
