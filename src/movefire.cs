/*
 * Moves this object along its local y axis at Speed units per second. It shows blast on hitting a
 * hurdle and hides bullet's skinned mesh on entering a Finish trigger.
 */
using UnityEngine;
using System.Collections;

public class movefire : MonoBehaviour {
	public GameObject blast;
	public GameObject bullet;

	public float Speed = 50f;

	
	void Start () {
		
	}
	
	void Update () {
		transform.Translate (0,Speed *Time.deltaTime,0 );
	}

	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "hurdle") {
			blast.SetActive(true);
		}
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Finish") {
			bullet.gameObject.GetComponent<SkinnedMeshRenderer> ().enabled = false;
		}
	}
	IEnumerator failcall()
	{		
		yield return new WaitForSeconds (0.5F);
		blast.SetActive(false);
	}
}
