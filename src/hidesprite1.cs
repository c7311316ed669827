/*
 * When an object tagged hurdle collides with this one, its mesh renderer and mesh collider are
 * disabled.
 */
using UnityEngine;

public class hidesprite1 : MonoBehaviour {
	
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	void OnCollisionEnter(Collision col)
	{
		
		if (col.gameObject.tag == "hurdle") {
			col.gameObject.GetComponent<MeshRenderer> ().enabled = false;
			col.gameObject.GetComponent<MeshCollider> ().enabled = false;
			
			
		}
	}
}
