// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements). Nothing can be fetched here: a
// shown ad has no content, and a video shown with a result callback reports Failed through it.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported => true;
		public static bool isInitialized { get; private set; }

		public static void Initialize(string gameId, bool testMode = false)
		{
			isInitialized = true;
			Debug.Log("Unity Ads: initialized with game id " + gameId + (testMode ? " in test mode" : ""));
		}

		/// <summary>A placement can be asked for once the SDK is initialized.</summary>
		public static bool IsReady(string placementId = null) => isInitialized;

		public static void Show() => Debug.Log("Unity Ads: no video could be fetched");

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("Unity Ads: no video could be fetched for " + placementId);
			options.resultCallback?.Invoke(ShowResult.Failed);
		}
	}
}
