using UnityEngine;

public class lookat : MonoBehaviour {
	public Transform firstlocation,secondlocation,thirdlocation;
	// Use this for initialization
	void Start () {
		// The integer max is exclusive, so 0, 1 and 2 are each equally likely.
		int i = Random.Range (0, 3);
		if (i == 0) {
			transform.LookAt(firstlocation);		
				}
		else if(i==1)
		{
			transform.LookAt(secondlocation);
			
		}
		else if(i==2)
		{
			transform.LookAt(thirdlocation);
			
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
