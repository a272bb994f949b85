/*
 * Bundles the game's ad networks, in-app purchasing, analytics, local notifications and social
 * sharing behind one persistent MonoBehaviour that other scripts reach through Instance. Awake
 * keeps only the first copy alive across scene loads. Start then brings up analytics, the AdMob
 * unit IDs and banner, Unity Ads, Heyzap, the purchase client, the Chartboost callbacks, optional
 * game services and the launch-notification lookup. Result callbacks from ads, purchases and
 * notifications call ParentPanelSearch to refresh CanvasObj and, when NeedPopup is set,
 * instantiate PopUpObj under that canvas to report the outcome. Pausing the app schedules the
 * configured notifications, and resuming cancels them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Heyzap;
using UnityEngine.UI;
using SA.Common.Models;
using SA.Analytics.Google;
using SA.Common.Pattern;
using SA.Common.Data;
using ChartboostSDK;
using UnityEngine.Advertisements;
public class IntegrationManager : MonoBehaviour
{
		/// <summary>
		/// When false, the result handlers only log or show nothing; when true, they instantiate
		/// PopUpObj under CanvasObj, so both fields must then be assigned.
		/// </summary>
		public bool NeedPopup;
		/// <summary>
		/// CanvasObj is the parent for every popup and is replaced by ParentPanelSearch when a
		/// UIController or UIManager is in the scene. PopUpObj is the prefab, and it must carry a
		/// PopUp component because each handler calls GetComponent&lt;PopUp&gt;() on the new
		/// instance.
		/// </summary>
		public GameObject CanvasObj, PopUpObj;

		[Header("	***Google Ads Settings***")]
		public myPlatform[] Settings;


		//Banner
		int banner;
		public Text BannerValuestatus;
		
		//Unity Ads
		[Space(10)]
		[Header("	***Unity Ads Settings***")]
		[Tooltip ("Please enter the Unity ID according to your plateform ~AldeVia")]
		public string UnityAds_AndroidID=string.Empty;
		public string UnityAds_iOSID=string.Empty;
		/// <summary>
		/// Placement passed to IsReady and Show by both rewarded overloads; ShowUnity_SkipableVideo
		/// uses the default placement instead.
		/// </summary>
		public string UnityAds_zoneID = string.Empty;
		/// <summary>
		/// Chooses between the two Initialize overloads in StartUnityAds.
		/// </summary>
		public bool UnityTestAds;
		int _value;
		string  _reward;
		//HeyZap
		[Space(10)]
		[TextArea]
		[Header("	***Heyzapp Ads Settings***")]
		public string HeyzappID = string.Empty;

		//In Apps

		[Header("	***In-App Purchases Settings***")]
		[Space(10)]
		public bool TestInAppPurchases;

		//local notifications

		[Header("	***Local Notifications Settings***")]
		[Space(10)]
		[Tooltip ("Please create the notification that you want to be in your game.Also it has settings fo rewards after this notification ~AldeVia")]
		public NotificationManager[] notificationmanager;


		//Social Sharing
		[Header("	***Social Sharing Settings***")]
		[Space(10)]
		public bool CanShare=true;
		[TextArea]
		public string Description;
		public Texture2D ShareTexture;
		public typeOfSharing ShareType;
		/// <summary>
		/// Returned from shouldDisplayRewardedVideo, so Chartboost's rewarded video is allowed only
		/// while this is true; this class never sets it to false.
		/// </summary>
		bool showRewardedVideo =  true;
		//Google Analytics
		[Space(10)]
		[Header("	***Google Analytics Settings***")]
		[Tooltip ("Please enter the Google Analytics Tracking ID ~AldeVia")]
		public string AnalyticsID=string.Empty;

		//Google Play Game Services

		[Header("	***Google Play Services***")]
		[Space(10)]
		[Tooltip ("Is this game has serviice then check it ~AldeVia")]
		public bool hasServices;

		/// <summary>
		/// Static, so it outlives scene loads and records that an instance has already been kept by
		/// Awake; nothing here resets it.
		/// </summary>
		static bool ObjCreated;

		//For Admob..................>

		#region
		public void StartAdmob ()
		{
				// Routes each entry's IDs into the AdMob fields for its platform, so Android, iOS
				// and Windows IDs can all be configured in one list.
				for (int i=0; i< Settings.Length; i++) {
						if (Settings [i].PlatformType == myPlatform.typeOfPlatform.Google) {
								GoogleMobileAdSettings.Instance.Android_BannersUnitId = Settings [i].getBannerID ();
								GoogleMobileAdSettings.Instance.Android_InterstisialsUnitId = Settings [i].getInterstitialID ();
								GoogleMobileAdSettings.Instance.Android_RewardedVideoAdUnitId = Settings [i].getRewardedID ();


						} else if (Settings [i].PlatformType == myPlatform.typeOfPlatform.IOS) {
								GoogleMobileAdSettings.Instance.IOS_BannersUnitId = Settings [i].getBannerID ();
								GoogleMobileAdSettings.Instance.IOS_InterstisialsUnitId = Settings [i].getInterstitialID ();
								GoogleMobileAdSettings.Instance.IOS_RewardedVideoAdUnitId = Settings [i].getRewardedID ();



						} else if (Settings [i].PlatformType == myPlatform.typeOfPlatform.Windows) {
								GoogleMobileAdSettings.Instance.WP8_BannersUnitId = Settings [i].getBannerID ();
								GoogleMobileAdSettings.Instance.WP8_InterstisialsUnitId = Settings [i].getInterstitialID ();
								GoogleMobileAdSettings.Instance.WP8_RewardedVideoAdUnitId = Settings [i].getRewardedID ();


						}
				}

				// The IDs are written first, then the manager is reset and initialised, so Init
				// runs after the IDs from the loop are in place.
				UM_AdManager.ResetActions ();


				UM_AdManager.Init ();
				UM_AdManager.StartInterstitialAd ();
				UM_AdManager.LoadInterstitialAd ();
		// The returned banner id is kept in banner; ShowBanner treats 0 as meaning no banner has
		// been created yet.
		banner= UM_AdManager.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
		}

		#endregion
		/// <summary>
		/// Scans the Android billing products for a SKU equal to ProductID and returns that
		/// product's localized price text. It returns an empty string when the list is empty or
		/// nothing matches, and it skips null entries. For example, with products A and B and
		/// ProductID "B", the pass over A leaves an empty string, then B's price is taken and the
		/// loop breaks.
		/// </summary>
		public string getLocalizePrice(string ProductID)
		{
		string LocalizePrice=string.Empty;
		 foreach(GoogleProductTemplate t in AndroidNativeSettings.Instance.InAppProducts) 
		{
		    if(t != null && t.SKU==ProductID)
			{
			LocalizePrice=t.LocalizedPrice.ToString();
			break;
			}else
			{
			LocalizePrice=string.Empty;
			}
		}
		return LocalizePrice;
		}
		//..................>
//Banner ads
#region
	public void ShowBanner()
	{
	// banner stays 0 until StartAdmob has run, so an earlier call does nothing.
	if(banner!=0)
	{
	UM_AdManager.ShowBanner(banner);
	}
	}

	public void HideBanner()
	{
	UM_AdManager.HideBanner(banner);
	}
#endregion

		//...................>

		public void ShowAdmobInterstetials ()
		{
			UM_AdManager.ShowInterstitialAd ();
			// A new interstitial is requested right after one is shown, so an ad can be loaded for
			// the next call.
			UM_AdManager.LoadInterstitialAd ();
		}
		public void ShowAdmobRewardedVideo ()
		{
		}

		//For Unity Ads..................>

		#region

		public void StartUnityAds ()
		{
				string gameId = null;
				// Any platform other than iPhone, including the editor, uses the Android ID.
				gameId = Application.platform == RuntimePlatform.IPhonePlayer ? UnityAds_iOSID : UnityAds_AndroidID;


				// The guards return early in order: missing ID, unsupported platform, already
				// initialised. A second call therefore only logs and returns.
				if (string.IsNullOrEmpty (gameId)) {
						Debug.LogError ("Failed to initialize Unity Ads. Game ID is null or empty.");
						return;

				}

				if (!Advertisement.isSupported) {
						Debug.LogWarning ("Unable to initialize Unity Ads. Platform not supported.");
						return;
				}

				if (Advertisement.isInitialized) {
						Debug.Log ("Unity Ads is already initialized.");
						return;
				}

				Debug.Log (string.Format ("Initialize Unity Ads using Game ID {0} with Test Mode {1}.", gameId, UnityTestAds ? "enabled" : "disabled"));

				if (UnityTestAds)
						Advertisement.Initialize (gameId, UnityTestAds);
				else
						Advertisement.Initialize (gameId);
		}

		public void ShowUnity_SkipableVideo ()
		{
				// If the default placement isn't ready, the call does nothing and gives no
				// feedback.
				if (Advertisement.IsReady ()) {
						Advertisement.Show ();
				}
		}

		/// <summary>
		/// Unlike the parameterless overload, this one stores the reward type and amount in _reward
		/// and _value before showing; HandleShowResult still reports the outcome.
		/// </summary>
		public void ShowUnityAds_RewardedVideo (string typeOfReward, int valueOfReward)
		{
				if (Advertisement.IsReady (UnityAds_zoneID)) {
						_value = valueOfReward;
						_reward = typeOfReward;
						var options = new ShowOptions { resultCallback = HandleShowResult };
						Advertisement.Show (UnityAds_zoneID, options);
				}
		}

		public void ShowUnityAds_RewardedVideo ()
		{
				
				if (Advertisement.IsReady (UnityAds_zoneID)) {

						var options = new ShowOptions{ resultCallback = HandleShowResult };

						Advertisement.Show (UnityAds_zoneID, options);
				}
		}

		/// <summary>
		/// Unity Ads calls this when a rewarded show ends. It refreshes CanvasObj first so the
		/// popup attaches to the current scene's canvas. Then it logs the outcome and, if NeedPopup
		/// is set, shows the popup for a finished, skipped or failed video.
		/// </summary>
		void HandleShowResult (ShowResult result)
		{
				ParentPanelSearch ();
				switch (result) {
				case ShowResult.Finished:
						Debug.Log ("Video completed. User rewarded credits.");
						if (NeedPopup) {
								GameObject obj = Instantiate (PopUpObj);
								obj.name = "MyPopup";
								obj.transform.SetParent (CanvasObj.transform, false);
								obj.GetComponent<PopUp> ().InitPopUp ("Get your reward", "You have completed the video, collect your reward of (Unity)", "Collect", "ok");
						}
						break;
				case ShowResult.Skipped:
						Debug.LogWarning ("Video was skipped.");
						if (NeedPopup) {
								GameObject obj = Instantiate (PopUpObj);
								obj.name = "MyPopup";
								obj.transform.SetParent (CanvasObj.transform, false);
								obj.GetComponent<PopUp> ().InitPopUp ("Video Skipped", "You have skipped the video, try again (Unity) ", "OK", "ok");
						}
						break;
				case ShowResult.Failed:
						Debug.LogError ("Video failed to show.");
						if (NeedPopup) {
								GameObject obj = Instantiate (PopUpObj);
								obj.name = "MyPopup";
								obj.transform.SetParent (CanvasObj.transform, false);
								obj.GetComponent<PopUp> ().InitPopUp ("Video Failed", "Check you internet connection (Unity)", "OK", "ok");
						}
						break;
				}
		}
		#endregion


		//For Heyzapp Ads..................>

		#region
		public void StartHeyzApp ()
		{
		// With an empty ID, Heyzap is neither started nor fetched.
		if(HeyzappID !=string.Empty)
		{
				HeyzapAds.Start (HeyzappID, HeyzapAds.FLAG_NO_OPTIONS);
				HeyzappFetch ();
		}
				
		}
		public void HeyzappFetch ()
		{
				// Preloads both an interstitial and an incentivized ad, so the IsAvailable checks
				// below can later succeed.
				HZInterstitialAd.Fetch ();
				HZIncentivizedAd.Fetch ();
		}
		public void ShowHeyzApp_SkipableVideo_Or_Interstitial ()
		{
				// When no interstitial is cached, this call shows nothing and only starts a fetch,
				// so a later call may find one.
				if (HZInterstitialAd.IsAvailable ()) {

						HZInterstitialAd.Show ();
				} else {
						HZInterstitialAd.Fetch ();
				}

		}


		public void ShowHeyzApp_RewardsVideo (string typeOfReward, int valueOfReward)
		{
		
				if (HZIncentivizedAd.IsAvailable ()) {
						HZIncentivizedAd.AdDisplayListener listener = delegate(string adState,string adTag) {
								if (adState.Equals ("incentivized_result_complete")) {
										if (typeOfReward.Equals ("Cash")) {
										} else if (typeOfReward.Equals ("Gold")) {
										} else if (typeOfReward.Equals ("Coin")) {
										}
								}
								if (adState.Equals ("incentivized_result_incomplete")) {
								}
						};
						HZIncentivizedAd.SetDisplayListener (listener);
				} else {
						
				}
				// A new incentivized ad is requested whether or not one was available.
				HZIncentivizedAd.Fetch ();
		}

		public void ShowHeyzApp_RewardsVideo ()
		{
		ParentPanelSearch ();
				//<< Callbacks >>

			
				if (HZIncentivizedAd.IsAvailable ()) {
						// Registers a listener that reacts to the complete and incomplete result
						// states with popups. This method registers the listener and fetches, but
						// makes no Show call of its own.
						HZIncentivizedAd.AdDisplayListener listener = delegate(string adState,string adTag) {

								if (adState.Equals ("incentivized_result_complete")) {
										if (NeedPopup) {
												GameObject obj = Instantiate (PopUpObj);
												obj.name = "MyPopup";
												obj.transform.SetParent (CanvasObj.transform, false);
												obj.GetComponent<PopUp> ().InitPopUp ("Get your reward", "You have completed the video, collect your reward of (Heyzap)", "Collect", "ok");
										}
								}
								if (adState.Equals ("incentivized_result_incomplete")) {
										if (NeedPopup) {
												GameObject obj = Instantiate (PopUpObj);
												obj.name = "MyPopup";
												obj.transform.SetParent (CanvasObj.transform, false);
												obj.GetComponent<PopUp> ().InitPopUp ("Video incompleted", "Check you internet connection (heyzapp)", "OK", "ok");
										}
								}

						};
						HZIncentivizedAd.SetDisplayListener (listener);
				} else {
						// With no ad cached, the user is told the video is unavailable, and the
						// Fetch below requests one for a later attempt.
						if (NeedPopup) {
								GameObject obj = Instantiate (PopUpObj);
								obj.name = "MyPopup";
								obj.transform.SetParent (CanvasObj.transform, false);
								obj.GetComponent<PopUp> ().InitPopUp ("Video Unavailable", "Check you internet connection (heyzapp)", "OK", "ok");
						}
				}
				HZIncentivizedAd.Fetch ();
		}
		#endregion

		//.....Analaytics and google services////>

		///Analytics

		public void StartGoogleAnalytics ()
		{ 
				
				// The tracking ID is set before StartTracking begins tracking.
				SA.Analytics.Google.Manager.SetTrackingId (AnalyticsID);
				SA.Analytics.Google.Manager.StartTracking ();
		}

		/// <summary>
		/// The three UpdateAnalytics overloads send a screen hit, an event hit, or an event hit
		/// with an integer value through the same client.
		/// </summary>
		public void UpdateAnalytics (string ScreenName)
		{
				
				SA.Analytics.Google.Manager.Client.SendScreenHit (ScreenName);
		
		}

		public void UpdateAnalytics (string Cat, string Act, string Label)
		{
				SA.Analytics.Google.Manager.Client.SendEventHit (Cat, Act, Label);
		}

		public void UpdateAnalytics (string Cat, string Act, string Label, int value)
		{
				SA.Analytics.Google.Manager.Client.SendEventHit (Cat, Act, Label, value);
		}
		//InApps

		private void OnConnectFinished (UM_BillingConnectionResult result)
		{
		// Subscribed to OnServiceConnected in Start.
		ParentPanelSearch();
				if (result.isSuccess) {
				} else {
				}


		}
		
		private void OnPurchaseFlowFinishedAction (UM_PurchaseResult result)
		{
				ParentPanelSearch ();
				// Removes one subscription of itself before handling the result, which pairs with
				// the += made before each purchase call.
				UM_InAppPurchaseManager.Client.OnPurchaseFinished -= OnPurchaseFlowFinishedAction;

				if (result.isSuccess) {
						if (NeedPopup) {
								GameObject obj = Instantiate (PopUpObj);
								obj.name = "MyPopup";
								obj.transform.SetParent (CanvasObj.transform, false);
								string localize = "Successful purchased";	
								obj.GetComponent<PopUp> ().InitPopUp ("Purchase success", localize, "OK", "ok");
						}
				} else if (NeedPopup) {
						GameObject obj = Instantiate (PopUpObj);
						obj.name = "MyPopup";
						obj.transform.SetParent (CanvasObj.transform, false);
						string localize = "Purchased Failed Try Again";
						obj.GetComponent<PopUp> ().InitPopUp ("Purchase Failed", localize, "OK", "ok");
				}
		}


	
		public void TestPurchase ()
		{
		ParentPanelSearch ();
				if (UM_InAppPurchaseManager.Client.IsConnected) {
						UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
						// Requires the UM client to be connected, but sends the purchase of the
						// fixed test SKU through AndroidInAppPurchaseManager directly.
						AndroidInAppPurchaseManager.Instance.Purchase ("android.test.Purchased");
				} else if (NeedPopup) {
						GameObject obj = Instantiate (PopUpObj);
						obj.name = "MyPopup";
						obj.transform.SetParent (CanvasObj.transform, false);
						string localize = "Inapp manager not initiated (Inapp)";
						obj.GetComponent<PopUp> ().InitPopUp ("Error", localize, "OK", "ok");
				}
		}

		public void Purchase_NonConsumable (string InAppID)
		{
		ParentPanelSearch ();
				if (UM_InAppPurchaseManager.Client.IsConnected) {
						// A product the client already reports as owned is not bought again; the
						// user gets only the "Already purchased" popup.
						if (UM_InAppPurchaseManager.Client.IsProductPurchased (InAppID)) {

								if (NeedPopup) {
										GameObject obj = Instantiate (PopUpObj);
										obj.name = "MyPopup";
										obj.transform.SetParent (CanvasObj.transform, false);
										string localize = "You have already purchased this product: " + InAppID + " (Inapp)";
										obj.GetComponent<PopUp> ().InitPopUp ("Already purchased", localize, "OK", "ok");
								}
						} else {
								UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
								UM_InAppPurchaseManager.Client.Purchase (InAppID);

						}
				} else if (NeedPopup) {
						GameObject obj = Instantiate (PopUpObj);
						obj.name = "MyPopup";
						obj.transform.SetParent (CanvasObj.transform, false);
						string localize = "Inapp manager not initiated (Inapp)";
						obj.GetComponent<PopUp> ().InitPopUp ("Error", localize, "OK", "ok");
				}
		}

		

		public void Purchase_Consumable (string InAppID)
		{
		ParentPanelSearch ();
				// Consumables skip the ownership check, so the same product can be bought
				// repeatedly.
				if (UM_InAppPurchaseManager.Client.IsConnected) {
						UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
						UM_InAppPurchaseManager.Client.Purchase (InAppID);
				} else {
				}
		}
		private void LocalNotifications ()
		{
				// Builds one Android notification per notificationmanager entry. Each one uses the
				// entry's index as its id, the product name as its title, Description as its text
				// and Seconds as the builder's time argument. For example, entry 2 with Seconds
				// 3600 gets id 2 and time 3600. Ids 0 to n-1 are reused on every pause.
				AndroidNotificationBuilder[] nb = new AndroidNotificationBuilder[notificationmanager.Length];
				for (int i=0; i< notificationmanager.Length; i++) {
						nb [i] = new AndroidNotificationBuilder (i, Application.productName, notificationmanager [i].Description, notificationmanager [i].Seconds);
						// The icon and sound names are fixed strings shared by all entries.
						nb [i].SetIconName ("notification_icon_name");
						nb [i].SetSoundName ("notification_sound_name");
						nb [i].SetVibration (true);
						Singleton<AndroidNotificationManager>.Instance.ScheduleLocalNotification (nb [i]);
				}
		}
		void LoadLaunchNotification ()
		{
				// Subscribes before requesting the id, so the loaded callback has a handler when
				// it arrives.
				Singleton<AndroidNotificationManager>.Instance.OnNotificationIdLoaded += OnNotificationIdLoaded;
				Singleton<AndroidNotificationManager>.Instance.LocadAppLaunchNotificationId ();
		}

		/// <summary>
		/// Unity calls this on pause and resume. Going to the background schedules all configured
		/// notifications; coming back cancels all local notifications, so they can fire only while
		/// the game is not in front.
		/// </summary>
		public void OnApplicationPause (bool pauseStatus)
		{
				if (pauseStatus) {
						LocalNotifications ();
				} else {
						Singleton<AndroidNotificationManager>.Instance.CancelAllLocalNotifications ();
				}
		
		}
		/// <summary>
		/// Reports the notification id the app was launched from, shown in a popup.
		/// </summary>
		private void OnNotificationIdLoaded (int notificationid)
		{
		ParentPanelSearch ();
				if (NeedPopup) {
						GameObject obj = Instantiate (PopUpObj);
						obj.name = "MyPopup";
						obj.transform.SetParent (CanvasObj.transform, false);
						string localize = "App was laucnhed with notification id: " + notificationid.ToString ()+" (Local Notifications)";
						obj.GetComponent<PopUp> ().InitPopUp ("Notification ", localize, "OK", "ok");
				}
		}
		//:::::::::::Sharing.............>

		public void Share ()
		{
				// CanShare gates only this dispatcher; the Share_* methods below take the same
				// routes without checking it.
				if (CanShare) {
						if (ShareType == typeOfSharing.Facebook_Text) {
								UM_ShareUtility.FacebookShare (Description);
						} else if (ShareType == typeOfSharing.Facebook_ScreenShot) {
								StartCoroutine (PostFBScreenshot ());
						} else if (ShareType == typeOfSharing.Facebook_Texture) {
								UM_ShareUtility.FacebookShare (Description, ShareTexture);	
						} else if (ShareType == typeOfSharing.Native_Text) {
								UM_ShareUtility.ShareMedia (Application.productName, Description);	
						} else if (ShareType == typeOfSharing.Native_ScreenShot) {
								StartCoroutine (PostScreenshot ());
						} else if (ShareType == typeOfSharing.Twitter_text) {
								UM_ShareUtility.TwitterShare (Description);
						} else if (ShareType == typeOfSharing.Twitter_ScreenShot) {
								StartCoroutine (PostTwitterScreenshot ());
						} else if (ShareType == typeOfSharing.WhatsApp) {
								UM_ShareUtility.WhatsappShare (Description, ShareTexture);
						}
				}
		}

	/// <summary>
	/// Each Share_* method runs one branch of Share directly, regardless of CanShare and ShareType.
	/// </summary>
	public void Share_Facebook_Text ()
		{
			
								UM_ShareUtility.FacebookShare (Description);
		}
		public void Share_Facebook_ScreenShot ()
		{
				
								StartCoroutine (PostFBScreenshot ());
		}
		public void Share_Facebook_Texture ()
		{
		
								UM_ShareUtility.FacebookShare (Description, ShareTexture);	
		}
		public void Share_Native_Text ()
		{
				
								UM_ShareUtility.ShareMedia (Application.productName, Description);	
		}
		public void Share_Native_ScreenShot ()
		{
				
								StartCoroutine (PostScreenshot ());
		}
		public void Share_Twitter_text ()
		{
		
								UM_ShareUtility.TwitterShare (Description);
		}
		public void Share_Twitter_ScreenShot ()
		{
				
								StartCoroutine (PostTwitterScreenshot ());
		
		}
		public void Share_WhatsApp_Texture ()
		{
				
								UM_ShareUtility.WhatsappShare (Description, ShareTexture);
		}
	/// <summary>
	/// Selects the branch Share takes. The ScreenShot values capture the screen in a coroutine; the
	/// others share Description immediately, with ShareTexture added for Facebook_Texture and
	/// WhatsApp.
	/// </summary>
	public enum typeOfSharing{
    Native_Text,
    Native_ScreenShot,
    Facebook_Text,
    Facebook_ScreenShot,
    Facebook_Texture,
    WhatsApp,
    Twitter_text,
    Twitter_ScreenShot
	}
		IEnumerator PostScreenshot ()
		{
				// Waiting for the end of the frame lets rendering finish, so ReadPixels copies the
				// completed frame.
				yield return new WaitForEndOfFrame ();
		
				int width = Screen.width;
				int height = Screen.height;
				// A full-screen RGB24 texture without mipmaps; at 1080x1920 that is 1080*1920*3 =
				// 6,220,800 bytes of pixel data per capture.
				Texture2D tex = new Texture2D (width, height, TextureFormat.RGB24, false);
				// Read screen contents into the texture
				tex.ReadPixels (new Rect (0, 0, width, height), 0, 0);
				// Apply commits the pixels read into the texture before it is handed to the share
				// call.
				tex.Apply ();

				UM_ShareUtility.ShareMedia (Application.productName, Description, tex);
				// The texture is destroyed as soon as the share call returns, so the pixels must
				// be used during that call.
				Destroy (tex);
		}

		IEnumerator PostTwitterScreenshot ()
		{
				// Same capture as PostScreenshot, shared to Twitter with Description.
				yield return new WaitForEndOfFrame ();
		
				int width = Screen.width;
				int height = Screen.height;
				Texture2D tex = new Texture2D (width, height, TextureFormat.RGB24, false);
				// Read screen contents into the texture
				tex.ReadPixels (new Rect (0, 0, width, height), 0, 0);
				tex.Apply ();

				UM_ShareUtility.TwitterShare (Description, tex);
				Destroy (tex);
		}

		IEnumerator PostFBScreenshot ()
		{
				// Same capture as PostScreenshot, shared to Facebook with Description.
				yield return new WaitForEndOfFrame ();
		
				int width = Screen.width;
				int height = Screen.height;
				Texture2D tex = new Texture2D (width, height, TextureFormat.RGB24, false);
				// Read screen contents into the texture
				tex.ReadPixels (new Rect (0, 0, width, height), 0, 0);
				tex.Apply ();

				UM_ShareUtility.FacebookShare (Description, tex);
				Destroy (tex);
		}

		void Update ()
		{
		}

		/// <summary>
		/// Newest-first log of Chartboost callback messages, capped at 20 entries by AddLog.
		/// </summary>
		List<string> delegateHistory = new List<string> ();

		protected static IntegrationManager _instance = null;
		/// <summary>
		/// Finds the scene's IntegrationManager on first access and caches it. It returns null if
		/// none exists and searches again on each access until one is found.
		/// </summary>
		public static IntegrationManager Instance {
				get {
						if (_instance == null) {
								_instance = FindObjectOfType (typeof(IntegrationManager)) as IntegrationManager;
						}

						return _instance;
				}
		}

		void Awake ()
		{
				// The first instance to wake becomes persistent. Any later one, such as a copy
				// placed in another scene, destroys its own GameObject, so only the first manager
				// remains.
				if (!ObjCreated) {
						DontDestroyOnLoad (gameObject);
						ObjCreated = true;
				} else {
						Destroy (this.gameObject);
				}
		}
	/// <summary>
	/// Points CanvasObj at the first Canvas found, but only when a UIController or UIManager
	/// exists; otherwise the Inspector value is kept. Both branches make the same assignment, so
	/// the check only decides whether CanvasObj is replaced.
	/// </summary>
	void ParentPanelSearch()
	{
		if (FindObjectOfType<UIController> () != null) {
			CanvasObj = FindObjectOfType<Canvas> ().gameObject;
		} else if (FindObjectOfType<UIManager> () != null) {
			CanvasObj = FindObjectOfType<Canvas> ().gameObject;
		}
	}
				void Start ()
				{
		ParentPanelSearch ();
					StartGoogleAnalytics ();
						StartAdmob ();
						StartUnityAds ();
						StartHeyzApp ();
						// Connect starts the purchase client's connection. The purchase methods
						// check IsConnected before buying.
						UM_InAppPurchaseManager.Client.Connect ();
						UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
						UM_InAppPurchaseManager.Client.OnServiceConnected += OnConnectFinished;

						//ChartBoost
						Chartboost.didInitialize += didInitialize;
						Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
						Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
						Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
						Chartboost.didClickRewardedVideo += didClickRewardedVideo;
						Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
						Chartboost.shouldDisplayRewardedVideo += shouldDisplayRewardedVideo;
						Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
						Chartboost.didDisplayRewardedVideo += didDisplayRewardedVideo;

		
		if (hasServices) {
		
			// Connect is requested only when game services are enabled and not already connected.
			if (UM_GameServiceManager.Instance.ConnectionSate != UM_ConnectionState.CONNECTED) {
				UM_GameServiceManager.Instance.Connect ();
			}
			
		} 

		// Requests a default-location interstitial ahead of ShowChartBoost_Interstitial, which
		// shows at that same location.
		Chartboost.cacheInterstitial(CBLocation.Default);
		LoadLaunchNotification ();
			}

			#region ChartboostDelegate implementation
			void didInitialize (bool status)
			{
				AddLog (String.Format ("didInitialize: {0}", status));
			}
		public void ShowChartBoost_Interstitial()
		{
				Chartboost.showInterstitial(CBLocation.Default);
		}
		public void ShowChartBoost_RewardedVideo()
		{
			Chartboost.showRewardedVideo(CBLocation.Default);
			}
			void didFailToLoadRewardedVideo (CBLocation location, CBImpressionError error)
			{
				AddLog (String.Format ("didFailToLoadRewardedVideo: {0} at location {1}", error, location));
			}

			void didDismissRewardedVideo (CBLocation location)
			{
				AddLog ("didDismissRewardedVideo: " + location);
			}

			void didCloseRewardedVideo (CBLocation location)
			{
				AddLog ("didCloseRewardedVideo: " + location);
			}

			void didClickRewardedVideo (CBLocation location)
			{
				AddLog ("didClickRewardedVideo: " + location);
			}

			void didCacheRewardedVideo (CBLocation location)
			{
				AddLog ("didCacheRewardedVideo: " + location);
			}

			bool shouldDisplayRewardedVideo (CBLocation location)
			{
				// Chartboost asks this before showing a rewarded video; the logged value is also
				// the answer returned.
				AddLog ("shouldDisplayRewardedVideo @" + location+" : "+showRewardedVideo);
				return showRewardedVideo;
			}

			void didCompleteRewardedVideo (CBLocation location, int reward)
			{
				// Logs the reward amount Chartboost reports for the completed video.
				AddLog (String.Format ("didCompleteRewardedVideo: reward {0} at location {1}", reward, location));
			}

			void didDisplayRewardedVideo (CBLocation location)
			{
				AddLog ("didDisplayRewardedVideo: " + location);
			}

		public void ShowMoreGames(){

				Chartboost.showMoreApps (CBLocation.Default);
			
		}
			#endregion

			/// <summary>
			/// Logs to the console and keeps a short history. Each message goes to the front of
			/// delegateHistory, and anything past index 19 is dropped. For example, with 20
			/// entries, a new insert makes Count 21, and RemoveRange(20, 1) removes the oldest.
			/// </summary>
			private void AddLog (string text)
			{
				Debug.Log (text);
				delegateHistory.Insert (0, text + "\n");

				int dequeueCount = delegateHistory.Count;
				// Remove old messages
				if (dequeueCount > 20) {
					delegateHistory.RemoveRange (20, dequeueCount - 20);
				}
			}
		
				#region
				/// <summary>
				/// Inspector-editable AdMob unit IDs for one platform, read by StartAdmob through
				/// the three getters.
				/// </summary>
				[Serializable]
				public class myPlatform
				{
						public typeOfPlatform PlatformType;
						[Tooltip ("Please enter the Banner ads ID ~AldeVia")]
						[Space(10)]
						public string AdmobBannerID = string.Empty;
						[Tooltip ("Please enter the Admob interstitial ads ID ~AldeVia")]
						[Space(10)]
						public string AdmobInterstetialID = string.Empty;
						[Space(10)]
						[Tooltip ("Please enter the Admob rewarded video ads ID ~AldeVia")]
						public string AdmobRewardedVideoID = string.Empty;

						public enum typeOfPlatform
						{
								Google,
								Windows,
								IOS
						}

						public string getBannerID ()
						{
								return this.AdmobBannerID;
						}

						public string getInterstitialID ()
						{
								return this.AdmobInterstetialID;
						}

						public string getRewardedID ()
						{
								return this.AdmobRewardedVideoID;
						}
				}

				[Serializable]
				public class InAppsManager
				{
						public Consumable[] Consumable;
						public NonConsumable[] NonConsumable;
				}

				[Serializable]
				public class Consumable
				{
						public string BundleID;
						public int Cash;
						public int Coins;
				}

				[Serializable]
				public class NonConsumable
				{
						public string BundleID;
						public string PlayerPrefs;
				}

				/// <summary>
				/// One configurable notification; LocalNotifications reads Description and Seconds
				/// from each entry.
				/// </summary>
				[Serializable]
				public class NotificationManager
				{
						public string Description;
						public int Seconds;
						public bool isRewarded;
						public rType TypeOfReward;
						public int ValueRewards;

						public enum rType
						{
								Cash,
								Gold,
								Coins
						}

				}
		#endregion
}
