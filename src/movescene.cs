/*
 * Slides this object backwards along local z each frame, at a speed set by gameplay.fastspeed.
 */
using UnityEngine;

public class movescene : MonoBehaviour {
	bool fast;
	public float Speed = 30f;
	
	void Start () {

	}
	
	void Update () {

		// Level 1 gives 35, each level adds 5, and 6 or above gives 60; level 0 keeps the last
		// Speed.
		if (gameplay.fastspeed == 1)
		{
			this.Speed = 35f;
		}
		if (gameplay.fastspeed == 2)
		{
			this.Speed = 40f;
		}
		if (gameplay.fastspeed == 3)
		{
			this.Speed = 45f;
		}
		if (gameplay.fastspeed == 4)
		{
			this.Speed = 50f;
		}
		if (gameplay.fastspeed == 5)
		{
			this.Speed = 55f;
		}
		if (gameplay.fastspeed >= 6)
		{
			this.Speed = 60f;
		}

		transform.Translate (0,0, -this.Speed *Time.deltaTime );
     
      if (gameplay.failbool)
		{
			gameplay.fastspeed=0;
		}
	}
}
