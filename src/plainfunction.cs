/*
 * Switches five objects, p1 to p5, through their Planespin and minicraftcontrol components. Start
 * turns both components off and shows only objectmain. The first frame in which GameOverText is
 * active and enabled turns minicraftcontrol on and swaps objectmain for object1 and object2.
 * spinfunction turns Planespin on; spinfunctionleft turns it off and resets rotation.
 */
using UnityEngine;
using UnityEngine.UI;

public class plainfunction : MonoBehaviour {
	public GameObject p1;
	public GameObject p2;
	public GameObject p3;
	public GameObject p4;
	public GameObject p5;
	public GameObject object1;
	public GameObject object2;
	public GameObject objectmain;
	public Text GameOverText;
	/// <summary>
	/// True from Start until the one-time switch in Update runs, so that switch happens at most
	/// once.
	/// </summary>
	bool cntdown;
	void Start () {
		p1.gameObject.GetComponent<Planespin> ().enabled = false;
		p2.gameObject.GetComponent<Planespin> ().enabled = false;
		p3.gameObject.GetComponent<Planespin> ().enabled = false;
		p4.gameObject.GetComponent<Planespin> ().enabled = false;
		p5.gameObject.GetComponent<Planespin> ().enabled = false;

		p1.gameObject.GetComponent<minicraftcontrol> ().enabled = false;
		p2.gameObject.GetComponent<minicraftcontrol> ().enabled = false;
		p3.gameObject.GetComponent<minicraftcontrol> ().enabled = false;
		p4.gameObject.GetComponent<minicraftcontrol> ().enabled = false;
		p5.gameObject.GetComponent<minicraftcontrol> ().enabled = false;
		object1.SetActive(false);
		object2.SetActive(false);
		objectmain.SetActive(true);
		cntdown=true;
	}
	
	void Update () {
		// isActiveAndEnabled needs both the Text component enabled and its GameObject active in
		// the hierarchy.
		if (cntdown && GameOverText.isActiveAndEnabled ) {

			p1.gameObject.GetComponent<minicraftcontrol>().enabled= true;
			p2.gameObject.GetComponent<minicraftcontrol>().enabled= true;
			p3.gameObject.GetComponent<minicraftcontrol>().enabled = true;
			p4.gameObject.GetComponent<minicraftcontrol>().enabled = true;
			p5.gameObject.GetComponent<minicraftcontrol>().enabled = true;
			object1.SetActive(true);
			object2.SetActive(true);
			objectmain.SetActive(false);
			cntdown=false;
		}
	}
	public void spinfunction()
	{
		p1.gameObject.GetComponent<Planespin> ().enabled = true;
		p2.gameObject.GetComponent<Planespin> ().enabled = true;
		p3.gameObject.GetComponent<Planespin> ().enabled = true;
		p4.gameObject.GetComponent<Planespin> ().enabled = true;
		p5.gameObject.GetComponent<Planespin> ().enabled = true;
	}
	public void spinfunctionleft()
	{
	

		p1.gameObject.GetComponent<Planespin> ().enabled = false;
		// Sets each object's local rotation back to zero, so it does not keep whatever angle it
		// had when its Planespin was disabled.
		p1.transform.localEulerAngles = new Vector3(0,0,0);
		p2.gameObject.GetComponent<Planespin> ().enabled = false;
		p2.transform.localEulerAngles = new Vector3(0,0,0);
		p3.gameObject.GetComponent<Planespin> ().enabled = false;
		p3.transform.localEulerAngles = new Vector3(0,0,0);
		p4.gameObject.GetComponent<Planespin> ().enabled = false;
		p4.transform.localEulerAngles = new Vector3(0,0,0);
		p5.gameObject.GetComponent<Planespin> ().enabled = false;
		p5.transform.localEulerAngles = new Vector3(0,0,0);
	}
}
