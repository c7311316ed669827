/*
 * Drops a random prefab from couples at x = 0, y = 3.65, first after 0.5 seconds and then every 2
 * seconds, parenting it under the Scene-tagged object and destroying it after 60 seconds.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {

    GameObject target;
    public GameObject[] couples;
    int coupleNo;
    public float maxpos;
    public float delayTimer;
    float timer;
    int count;

    void Start () 
	{
        count = 1;
        delayTimer = 0.5f;
        timer = delayTimer;
        target = GameObject.FindGameObjectWithTag("Scene");
	}
	
	void Update () 
	{
        if (count == 1)
        {
            timer -= Time.deltaTime;

            if (timer <= 0)
            {
                transform.position = new Vector3(Mathf.Clamp(Time.time, 0, 0), 3.65f, transform.position.z);
                // Integer Range excludes 13, so couples needs at least 13 entries.
                coupleNo = Random.Range(0, 13);
                GameObject starfile = Instantiate(couples[coupleNo], transform.position, transform.rotation);
                starfile.transform.parent = target.transform;
                Destroy(starfile, 60.0f);
                delayTimer = 2.0f;
                timer = delayTimer;
            }
        }
		
	}
}
