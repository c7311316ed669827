// Stands in for the countdown animation of the gameplay scene, which is not part of this project:
// each time the countdown object becomes active it hides GameOverText, and shows it 3 s later.
// plainfunction and SceneGenerator take GameOverText showing as the end of the countdown.
using UnityEngine;

public class countdownclip : MonoBehaviour {
	public GameObject GameOverText;

	void OnEnable () {
		GameOverText.SetActive (false);
		Invoke ("show", 3f);
	}

	void show () {
		GameOverText.SetActive (true);
	}
}
