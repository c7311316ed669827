// Stand-ins for the ad SDKs, not the SDKs: Unity Ads (UnityEngine.Advertisements), Heyzap,
// StartApp and the ads-manager plugin (AdsManager, AdsTypeAndDefaultSetting). No ad network is
// reached from here: each call logs one line naming itself. Nothing here sets "Removeads".
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement {
		static string gameId;

		public static void Initialize (string gameId)
		{
			Advertisement.gameId = gameId;
		}

		/// <summary>Ready once a non-empty game id was initialised.</summary>
		public static bool IsReady (string placementId)
		{
			return !string.IsNullOrEmpty (gameId);
		}

		/// <summary>No player runs here, so every video counts as watched to the end.</summary>
		public static void Show (string placementId, ShowOptions options)
		{
			Debug.Log ("Advertisement.Show " + placementId);
			options.resultCallback?.Invoke (ShowResult.Finished);
		}
	}
}

namespace Heyzap {
	public static class HZIncentivizedAd {
		public static void Fetch ()
		{
			UnityEngine.Debug.Log ("HZIncentivizedAd.Fetch");
		}
	}
}

namespace StartApp {
	public static class StartAppWrapper {
		public static void loadAd ()
		{
			UnityEngine.Debug.Log ("StartAppWrapper.loadAd");
		}

		/// <summary>No back ad can be shown without the network, so this always answers false.</summary>
		public static bool onBackPressed (string gameObjectName)
		{
			UnityEngine.Debug.Log ("StartAppWrapper.onBackPressed " + gameObjectName);
			return false;
		}
	}
}

public static class AdsTypeAndDefaultSetting {
	public static readonly string LevelSelectionBack = "LevelSelectionBack";
	public static readonly string levelcomplete = "levelcomplete";

	public static void ClassDefaultSetting ()
	{
		UnityEngine.Debug.Log ("AdsTypeAndDefaultSetting.ClassDefaultSetting");
	}
}

public class AdsManager {
	public static readonly AdsManager Instance = new AdsManager ();
	public static string AdmobBannerIdTop;
	public static string AdmobBannerIdBottom;
	public static string AdmobBannerIdLeft;
	public static string AdmobBannerIdRight;
	public static string AdmobInterstitialId;
	public static string AdmobNativeExpressIdAtBottomLeft;
	public static string AdmobNativeExpressIdAtBottomRight;
	public static string AdmobrewardBasedVideoId;

	static void Log (string call)
	{
		UnityEngine.Debug.Log ("AdsManager." + call);
	}

	public void InitStartAppInterstitial (string id) { Log ("InitStartAppInterstitial " + id); }
	public void InitHeyzapAds (string id) { Log ("InitHeyzapAds " + id); }

	/// <summary>Initialises the Unity Ads stand-in, so its rewarded video becomes ready.</summary>
	public void InitUnityadd (string id)
	{
		Log ("InitUnityadd " + id);
		UnityEngine.Advertisements.Advertisement.Initialize (id);
	}

	public void LoadAdmobInterstitial () { Log ("LoadAdmobInterstitial"); }
	public void LoadAdmobRewardBasedVideo () { Log ("LoadAdmobRewardBasedVideo"); }
	public void LoadAppLovinInterstitial () { Log ("LoadAppLovinInterstitial"); }
	public void LoadAppLovinRewardedVideo () { Log ("LoadAppLovinRewardedVideo"); }
	public void LoadFacebookInterstitial () { Log ("LoadFacebookInterstitial"); }
	public void ShowAdmobSmallBannerTopLeft () { Log ("ShowAdmobSmallBannerTopLeft"); }
	public void ShowAdmobSmallBannerTopRight () { Log ("ShowAdmobSmallBannerTopRight"); }
	public void ShowAdmobLargeBannerAtBottomLeft () { Log ("ShowAdmobLargeBannerAtBottomLeft"); }
	public void ShowAdmobLargeBannerAtBottomRight () { Log ("ShowAdmobLargeBannerAtBottomRight"); }
	public void HideAdmobLargeBannerAtBottomLeft () { Log ("HideAdmobLargeBannerAtBottomLeft"); }
	public void HideAdmobLargeBannerAtBottomRight () { Log ("HideAdmobLargeBannerAtBottomRight"); }
	public void ShowAdmobInterstitial () { Log ("ShowAdmobInterstitial"); }
	public void ShowStartAppSplash () { Log ("ShowStartAppSplash"); }
	public void ShowGameLoadingAds () { Log ("ShowGameLoadingAds"); }
	public void ShowBackPressAds (string type) { Log ("ShowBackPressAds " + type); }
	public void ShowLevelPauseCompleteQuitAds (string type) { Log ("ShowLevelPauseCompleteQuitAds " + type); }
}
