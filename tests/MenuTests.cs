/*
 * Drives the splash and main menu with typed taps and waits, then checks printed service lines, UI
 * state and PlayerPrefs. Progress, stars and cash are seeded in PlayerPrefs before Menu(), which
 * taps the splash and waits 0.02 s, so the menu reads them as it loads.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void SplashTapShowsLoadingHidesItsObjectsAndLoadsTheMenu()
	{
		// Both references are taken before the tap so they can still be checked after the menu
		// scene has loaded over the splash.
		Text loading = Get<Text>("LoadingText");
		GameObject tapToStart = Obj("TapToStart");
		string printed = Play("tap SplashCanvas SceneChange");
		Assert.Contains("Audio: play menu_music_clip", printed);
		Assert.Equal("Loading...", loading.text);
		Assert.False(tapToStart.activeSelf);
		Assert.NotNull(Obj("LevelSelection"));
	}

	[Fact]
	public void MenuShowsCashScoreBannerAndMusic()
	{
		PlayerPrefs.SetInt("TotalCash", 300);
		PlayerPrefs.SetInt("TotalScore", 1200);
		// The banner line is printed by the tap itself; the music line only appears after the next
		// 0.02 s wait.
		Assert.Contains("Admob: banner 1 shown", Play("tap SplashCanvas SceneChange"));
		Assert.Contains("Audio: play menu_music_clip", Play("wait 0.02"));
		Assert.Equal("300", TextOf("TotalCash"));
		Assert.Equal("1200", TextOf("TotalScore"));
	}

	[Fact]
	public void MissionModeUnlocksLevelsUpToItsProgressAndShowsStars()
	{
		// A progress of 3 in mode 2 unlocks levels 1 to 3, so Level4 stays locked with the Lock
		// sprite; 2 stored stars for level 2 show Star2 but not Star3.
		PlayerPrefs.SetInt("MissionMode_2", 3);
		PlayerPrefs.SetInt("MissionModeStars_2_2", 2);
		Menu();
		Play("tap Canvas PressedMissionMode 2");
		Assert.True(Get<Button>("Level3").interactable);
		Assert.False(Get<Button>("Level4").interactable);
		Assert.Equal("Lock", Get<Image>("Level4").sprite.name);
		Assert.True(Shown("Level2Star2"));
		Assert.False(Shown("Level2Star3"));
	}

	[Fact]
	public void LevelChoiceShowsObjectivesAndPlayAndBackHidesThem()
	{
		PlayerPrefs.SetInt("MissionMode_1", 3);
		Menu();
		Play("tap Canvas PressedMissionMode 1", "tap LevelSelection LevelsClick 3");
		Assert.Equal(3, UIController.SelectedLevel);
		Assert.True(Shown("Objective1") && Shown("Objective3") && Shown("PlayBtn"));
		Play("tap LevelSelection BackBtnClicked", "wait 0.2");
		Assert.False(Shown("Objective1") || Shown("PlayBtn"));
	}

	[Fact]
	public void OptionsSwitchMusicSoundAndControls()
	{
		Menu();
		Play("tap OptionsPanel SetActive true");
		Assert.Contains("Audio: stop menu_music_clip", Play("tap OptionsPanel MusicClicked"));
		Assert.Equal("Off", Get<Image>("MusicBtn").sprite.name);
		Assert.Contains("Audio: play menu_music_clip", Play("tap OptionsPanel MusicClicked"));
		// With sound off, the checkbox click must print no one-shot line, yet the control choice
		// is still saved to PlayerPrefs as Buttons.
		Play("tap OptionsPanel SoundClicked");
		Assert.Equal("Off", Get<Image>("SoundBtn").sprite.name);
		Assert.DoesNotContain("one shot", Play("tap OptionsPanel CheckBoxClicked Buttons"));
		Assert.Equal("Checked", Get<Image>("ButtonsCheckbox").sprite.name);
		Assert.Equal("Unchecked", Get<Image>("TiltCheckbox").sprite.name);
		Assert.Equal("Buttons", PlayerPrefs.GetString("VehicleControl"));
	}

	[Fact]
	public void QuitDialogNoStaysYesQuits()
	{
		Menu();
		Play("tap QuitPanel SetActive true", "tap QuitPanel NoPressed");
		Assert.False(game.Over);
		Assert.Contains("Application.Quit", Play("tap QuitPanel YesPressed"));
		Assert.True(game.Over);
	}

	[Fact]
	public void MenuLinksRateMoreGamesAndExit()
	{
		Menu();
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.carparking", Play("tap Canvas RateUsBtn"));
		Play("tap Canvas MoreGameBtnClicked");
		Assert.True(Shown("MoreGamesPanel"));
		Assert.Contains("Unity Ads: no video could be fetched", Play("tap Canvas ExitBtnClicked"));
	}

	[Fact]
	public void StoreShowsPricesSendsPacksToBillingAndIsDestroyedOnBack()
	{
		Menu();
		Play("tap Canvas StoreBtnClicked", "wait 0.02");
		Assert.Equal("5.99$", TextOf("GoldPrice2"));
		// With no billing products listed, the store shows fixed prices such as 5.99$, and an
		// unpaid purchase opens a Purchase Failed popup.
		string printed = Play("tap Store CurrencyPack cp_1");
		Assert.Contains("Billing: cp_1 not paid", printed);
		Assert.Equal("Purchase Failed", TextOf("Title"));
		Play("tap Store BackBtnClicked");
		Assert.Null(Obj("Store(Clone)"));
		// Once products with these SKUs are listed, reopening the store shows their localized
		// prices, so GoldPrice2 takes cp_2's.
		foreach (string sku in new[] { "cp_1", "cp_2", "cp_3" })
			AndroidNativeSettings.Instance.InAppProducts.Add(new SA.Common.Data.GoogleProductTemplate { SKU = sku, LocalizedPrice = sku + " €" });
		Play("tap Canvas StoreBtnClicked", "wait 0.02");
		Assert.Equal("cp_2 €", TextOf("GoldPrice2"));
	}
}
