using System;
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

/// <summary>
/// Shows the game's ads: the AdMob banner and interstitial, and Unity Ads videos. The scripts
/// reach the one instance through defaultManager.
/// </summary>
public class AdsManager {
	static AdsManager instance;
	BannerView banner;
	InterstitialAd interstitial;

	/// <summary>
	/// Made on first use, which requests the first interstitial.
	/// </summary>
	public static AdsManager defaultManager {
		get {
			if (instance == null) {
				instance = new AdsManager ();
			}
			return instance;
		}
	}

	AdsManager () {
		request_interstitial ();
	}

	void request_interstitial () {
		interstitial = new InterstitialAd ();
		interstitial.LoadAd (new AdRequest ());
	}

	/// <summary>
	/// A new banner is requested when there is none or the "banner" pref is "destroy": at the top
	/// when "banner_s" is "show_top", else at the bottom.
	/// </summary>
	public void ShowBanner () {
		if (banner == null || PlayerPrefs.GetString ("banner") == "destroy") {
			if (banner != null) {
				banner.Destroy ();
			}
			banner = new BannerView (PlayerPrefs.GetString ("banner_s") == "show_top" ? AdPosition.Top : AdPosition.Bottom);
			banner.LoadAd (new AdRequest ());
			PlayerPrefs.SetString ("banner", "");
		}
		banner.Show ();
	}

	public void HideBanner () {
		if (banner != null) {
			banner.Hide ();
		}
	}

	/// <summary>
	/// Shows the interstitial when it has loaded, then requests the next one.
	/// </summary>
	public void ShowAdmobInterstitial () {
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
			request_interstitial ();
		}
	}

	/// <summary>
	/// The AdMob interstitial when it has loaded, else a Unity Ads video.
	/// </summary>
	public void ShowAdmobInterstitial_unity () {
		if (interstitial.IsLoaded ()) {
			ShowAdmobInterstitial ();
		} else {
			Advertisement.Show ("video");
		}
	}

	public void ShowAdmob_unity () {
		ShowAdmobInterstitial_unity ();
	}

	/// <summary>
	/// The project carries no Heyzap SDK, so this shows the AdMob interstitial.
	/// </summary>
	public void ShowHeyzapInterstitial_admob () {
		ShowAdmobInterstitial ();
	}

	/// <summary>
	/// The project carries no Heyzap SDK, so this shows a Unity Ads video.
	/// </summary>
	public void ShowHeyzapInterstitial_unity () {
		Advertisement.Show ("video");
	}

	/// <summary>
	/// A Unity Ads rewarded video, whose result goes to the callback.
	/// </summary>
	public void ShowUnityRewardedVideo (Action<ShowResult> callback) {
		ShowOptions options = new ShowOptions ();
		options.resultCallback = callback;
		Advertisement.Show ("rewardedVideo", options);
	}
}
