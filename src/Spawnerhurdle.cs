/*
 * Drops a randomly chosen couples prefab at one of five fixed spots: first after 0.5 s, then every
 * 2 s. Each drop is parented under the object tagged Scene and destroyed after 60 s. The private
 * count field picks the spot for the next drop and is redrawn after every drop, while timer holds
 * the remaining wait.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class Spawnerhurdle : MonoBehaviour {
	/// <summary>
	/// Found by tag in Start; every spawned copy becomes its child.
	/// </summary>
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
	
	/// <summary>
	/// Only the block whose number equals count runs down the timer. Blocks are tested in order, so
	/// if a drop draws a higher count, that block runs in the same frame and takes one more
	/// deltaTime off the fresh 2 s wait.
	/// </summary>
	void Update () {
		if (count==1) {


			this.timer -= Time.deltaTime;
			if (this.timer <= 0.0f) 
			{
				// Clamp with equal bounds always returns that bound, so Time.time has no effect
				// and x is always 0 here.
				transform.position = new Vector3 (Mathf.Clamp (Time.time, 0, 0), 3.65f, transform.position.z);
				// The integer overload excludes 6 and gives 0 to 5, so couples must hold at least
				// six prefabs.
				coupleNo = Random.Range (0, 6);



				var drop = Instantiate (couples [coupleNo], transform.position, transform.rotation);
				drop.transform.parent=target.transform;
				Destroy (drop, 60f);
				this.delayTimer = 2.0f;
				// Draws the next lane; the integer overload yields 1 to 5.
				count = Random.Range (1, 6);
				this.timer = this.delayTimer;
			}

		}
		if (count==2) {


			this.timer -= Time.deltaTime;
			if (this.timer <= 0.0f) 
			{
				transform.position = new Vector3 (Mathf.Clamp (Time.time, 5.17f, 5.17f), 6.23f, transform.position.z);
				coupleNo = Random.Range (0, 6);



				var drop = Instantiate (couples [coupleNo], transform.position, transform.rotation);
				drop.transform.parent=target.transform;
				Destroy (drop, 60f);
				this.delayTimer = 2.0f;
				count = Random.Range (1, 6);
				this.timer = this.delayTimer;
			}
			
		}
		if (count==3) {


			this.timer -= Time.deltaTime;
			if (this.timer <= 0.0f) 
			{
				transform.position = new Vector3 (Mathf.Clamp (Time.time, -6.0f, -6f), 6.23f, transform.position.z);
				coupleNo = Random.Range (0, 6);



				var drop = Instantiate (couples [coupleNo], transform.position, transform.rotation);
				drop.transform.parent=target.transform;
				Destroy (drop, 60f);
				this.delayTimer = 2.0f;
				count = Random.Range (1, 6);
				this.timer = this.delayTimer;
			}
			
		}
		if (count==4) {


			this.timer -= Time.deltaTime;
			if (this.timer <= 0.0f) 
			{
				transform.position = new Vector3 (Mathf.Clamp (Time.time, -3.06f, -3.06f), 0f, transform.position.z);
				coupleNo = Random.Range (0, 6);



				var drop = Instantiate (couples [coupleNo], transform.position, transform.rotation);
				drop.transform.parent=target.transform;
				Destroy (drop, 60f);
				this.delayTimer = 2.0f;
				count = Random.Range (1, 6);
				this.timer = this.delayTimer;
			}
			
		}
		if (count==5) {


			this.timer -= Time.deltaTime;
			if (this.timer <= 0.0f) 
			{
				transform.position = new Vector3 (Mathf.Clamp (Time.time, 2.80f, 2.8f), 1.25f, transform.position.z);
				coupleNo = Random.Range (0, 6);



				var drop = Instantiate (couples [coupleNo], transform.position, transform.rotation);
				drop.transform.parent=target.transform;
				Destroy (drop, 60f);
				this.delayTimer = 2.0f;
				count = Random.Range (1, 6);
				this.timer = this.delayTimer;
			}
			
		}
	}
}
