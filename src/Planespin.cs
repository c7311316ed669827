using UnityEngine;

/// <summary>
/// Spins the plane about z while enabled; plainfunction turns it on and off.
/// </summary>
public class Planespin : MonoBehaviour {
	public float Speed = 360f;

	void Start () {

	}

	void Update () {
		transform.Rotate (0, 0, Speed * Time.deltaTime);
	}
}
