/*
 * When an object tagged Finish collides with this one, its sprite renderer and box collider are
 * disabled.
 */
using UnityEngine;

public class hidesprite : MonoBehaviour {
	
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	void OnCollisionEnter(Collision col)
	{
		
		if (col.gameObject.tag == "Finish") {
			col.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			
			
		}
	}
}
