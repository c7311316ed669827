/*
 * Result screen that shows the fail object when gameplay.fail is set and offers restart, home and
 * rate actions.
 */
using UnityEngine;

public class failcomplete : MonoBehaviour {
	public GameObject fail;
	bool once;
	void Start(){
		Time.timeScale = 1;
		once = true;
		if (gameplay.fail == true) {
			fail.SetActive (true);
		}
	}
	void Update(){
		if (once) {
			// On the first frame, ads show only when gameplay.failad has reached exactly 3, and
			// then the counter is reset.
			if (gameplay.failad == 3) {
				AdsManager.Instance.ShowLevelPauseCompleteQuitAds (AdsTypeAndDefaultSetting.levelcomplete);
				AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft ();
				gameplay.failad = 0;
			}
			once = false;
		}
	}
	public void restart()
	{
		Application.LoadLevel ("gameplay");
	}
	public void home()
	{
		Application.LoadLevel ("Loading");
	}
	public void rate(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
	}
}
