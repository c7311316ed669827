/*
 * firefunction spawns the fire prefab at this object's position and rotation, and destroys the
 * copy after 4 seconds.
 */
using UnityEngine;

public class firespawner : MonoBehaviour {
	public GameObject fire;
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	public void firefunction()
	{
		transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		var drop = Instantiate (fire, transform.position, transform.rotation);
		Destroy(drop,4f);
	}
}
