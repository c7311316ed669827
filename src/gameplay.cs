using UnityEngine;

/// <summary>
/// The gameplay scene's own script. Holds the state that the other scripts share through static
/// fields, flies only the plane chosen on the vehicle screen, raises the level every
/// environmentTime seconds and opens the result screen once fail is raised.
/// </summary>
public class gameplay : MonoBehaviour {
	public static float s;
	public static bool fail;
	public static int failad;
	public static int fastspeed;
	public static bool failbool;
	public static bool cash;
	public static int Scount;
	public static bool environmentCheck;
	public static bool scoreupadte;
	public static int count;
	public static bool cuntdown;
	public GameObject jet1;
	public GameObject jet2;
	public GameObject jet3;
	public GameObject jet4;
	public GameObject jet5;
	public GameObject failpanel;
	public float environmentTime = 10f;
	float timer;
	bool once;

	void Start () {
		// Static fields outlive a scene reload, so each run starts from level 0.
		fail = false;
		count = 0;
		fastspeed = 0;
		jet1.SetActive (Car.c1);
		jet2.SetActive (Car.c2);
		jet3.SetActive (Car.c3);
		jet4.SetActive (Car.c4);
		jet5.SetActive (Car.c5);
	}

	void Update () {
		// The level clock stops while the plane is down and during the resume countdown. Each
		// level brings the next scenery piece (SceneGenerator) and a faster speed.
		if (!failbool && !cuntdown) {
			timer += Time.deltaTime;
			if (timer >= environmentTime) {
				timer = 0;
				count++;
				environmentCheck = true;
				fastspeed++;
			}
		}
		// failad counts the fails once each, so failcomplete can show its ads on every third.
		if (fail && !once) {
			failad++;
			failpanel.SetActive (true);
			once = true;
		}
	}

	void LateUpdate () {
		// timer and uiManager both count a star in Update; it is cleared once all have seen it.
		cash = false;
	}
}
