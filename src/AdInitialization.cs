/*
 * Sets up the ad networks while a loading screen shows, then moves on to the next scene after a
 * fixed delay. Awake restores normal time and starts the StartApp interstitial. Start checks the
 * stored remove-ads flag. If ads are allowed, it passes the trimmed inspector IDs to AdsManager,
 * loads and shows the various networks' ads, and schedules game-loading ads two seconds before the
 * scene change. Either way, it schedules the next scene load and applies the default ad settings.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AdInitialization : MonoBehaviour
{
    [SerializeField] private string AdmobBannerIdTop;
    [SerializeField] private string AdmobBannerIdBottom;
    [SerializeField] private string AdmobBannerIdLeft;
    [SerializeField] private string AdmobBannerIdRight;
    [SerializeField] private string AdmobInterstitialId;
    [SerializeField] private string AdmobNativeExpressIdAtBottomLeft;
    [SerializeField] private string AdmobNativeExpressIdAtBottomRight;
    [SerializeField] private string AdmobrewardBasedVideoId;
    [SerializeField] private string UnityId;
    [SerializeField] private string StartappId;
    [SerializeField] private string HeyzapId;

    /// <summary>
    /// Seconds before the next scene loads when ads are on; with the default 6, game-loading ads
    /// fire at 4 s and the scene changes at 6 s.
    /// </summary>
    [SerializeField] private float loadingtime = 6;

    void Awake()
    {
        // Invoke runs on scaled time, so a timeScale of 0 left by an earlier scene would stop both
        // scheduled calls from firing.
        Time.timeScale = 1;
        AdsManager.Instance.InitStartAppInterstitial(StartappId);
    }

    void Start()
    {
        // GetInt returns 0 when the key is missing, so ads run until a nonzero value is stored.
        if (PlayerPrefs.GetInt("Removeads") == 0)
        {
            AdsManager.AdmobBannerIdTop = AdmobBannerIdTop.Trim();
            AdsManager.AdmobBannerIdLeft = AdmobBannerIdLeft.Trim();
            AdsManager.AdmobBannerIdRight = AdmobBannerIdRight.Trim();
            AdsManager.AdmobBannerIdBottom = AdmobBannerIdBottom.Trim();
            AdsManager.AdmobInterstitialId = AdmobInterstitialId.Trim();
            AdsManager.AdmobNativeExpressIdAtBottomLeft = AdmobNativeExpressIdAtBottomLeft.Trim();
            AdsManager.AdmobNativeExpressIdAtBottomRight = AdmobNativeExpressIdAtBottomRight.Trim();
            AdsManager.AdmobrewardBasedVideoId = AdmobrewardBasedVideoId.Trim();
            AdsManager.Instance.LoadAdmobInterstitial();
            AdsManager.Instance.LoadAdmobRewardBasedVideo();
            AdsManager.Instance.ShowAdmobSmallBannerTopLeft();
            AdsManager.Instance.ShowAdmobSmallBannerTopRight();
            AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft();
            AdsManager.Instance.ShowAdmobLargeBannerAtBottomRight();
            AdsManager.Instance.InitUnityadd(UnityId.Trim());
            AdsManager.Instance.ShowStartAppSplash();
            AdsManager.Instance.InitHeyzapAds(HeyzapId.Trim());
            AdsManager.Instance.LoadAppLovinInterstitial();
            AdsManager.Instance.LoadAppLovinRewardedVideo();
            AdsManager.Instance.LoadFacebookInterstitial();
            Invoke("ShowGameLoading", loadingtime - 2);
        }
        else {
            // With ads removed, the wait is cut to 2 seconds and no game-loading ads are
            // scheduled.
            loadingtime = 2;
        }
        Invoke("ShowNextLevel", loadingtime);
        AdsTypeAndDefaultSetting.ClassDefaultSetting();
    } 
  
    void ShowBanner()
    {
    }

    void ShowNextLevel()
    {
        // Loads the scene after this one in build order, so a following scene must exist in the
        // build settings.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    private void ShowGameLoading()
    {
        AdsManager.Instance.ShowGameLoadingAds(); // SHOW GAME LOADING ADS
    }
}
