/*
 * After 0.5 s and then every 2 s, drops couples[0] at x 0, y 3.65 under the Scene-tagged object,
 * and destroys the copy after 60 s.
 */
using UnityEngine;

public class shadowSpawner : MonoBehaviour {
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
		if (count==1) {


			this.timer -= Time.deltaTime;
			if (this.timer <= 0.0f) 
			{
				transform.position = new Vector3 (Mathf.Clamp (Time.time, 0, 0), 3.65f, transform.position.z);
				// Integer Range(0, 1) only returns 0, and count stays 1, so the same prefab and
				// spot repeat on every drop.
				coupleNo = Random.Range (0, 1);



				var drop = Instantiate (couples [coupleNo], transform.position, transform.rotation);
				drop.transform.parent=target.transform;
				Destroy (drop, 60f);
				this.delayTimer = 2.0f;
				this.timer = this.delayTimer;
			}
			
		}
	}
}
