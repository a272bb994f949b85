// Stand-in for the Chartboost SDK. Nothing can be cached here: no interstitial is ever ready and
// a rewarded video reports didFailToLoadRewardedVideo to the handlers the code registered.
using System;

namespace ChartboostSDK
{
	public class CBLocation
	{
		readonly string name;
		CBLocation(string name) { this.name = name; }
		public static CBLocation Default { get; } = new CBLocation("Default");
		public override string ToString() => name;
	}

	public enum CBImpressionError { NoAdFound }

	public static class Chartboost
	{
		/// <summary>
		/// Only didFailToLoadRewardedVideo is ever raised here; the SDK also raises didInitialize
		/// on start-up and the rest as videos cache, show and end.
		/// </summary>
		public static event Action<bool> didInitialize;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
		public static event Action<CBLocation> didDismissRewardedVideo, didCloseRewardedVideo, didClickRewardedVideo,
			didCacheRewardedVideo, didDisplayRewardedVideo;
		public static event Func<CBLocation, bool> shouldDisplayRewardedVideo;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;

		public static void cacheInterstitial(CBLocation location) => UnityEngine.Debug.Log("Chartboost: caching an interstitial at " + location + ", nothing to cache");
		public static bool hasInterstitial(CBLocation location) => false;
		public static void showInterstitial(CBLocation location) => UnityEngine.Debug.Log("Chartboost: no interstitial at " + location);
		public static void showMoreApps(CBLocation location) => UnityEngine.Debug.Log("Chartboost: no more-apps page at " + location);

		public static void showRewardedVideo(CBLocation location)
		{
			UnityEngine.Debug.Log("Chartboost: no rewarded video at " + location);
			didFailToLoadRewardedVideo?.Invoke(location, CBImpressionError.NoAdFound);
		}
	}
}
