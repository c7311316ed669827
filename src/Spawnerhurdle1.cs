/*
 * After 0.5 s and then every 2 s, drops one of the first three couples prefabs at x 0 and y 0, 3.6
 * or -2.56, chosen by count. Each copy is parented under the Scene-tagged object and destroyed
 * after 60 s.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Spawnerhurdle1 : MonoBehaviour {
	private GameObject target;
	public GameObject[] couples;
	private int coupleNo;
	public float maxpos;
	public float delayTimer;
	private float timer;
	private int count;
	void Start () {
		count=1;
		this.delayTimer = 0.5f;
		this.timer = this.delayTimer;
		target=GameObject.FindGameObjectWithTag("Scene");
	}
	
	void Update () {
		// Blocks run in order, so a drop that draws a higher count lets that block take another
		// deltaTime off the new wait in the same frame.
		if (count==1) {


			this.timer -= Time.deltaTime;
			if (this.timer <= 0.0f) 
			{
				transform.position = new Vector3 (Mathf.Clamp (Time.time, 0, 0), 0f, transform.position.z);
				// Gives 0 to 2, so couples needs at least three entries.
				coupleNo = Random.Range (0, 3);



				var drop = Instantiate (couples [coupleNo], transform.position, transform.rotation);
				drop.transform.parent=target.transform;
				Destroy (drop, 60f);
				this.delayTimer = 2.0f;
				// The upper bound is excluded, so the next lane is 1 to 3.
				count = Random.Range (1, 4);
				this.timer = this.delayTimer;
			}
			
		}
		if (count==2) {


			this.timer -= Time.deltaTime;
			if (this.timer <= 0.0f) 
			{
				transform.position = new Vector3 (Mathf.Clamp (Time.time, 0, 0), 3.6f, transform.position.z);
				coupleNo = Random.Range (0, 3);



				var drop = Instantiate (couples [coupleNo], transform.position, transform.rotation);
				drop.transform.parent=target.transform;
				Destroy (drop, 60f);
				this.delayTimer = 2.0f;
				count = Random.Range (1, 4);
				this.timer = this.delayTimer;
			}
		}
		if (count==3) {


			this.timer -= Time.deltaTime;
			if (this.timer <= 0.0f) 
			{
				transform.position = new Vector3 (Mathf.Clamp (Time.time, 0, 0), -2.56f, transform.position.z);
				coupleNo = Random.Range (0, 3);



				var drop = Instantiate (couples [coupleNo], transform.position, transform.rotation);
				drop.transform.parent=target.transform;
				Destroy (drop, 60f);
				this.delayTimer = 2.0f;
				count = Random.Range (1, 4);
				this.timer = this.delayTimer;
			}
		}
	}
}
