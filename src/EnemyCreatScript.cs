/*
 * Places one Enemy at each location, 200 frames apart, each facing the look target at the same
 * index. After all are placed, it respawns any enemy that has been destroyed.
 */
using UnityEngine;

public class EnemyCreatScript : MonoBehaviour {
	public GameObject Enemy;
	public Transform[] locations;
	public Transform[] look;
	public Transform player;
	private Transform locat;
	private int spawnTimer ;
	private int spawnIndex;
	/// <summary>
	/// Holds at most 8 enemies, so locations can have at most 8 entries, and look needs at least as
	/// many entries as locations.
	/// </summary>
	GameObject[] Enem = new GameObject[8];
	
	void Start () {
		
	}

	void Update () {
		if(spawnIndex<locations.Length){
		if(spawnTimer == 0){
				spawnTimer++;
				Enem[spawnIndex] = Instantiate(Enemy , locations[spawnIndex].position , Quaternion.identity) as GameObject;
				Enem[spawnIndex].transform.LookAt(look[spawnIndex]);
				spawnIndex++;
			}
			if(spawnTimer>0){
				spawnTimer++;
				// The timer starts at 0, spawns, then counts up to 200 and goes back to 0, so
				// spawns are 200 frames apart.
				if(spawnTimer == (200)){
					spawnTimer = 0;
				}
			}
		}
		if(spawnIndex >= locations.Length){
			for(int e=0;e<locations.Length;e++){
				// A destroyed enemy compares equal to null in Unity, so its slot is filled again.
				if(Enem[e] == null){
				Enem[e] = Instantiate(Enemy , locations[e].position , Quaternion.identity) as GameObject;
				}
			Enem[e].transform.LookAt(look[e]);
			}

		}
	}
}
