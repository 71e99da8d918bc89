/*
 * Tracks one soldier's health from hit flags that resetvalues sets and the next Update applies. It
 * swaps the health-bar sprite to match, and on death it swaps the soldier model for its dead
 * version, raises the shared dead-enemy count and later destroys the whole soldier. The object
 * this runs on hides itself 40 frames after it is made active, unless a death is under way.
 */
using UnityEngine;

public class EnemyHealthScript :MonoBehaviour {
	private int showCounter=0;
	public Sprite[] enemypower;
	private bool shoothead=false,shootbody=false,shootlegs=false;
	private int deathCounter=1;
	/// <summary>
	/// Health counts down from 6. Values 6 to 1 pick enemypower[0] to [5], so that array needs at
	/// least six sprites.
	/// </summary>
	private int power=6;
	private SpriteRenderer health;
	public AudioClip dead,headdead;
	// Use this for initialization
	void Start () {
		health = transform.FindChild ("bar-2").GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (gameObject.activeSelf) {
			showCounter++;
			if(showCounter==40){
				showCounter=0;
				gameObject.SetActive(false);
			}
		}
		// A head hit zeroes power whatever it was, so it always leads to the death branch below.
		if (shoothead) {
			shoothead=false;
			GetComponent<AudioSource>().Stop();
			GetComponent<AudioSource>().clip=headdead;
			GetComponent<AudioSource>().Play();
			power=0;
		}
		if(shootbody){
			shootbody=false;
			power=power-2;
			GetComponent<AudioSource>().Stop();
			// Example: from 6, a body hit leaves 4 and plays the hit sound again. From 4 it leaves
			// 2, which is not above 2, so the sound stays stopped.
			if(power>2){
				GetComponent<AudioSource>().Play();
			}
			
		}
		if (shootlegs) {
			shootlegs=false;
			power=power-1;
			GetComponent<AudioSource>().Stop();
			if(power>1){
				GetComponent<AudioSource>().Play();
			}
			
		}
		switch (power) {
						case 6:
								health.sprite = enemypower [0];
								break;
						case 5:
								health.sprite = enemypower [1];
								break;
						case 4:
								health.sprite = enemypower [2];
								break;
						case 3:
								health.sprite = enemypower [3];
								break;
						case 2:
								health.sprite = enemypower [4];
								break;
						case 1:
								health.sprite = enemypower [5];
								break;
						case 0:
			
			// deathCounter==1 lets the death step run once. After it, deathCounter counts frames toward
			// removal.
			if(deathCounter==1){
				health.gameObject.SetActive(false);
				transform.parent.FindChild("Pelvis").gameObject.SetActive(false);
				transform.parent.FindChild("Soldier").gameObject.SetActive(false);
				transform.parent.FindChild("Soldierd").gameObject.SetActive(true);
				Destroy(transform.parent.GetComponent<SoldierScript>());
				DeadEnemyCountScritp.deadEnemy++;
				deathCounter=2;
				showCounter=0;
			}
								break;
						// Negative power lands here: for example, 1 after a body hit gives -1. The
						// dead clip is skipped if the head-shot clip is already set.
						default:
			if(deathCounter==1){
				transform.parent.FindChild("Pelvis").gameObject.SetActive(false);
				transform.parent.FindChild("Soldier").gameObject.SetActive(false);
				transform.parent.FindChild("Soldierd").gameObject.SetActive(true);
				health.gameObject.SetActive(false);
				Destroy(transform.parent.GetComponent<SoldierScript>());
				DeadEnemyCountScritp.deadEnemy++;
				if(GetComponent<AudioSource>().clip!=headdead)
				{
					GetComponent<AudioSource>().Stop();
					GetComponent<AudioSource>().clip=dead;
					GetComponent<AudioSource>().Play();
				}
				deathCounter=2;
				showCounter=0;
			}
								break;
						}
		
		// Holding showCounter at 0 keeps the self-hide from firing. When deathCounter goes from 2 to
		// 100, roughly 98 frames, the whole soldier is destroyed.
		if(deathCounter>1){
			deathCounter++;
			showCounter=0;
			if(deathCounter==100){
				deathCounter=0;
				Destroy(transform.parent.gameObject);
			}
		}
	}

	public void resetvalues(bool head,bool body,bool legs){
		shoothead = head;
		shootbody = body;
		shootlegs = legs;

	}
}
