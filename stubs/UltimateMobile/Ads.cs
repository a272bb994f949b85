// Stand-in for the Ultimate Mobile ad manager over Google Mobile Ads (Admob). Nothing can be
// fetched here; it prints what it would show.
using UnityEngine;

public enum GADBannerSize { SMART_BANNER }

public class GoogleMobileAdSettings
{
	public static GoogleMobileAdSettings Instance { get; private set; } = new GoogleMobileAdSettings();
	public string Android_BannersUnitId, Android_InterstisialsUnitId, Android_RewardedVideoAdUnitId;
	public string IOS_BannersUnitId, IOS_InterstisialsUnitId, IOS_RewardedVideoAdUnitId;
	public string WP8_BannersUnitId, WP8_InterstisialsUnitId, WP8_RewardedVideoAdUnitId;
}

public static class UM_AdManager
{
	static int banners;

	public static void ResetActions() { }
	public static void Init() => Debug.Log("Admob: started");
	/// <summary>
	/// Empty here, whereas the plugin's StartInterstitialAd loads an interstitial and shows it once
	/// loaded.
	/// </summary>
	public static void StartInterstitialAd() { }
	public static void LoadInterstitialAd() => Debug.Log("Admob: interstitial " + GoogleMobileAdSettings.Instance.Android_InterstisialsUnitId + " requested, nothing to fetch");
	public static void ShowInterstitialAd() => Debug.Log("Admob: no interstitial loaded to show");

	public static int CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		Debug.Log("Admob: banner " + (banners + 1) + " of " + GoogleMobileAdSettings.Instance.Android_BannersUnitId + " at " + anchor);
		return ++banners;
	}

	public static void ShowBanner(int id) => Debug.Log("Admob: banner " + id + " shown");
	public static void HideBanner(int id) => Debug.Log("Admob: banner " + id + " hidden");
}
