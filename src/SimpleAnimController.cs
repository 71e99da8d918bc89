using UnityEngine;

/// <summary>
/// Walks the side-move avatar. RestValue starts the walk clip; on reaching the point that
/// PlayerMovement2 chose, the clip stops and control goes back to the player once.
/// </summary>
public class SimpleAnimController : MonoBehaviour {
	public PlayerMovement2 movement;
	public AnimationClip walk;
	private bool iswalk=false;

	void Update () {
		if (iswalk && Vector3.Distance (transform.position, movement.positon.transform.position) < 0.01f) {
			iswalk=false;
			GetComponent<Animation>().Stop();
			movement.ChangeState(true);
		}
	}

	public void RestValue(){
		GetComponent<Animation>().Play(walk.name);
		iswalk=true;
	}
}
