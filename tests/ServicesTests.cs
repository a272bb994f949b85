/*
 * Checks the menu's service hooks: free cash, rewarded videos, the shared sound controller, ad and
 * billing start-up, analytics, notifications and sharing. Each service reports through a printed
 * line that the tests search for, and failed videos or purchases open a popup whose Title or
 * Message is read; that popup is closed with BackBtn before the next request.
 */
using UnityEngine;
using Xunit;

public class ServicesTests : GameTest
{
	[Fact]
	public void FreeCashCollectsFirstThenCountsDownTypesTitlesAndSavesOnClose()
	{
		Menu();
		// On a first visit no timer is stored, so the cash is ready at once.
		Play("tap Canvas FreeCashBtnClicked", "wait 0.02");
		Assert.Equal("Collect!\n100 Cash", TextOf("FreeCashTime"));
		Play("wait 1.8");
		Assert.Equal("Free Cash", TextOf("MainPanelTitle"));
		// Collecting adds 100 cash and starts a 30-minute countdown, showing 29m 59s after one
		// frame and 29m 58s after 1.1 s more.
		Play("tap FreeCashPanel CollectTimerReward", "wait 0.02");
		Assert.Equal(100, Constants.GetTotalCash());
		Assert.True(Shown("TimerRewardPanel_No_Timer"));
		Assert.Equal("Collect In:\n00h 29m 59s", TextOf("FreeCashTime"));
		Play("wait 1.1");
		Assert.Equal("Collect In:\n00h 29m 58s", TextOf("FreeCashTime"));
		Play("tap FreeCashPanel ClosePanel MainPanel");
		Assert.Null(Obj("FreeCashPanel(Clone)"));
		// Closing saves the seconds left, about 1800 less the time already counted down.
		Assert.InRange(PlayerPrefs.GetFloat("RewardTimer"), 1798, 1799);
	}

	[Fact]
	public void FreeCashVideoAsksForTheChosenRewardedVideo()
	{
		Menu();
		Play("tap Canvas FreeCashBtnClicked");
		Assert.Contains("Unity Ads: no video could be fetched for rewardedVideo", Play("tap FreeCashPanel VideoRewards"));
		Assert.Equal("Video Failed", TextOf("Title"));
		// Switching the video type sends the next request to the other video service, which
		// answers Video Unavailable rather than Video Failed.
		Get<FreeCashPanel>("FreeCashPanel").VideoType = FreeCashPanel.videos.HeyzappRewardVideo;
		Play("tap MyPopup BackBtn", "tap FreeCashPanel VideoRewards");
		Assert.Equal("Video Unavailable", TextOf("Title"));
	}

	[Fact]
	public void OneSoundControllerFollowsTheOptionsAcrossScenes()
	{
		SoundController splashSound = Object.FindObjectOfType<SoundController>();
		// With both prefs set to 1, a whole run through to parking prints no music or one-shot
		// line.
		PlayerPrefs.SetInt("music", 1);
		PlayerPrefs.SetInt("sound", 1);
		string printed = Driving() + ParkAllWheels();
		Assert.DoesNotContain("Audio: play", printed);
		Assert.DoesNotContain("one shot", printed);
		// The controller made in the splash scene is the very one found after the level, and no
		// other object carries one.
		Assert.Same(splashSound, Object.FindObjectOfType<SoundController>());
		Assert.Single(Engine.Objects, g => g.GetComponent<SoundController>() != null);
	}

	[Fact]
	public void AdsStartUpAndShowWithTheirCallbacks()
	{
		string printed = Menu();
		foreach (string line in new[] { "Analytics: tracking UA-00000000-1", "Admob: banner 1 of banner-unit-id at LowerCenter",
			"Unity Ads: initialized with game id unity-game-id", "Heyzap: started with heyzap-publisher-id", "Billing: connected",
			"Chartboost: caching an interstitial at Default", "Game services: sign-in is not available here" })
			Assert.Contains(line, printed);
		Assert.Contains("Admob: no interstitial loaded to show", Play("tap IntegrationManager ShowAdmobInterstetials"));
		Play("tap IntegrationManager ShowUnityAds_RewardedVideo");
		Assert.Equal("Video Failed", TextOf("Title"));
		Play("tap MyPopup BackBtn", "tap IntegrationManager ShowHeyzApp_RewardsVideo");
		Assert.Equal("Video Unavailable", TextOf("Title"));
		Assert.Contains("didFailToLoadRewardedVideo: NoAdFound at location Default", Play("tap IntegrationManager ShowChartBoost_RewardedVideo"));
		Assert.Contains("Chartboost: no interstitial at Default", Play("tap IntegrationManager ShowChartBoost_Interstitial"));
		Assert.Contains("Chartboost: no more-apps page at Default", Play("tap IntegrationManager ShowMoreGames"));
		game.Quit();
		game = new Game();
		// The platform is set before Menu(), where the ads start up, so this new launch uses the
		// iOS game id.
		Application.platform = RuntimePlatform.IPhonePlayer;
		Assert.Contains("Unity Ads: initialized with game id unity-ios-game-id", Menu());
	}

	[Fact]
	public void InAppPurchasesGoThroughBillingOrSayItIsNotConnected()
	{
		// Before the menu loads, billing has not started and the message says so; after Menu()
		// billing is connected and purchases fail as unpaid.
		IntegrationManager.Instance.TestPurchase();
		Assert.Equal("Inapp manager not initiated (Inapp)", TextOf("Message"));
		Menu();
		Assert.Contains("Billing: noads not paid", Play("tap IntegrationManager Purchase_NonConsumable noads"));
		Assert.Equal("Purchase Failed", TextOf("Title"));
		Play("tap MyPopup BackBtn");
		Assert.Contains("Billing: android.test.Purchased not paid", Play("tap IntegrationManager TestPurchase"));
		Assert.Equal("Purchased Failed Try Again", TextOf("Message"));
	}

	[Fact]
	public void AnalyticsSendsScreenAndEventHits()
	{
		Menu();
		Assert.Contains("Analytics: screen hit MainMenu", Play("tap IntegrationManager UpdateAnalytics MainMenu"));
		Assert.Contains("Analytics: event hit Level/Clear/1/3", Play("tap IntegrationManager UpdateAnalytics Level Clear 1 3"));
	}

	[Fact]
	public void NotificationsAreScheduledInTheBackgroundAndCancelledOnReturn()
	{
		Assert.Contains("Notifications: launch notification asked for", Play("wait 0.02"));
		// Pausing schedules one notification 1800 s ahead, and resuming cancels all of them.
		Assert.Contains("Notifications: #0 \"Car Parking: Your free cash is waiting\" in 1800 s", Play("pause"));
		Assert.Contains("Notifications: all cancelled", Play("resume"));
	}

	[Fact]
	public void SharingSendsTextTextureOrScreenshot()
	{
		Assert.Contains("Share: Car Parking \"Can you park it?\"", Play("tap IntegrationManager Share"));
		Assert.Contains("Share: WhatsApp \"Can you park it?\" with a 512x512 image", Play("tap IntegrationManager Share_WhatsApp_Texture"));
		Assert.Contains("Share: Twitter \"Can you park it?\" with a 1280x720 image", Play("tap IntegrationManager Share_Twitter_ScreenShot", "wait 0.02"));
	}
}
