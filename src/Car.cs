/*
 * Drives a car selection screen. Five car objects are stepped through one at a time by next and
 * previous, and cars two to five each show a locked or unlocked set of UI objects, chosen from the
 * PlayerPrefs keys u1 to u4. The carunlock methods spend from gameplay.s, which Start seeds from
 * the saved highscore, and write the remainder back to that key. select records the shown car in a
 * static flag and loads the gameplay scene after a delay, while Update shows ads on the next
 * frame.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
public class Car : MonoBehaviour {
/// <summary>
/// These are static so the choice survives the scene load started by select. Start clears all five,
/// and select sets the flag of each car object active when it runs.
/// </summary>
public static bool c1;
public static bool c2;
public static bool c3;
public static bool c4;
public static bool c5;
public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public GameObject car5;
	public GameObject nxtbtn;
	public GameObject prebtn;
	public GameObject selectbtn2;
	public GameObject buy2;
	public GameObject locked2;
	public GameObject unlocked2;
	/// <summary>
	/// The free and purchase objects are toggled only by next and previous; the carunlock methods
	/// leave them as they were.
	/// </summary>
	public GameObject free2;
	public GameObject purchase2;
	public GameObject selectbtn3;
	public GameObject buy3;
	public GameObject locked3;
	public GameObject unlocked3;
	public GameObject free3;
	public GameObject purchase3;
	public GameObject selectbtn4;
	public GameObject buy4;
	public GameObject locked4;
	public GameObject unlocked4;
	public GameObject free4;
	public GameObject purchase4;
	public GameObject selectbtn5;
	public GameObject buy5;
	public GameObject locked5;
	public GameObject unlocked5;
	public GameObject free5;
	public GameObject purchase5;
	public GameObject cashfailpanel;
	public GameObject badnetpanel;
	public GameObject adpanel;
public GameObject cars;
	public Text highscoretext;
	public GameObject loading;
	/// <summary>
	/// This is false until select sets it, so Update does nothing before a car is chosen, and
	/// Update clears it after a single pass.
	/// </summary>
	bool once;
	void Start(){
		// Time scale persists across scene loads, so it is set back to 1 here.
		Time.timeScale = 1;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft ();
		AdsManager.Instance.HideAdmobLargeBannerAtBottomRight ();
		// The saved highscore is both displayed and copied into gameplay.s, which the unlock
		// methods subtract from and the rewarded ad adds to.
		highscoretext.text = "" + PlayerPrefs.GetFloat ("highscore");
		gameplay.s = PlayerPrefs.GetFloat ("highscore");
		c1 = false;
		c2 = false;
		c3 = false;
		c4 = false;
		c5 = false;
		// The screen starts on car one with the previous button hidden, matching the last branch
		// of previous.
		car1.SetActive (true);
		car2.SetActive (false);
		car3.SetActive (false);
		car4.SetActive (false);
		car5.SetActive (false);
		prebtn.SetActive (false);
		nxtbtn.SetActive (true);
	}
	/// <summary>
	/// The ads run one frame after select, because select only raises the flag.
	/// </summary>
	void Update(){
		if (once) {
			AdsManager.Instance.ShowAdmobInterstitial ();
			AdsManager.Instance.ShowAdmobLargeBannerAtBottomRight ();
			once = false;
		}
	}
	/// <summary>
	/// Invoke in select calls this by its name string, so renaming it breaks the delayed load.
	/// </summary>
	public void load ()
	{
		Application.LoadLevel ("gameplay");
	}
	public void next ()
	{
		// Only the first active car, checked in order car1 to car5, picks the branch. With car5
		// shown no branch runs, so next does nothing at the end of the list.
		if (car1.activeInHierarchy == true) {
			car1.SetActive (false);
			car2.SetActive (true);
			// Key u1 holds car two's unlock, so each uN key belongs to car N+1. A missing key
			// reads 0 and shows the locked set.
			if (PlayerPrefs.GetInt ("u1") == 1) {
				locked2.SetActive (false);
				unlocked2.SetActive (true);
				selectbtn2.SetActive (true);
				buy2.SetActive (false);
				free2.SetActive (true);
				purchase2.SetActive (false);
			} else {
				locked2.SetActive (true);
				unlocked2.SetActive (false);
				selectbtn2.SetActive (false);
				buy2.SetActive (true);
				free2.SetActive (false);
				purchase2.SetActive (true);
			}
			prebtn.SetActive (true);
		} else if (car2.activeInHierarchy == true) {
			car2.SetActive (false);
			car3.SetActive (true);
			if (PlayerPrefs.GetInt ("u2") == 1) {
				locked3.SetActive (false);
				unlocked3.SetActive (true);
				selectbtn3.SetActive (true);
				buy3.SetActive (false);
				free3.SetActive (true);
				purchase3.SetActive (false);
			} else {
				locked3.SetActive (true);
				unlocked3.SetActive (false);
				selectbtn3.SetActive (false);
				buy3.SetActive (true);
				free3.SetActive (false);
				purchase3.SetActive (true);
			}
			prebtn.SetActive (true);
		} else if (car3.activeInHierarchy == true) {
			car3.SetActive (false);
			car4.SetActive (true);
			if (PlayerPrefs.GetInt ("u3") == 1) {
				locked4.SetActive (false);
				unlocked4.SetActive (true);
				selectbtn4.SetActive (true);
				buy4.SetActive (false);
				free4.SetActive (true);
				purchase4.SetActive (false);
			} else {
				locked4.SetActive (true);
				unlocked4.SetActive (false);
				selectbtn4.SetActive (false);
				buy4.SetActive (true);
				free4.SetActive (false);
				purchase4.SetActive (true);
			}
			prebtn.SetActive (true);
		} else if (car4.activeInHierarchy == true) {
			car4.SetActive (false);
			car5.SetActive (true);
			if (PlayerPrefs.GetInt ("u4") == 1) {
				locked5.SetActive (false);
				unlocked5.SetActive (true);
				selectbtn5.SetActive (true);
				buy5.SetActive (false);
				free5.SetActive (true);
				purchase5.SetActive (false);
			} else {
				locked5.SetActive (true);
				unlocked5.SetActive (false);
				selectbtn5.SetActive (false);
				buy5.SetActive (true);
				free5.SetActive (false);
				purchase5.SetActive (true);
			}
			prebtn.SetActive (true);
		}
	}
	/// <summary>
	/// Mirrors next in reverse; with car1 shown no branch runs and nothing changes.
	/// </summary>
	public void previous ()
	{
		if (car5.activeInHierarchy == true) {
			car5.SetActive (false);
			car4.SetActive (true);
			// Moving back uses the same key mapping as next, so car four reads u3.
			if (PlayerPrefs.GetInt ("u3") == 1) {
				locked4.SetActive (false);
				unlocked4.SetActive (true);
				selectbtn4.SetActive (true);
				buy4.SetActive (false);
				free4.SetActive (true);
				purchase4.SetActive (false);
			} else {
				locked4.SetActive (true);
				unlocked4.SetActive (false);
				selectbtn4.SetActive (false);
				buy4.SetActive (true);
				free4.SetActive (false);
				purchase4.SetActive (true);
			}
			prebtn.SetActive (true);
		} else if (car4.activeInHierarchy == true) {
			car4.SetActive (false);
			car3.SetActive (true);
			if (PlayerPrefs.GetInt ("u2") == 1) {
				locked3.SetActive (false);
				unlocked3.SetActive (true);
				selectbtn3.SetActive (true);
				buy3.SetActive (false);
				free3.SetActive (true);
				purchase3.SetActive (false);
			} else {
				locked3.SetActive (true);
				unlocked3.SetActive (false);
				selectbtn3.SetActive (false);
				buy3.SetActive (true);
				free3.SetActive (false);
				purchase3.SetActive (true);
			}
			prebtn.SetActive (true);
		} else if (car3.activeInHierarchy == true) {
			car3.SetActive (false);
			car2.SetActive (true);
			if (PlayerPrefs.GetInt ("u1") == 1) {
				locked2.SetActive (false);
				unlocked2.SetActive (true);
				selectbtn2.SetActive (true);
				buy2.SetActive (false);
				free2.SetActive (true);
				purchase2.SetActive (false);
			} else {
				locked2.SetActive (true);
				unlocked2.SetActive (false);
				selectbtn2.SetActive (false);
				buy2.SetActive (true);
				free2.SetActive (false);
				purchase2.SetActive (true);
			}
			// Within next and previous, this is the only place the next button is set active.
			nxtbtn.SetActive (true);
			prebtn.SetActive (true);
		} else if (car2.activeInHierarchy == true) {
			car2.SetActive (false);
			car1.SetActive (true);
			prebtn.SetActive (false);
		}
	}
	public void select ()
	{
		// Each check is independent of the others, so every car object active at this moment gets
		// its flag set.
		if (car1.activeInHierarchy == true)
			c1 = true;
		if (car2.activeInHierarchy == true)
			c2 = true;
		if (car3.activeInHierarchy == true)
			c3 = true;
		if (car4.activeInHierarchy == true)
			c4 = true;
		if (car5.activeInHierarchy == true)
			c5 = true;
		// Setting once makes the next Update show the interstitial and banner. Invoke delays the
		// scene load by 1.5 seconds so the loading object stays visible meanwhile.
		once = true;
		loading.SetActive(true);
		Invoke ("load", 1.5f);
	}
	public void carunlock1()
	{
		// Example: with gameplay.s at 12000 the check passes, u1 becomes 1, and 2000 is saved as
		// highscore and displayed. Car two's select button then replaces its buy button. Below
		// 10000 nothing is spent.
		if (gameplay.s >= 10000){
			PlayerPrefs.SetInt ("u1", 1);
			gameplay.s -= 10000;
			PlayerPrefs.SetFloat ("highscore", gameplay.s);
			highscoretext.text = "" + PlayerPrefs.GetFloat ("highscore");
			locked2.SetActive (false);
			unlocked2.SetActive (true);
			selectbtn2.SetActive (true);
			buy2.SetActive (false);
		} else {
			// The car objects are hidden while the panel shows; cashpanelok restores both.
			cashfailpanel.SetActive (true);
			cars.SetActive(false);
		}
	}
	public void carunlock2()
	{
		// Same flow as carunlock1, with cost 15000, key u2 and car three's objects.
		if (gameplay.s >= 15000){
			PlayerPrefs.SetInt ("u2", 1);
			gameplay.s -= 15000;
			PlayerPrefs.SetFloat ("highscore", gameplay.s);
			highscoretext.text = "" + PlayerPrefs.GetFloat ("highscore");
			locked3.SetActive (false);
			unlocked3.SetActive (true);
			selectbtn3.SetActive (true);
			buy3.SetActive (false);
		} else {
			cashfailpanel.SetActive (true);
			cars.SetActive(false);
		}
	}
	public void carunlock3()
	{
		// Same flow as carunlock1, with cost 20000, key u3 and car four's objects.
		if (gameplay.s >= 20000){
			PlayerPrefs.SetInt ("u3", 1);
			gameplay.s -= 20000;
			PlayerPrefs.SetFloat ("highscore", gameplay.s);
			highscoretext.text = "" + PlayerPrefs.GetFloat ("highscore");
			locked4.SetActive (false);
			unlocked4.SetActive (true);
			selectbtn4.SetActive (true);
			buy4.SetActive (false);
		} else {
			cashfailpanel.SetActive (true);
			cars.SetActive(false);
		}
	}
	public void carunlock4()
	{
		// Same flow as carunlock1, with cost 25000, key u4 and car five's objects.
		if (gameplay.s >= 25000){
			PlayerPrefs.SetInt ("u4", 1);
			gameplay.s -= 25000;
			PlayerPrefs.SetFloat ("highscore", gameplay.s);
			highscoretext.text = "" + PlayerPrefs.GetFloat ("highscore");
			locked5.SetActive (false);
			unlocked5.SetActive (true);
			selectbtn5.SetActive (true);
			buy5.SetActive (false);
		} else {
			cashfailpanel.SetActive (true);
			cars.SetActive(false);
		}
	}
	public void cashpanelok()
	{
		cashfailpanel.SetActive(false);
		cars.SetActive(true);
	}
	/// <summary>
	/// Closes the panel that ShowRewardedAd opens when no video is ready, and brings back the car
	/// objects.
	/// </summary>
	public void badnetpanelok()
	{
		badnetpanel.SetActive(false);
		cars.SetActive(true);
	}
	/// <summary>
	/// Opens the ad offer panel; ShowRewardedAd hides it again when no video is ready.
	/// </summary>
	public void ADPanel()
	{
		adpanel.SetActive(true);
		cars.SetActive(false);
	}
	public void ADPanelOK()
	{
		adpanel.SetActive(false);
		cars.SetActive(true);
	}
	public void back()
	{
		// A back-press ad is requested before the main menu scene is loaded.
		AdsManager.Instance.ShowBackPressAds (AdsTypeAndDefaultSetting.LevelSelectionBack);
		Application.LoadLevel ("mainmenu");
	}
	public void ShowRewardedAd()
	{
		// The incentivized fetch runs on every call, but only the Unity Ads placement
		// rewardedVideo decides here whether a video is shown.
		Heyzap.HZIncentivizedAd.Fetch(); 
		if (Advertisement.IsReady ("rewardedVideo")) {
			// HandleShowResult receives the outcome once the video closes.
			var options = new ShowOptions {
				resultCallback = HandleShowResult
			};
			Advertisement.Show ("rewardedVideo", options);
		} else {
			// With no ready video, the network panel replaces both the offer panel and the car
			// objects.
			badnetpanel.SetActive (true);
			adpanel.SetActive (false);
			cars.SetActive (false);
		}
	}

	private void HandleShowResult (ShowResult result)
	{
		switch (result) {
		// Only a finished view pays. For example, 500 becomes 1500, which is saved as highscore
		// and displayed; skipped or failed views only log.
		case ShowResult.Finished:
			gameplay.s += 1000;
			PlayerPrefs.SetFloat ("highscore", gameplay.s);
			highscoretext.text = "" + PlayerPrefs.GetFloat ("highscore");
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}
}
