using UnityEngine;

/// <summary>
/// The enemy soldier's gun. Each shot costs the player 10 health unless the player sits in cover.
/// </summary>
public class EnemyGunScript : MonoBehaviour {

	public void Shoot(Transform enemy, Transform player){
		if (!GAMEStates.issita) {
			PlayerHealthScript.playerhealth -= 10;
		}
	}
}
