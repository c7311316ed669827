/*
 * Hides the sprite and disables the box collider of any object tagged Finish or shadowsprite that
 * collides with this one.
 */
using UnityEngine;

public class destroyextrasprite : MonoBehaviour {
	
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	void OnCollisionEnter(Collision col)
	{
		
		if (col.gameObject.tag == "Finish"||col.gameObject.tag=="shadowsprite") {
			col.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			
			
		}
	}
}
