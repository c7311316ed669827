/*
 * Spawns a random prefab from couples under the Scene-tagged object at one of five fixed points on
 * this object's z. The first spawn comes after 0.5 seconds and later ones every 2 seconds, with a
 * new point picked at random after each spawn and each copy destroyed after 60 seconds.
 */
using UnityEngine;

public class Spawner1 : MonoBehaviour {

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
        timer -= Time.deltaTime;

        if (timer <= 0)
        {
            // Clamp with equal bounds returns that bound whatever Time.time is, so count picks a
            // fixed point: 1 gives (0, 3.65), 2 gives (5.17, 6.23).
            if (count == 1)
            {
                transform.position = new Vector3(Mathf.Clamp(Time.time, 0, 0), 3.65f, transform.position.z);
            }
            if (count == 2)
            {
                transform.position = new Vector3(Mathf.Clamp(Time.time, 5.17f, 5.17f), 6.23f, transform.position.z);
            }
            if (count == 3)
            {
                transform.position = new Vector3(Mathf.Clamp(Time.time, -6f, -6f), 6.23f, transform.position.z);
            }
            if (count == 4)
            {
                transform.position = new Vector3(Mathf.Clamp(Time.time, -3.06f, -3.06f), 0f, transform.position.z);
            }
            if (count == 5)
            {
                transform.position = new Vector3(Mathf.Clamp(Time.time, 2.8f, 2.8f), 1.25f, transform.position.z);
            }

            coupleNo = Random.Range(0, 15);
            GameObject starfile = Instantiate(couples[coupleNo], transform.position, transform.rotation);
            starfile.transform.parent = target.transform;
            Destroy(starfile, 60.0f);
            delayTimer = 2.0f;
            // Integer Range(1, 6) yields 1 to 5, one per position case; Range(0, 15) likewise
            // needs 15 entries in couples.
            count = Random.Range(1, 6);
            timer = delayTimer;
        }
    }
}
