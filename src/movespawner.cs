/*
 * Moves this object forward along local z at a speed set by gameplay.fastspeed, and zeroes that
 * level once gameplay.failbool is set.
 */
using UnityEngine;

public class movespawner : MonoBehaviour {

	public float Speed = 5f;
	
	void Start () {
		
	}
	
	void Update () {
		// Levels 1 to 6 map to speeds 6 to 11; any other level keeps the last Speed.
		if (gameplay.fastspeed == 1)
		{
			this.Speed = 6f;
		}
		if (gameplay.fastspeed == 2)
		{
			this.Speed = 7f;
		}
		if (gameplay.fastspeed == 3)
		{
			this.Speed = 8f;
		}
		if (gameplay.fastspeed == 4)
		{
			this.Speed = 9f;
		}
		if (gameplay.fastspeed == 5)
		{
			this.Speed = 10f;
		}
		if (gameplay.fastspeed == 6)
		{
			this.Speed = 11f;
		}
		transform.Translate (0,0, this.Speed *Time.deltaTime );
       if (gameplay.failbool)
		{
			gameplay.fastspeed=0;
		}
	}
}
