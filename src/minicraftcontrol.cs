using UnityEngine;

/// <summary>
/// On each plane: the tilt steers it within the lanes, a star pays 10 into the balance and a
/// hurdle brings it down.
/// </summary>
public class minicraftcontrol : MonoBehaviour {
	public GameObject blast;
	public float Speed = 10f;

	void Start () {

	}

	void Update () {
		transform.Translate (Input.acceleration.x * Speed * Time.deltaTime, Input.acceleration.y * Speed * Time.deltaTime, 0);
		// The lanes that the spawners use run from x -6 to 5.17 and y -2.56 to 6.23.
		transform.position = new Vector3 (Mathf.Clamp (transform.position.x, -6f, 5.17f), Mathf.Clamp (transform.position.y, -2.56f, 6.23f), transform.position.z);
	}

	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "Finish") {
			gameplay.cash = true;
			gameplay.s += 10;
			PlayerPrefs.SetFloat ("highscore", gameplay.s);
			// SceneGenerator refreshes the balance label from storage.
			gameplay.scoreupadte = true;
		}
		if (col.gameObject.tag == "hurdle") {
			blast.SetActive (true);
			gameplay.failbool = true;
		}
	}
}
