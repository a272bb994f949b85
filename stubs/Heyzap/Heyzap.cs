// Stand-in for the Heyzap ads SDK. Nothing can be fetched here, so no ad is ever available or
// displayed, and a display listener is never called.
namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		public static void Start(string publisherId, int options) => UnityEngine.Debug.Log("Heyzap: started with " + publisherId);
	}

	public static class HZInterstitialAd
	{
		public static void Fetch() => UnityEngine.Debug.Log("Heyzap: interstitial fetch, nothing to fetch");
		public static bool IsAvailable() => false;
		public static void Show() => UnityEngine.Debug.Log("Heyzap: interstitial shown");
	}

	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string state, string tag);

		public static void Fetch() => UnityEngine.Debug.Log("Heyzap: rewarded video fetch, nothing to fetch");
		public static bool IsAvailable() => false;
		public static void SetDisplayListener(AdDisplayListener displayListener) { }
	}
}
