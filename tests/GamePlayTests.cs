using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : GameTest
{
	/// <summary>
	/// Positions are compared as text because Vector3.ToString rounds to one decimal in the
	/// invariant culture, so any point that rounds to (13.0, 0.0, -20.0) matches it and float noise
	/// is hidden.
	/// </summary>
	static string At(string name) => Obj(name).transform.position.ToString();

	/// <summary>
	/// One second into loading, the bar should be roughly half full (0.4 to 0.6) with the continue
	/// button hidden. By 2.2 seconds the button should have replaced the progress panel, and 0.12 s
	/// after tapping it the GamePlay scene is active.
	/// </summary>
	[Fact]
	public void LoadingShowsTheLevelFillsTheBarAndContinuesToGamePlay()
	{
		PlayerPrefs.SetInt("MissionMode_1", 4);
		Menu();
		Play("tap Canvas PressedMissionMode 1", "tap LevelSelection LevelsClick 4", "tap VehicleSelectionUI SetActive true");
		Assert.Contains("Admob: no interstitial loaded to show", Play("tap Showroom ContinueBtnClicked", "wait 1"));
		Assert.Equal("level # 4", TextOf("LevelNo"));
		Assert.InRange(Get<Image>("ProgressBar").fillAmount, 0.4f, 0.6f);
		Assert.False(Shown("LoadingContinueBtn"));
		Play("wait 1.2");
		Assert.True(Shown("LoadingContinueBtn"));
		Assert.False(Shown("ProgressBarPanel"));
		Play("tap LoadingPanel ContinueBtnClicked", "wait 0.12");
		Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
	}

	/// <summary>
	/// Mode 2, level 3 must show the object Level13 and not Level3. Vehicle index 2 and colour 3
	/// must give Car3 at (13, 0, -20) with a Yellow texture.
	/// </summary>
	[Fact]
	public void GamePlayStartsTheChosenLevelVehicleAndColourWithTheChooserFirst()
	{
		PlayerPrefs.SetInt("MissionMode_2", 3);
		Menu();
		string printed = Play("tap Canvas PressedMissionMode 2", "tap LevelSelection LevelsClick 3", "tap VehicleSelectionUI SetActive true",
			"tap Showroom DirectVehicleShow 2", "tap Showroom ColorClicked 3", "tap Showroom ContinueBtnClicked", "wait 2.2",
			"tap LoadingPanel ContinueBtnClicked", "wait 0.14");
		Assert.True(Shown("Level13"));
		Assert.False(Shown("Level3"));
		Assert.Equal("(13.0, 0.0, -20.0)", At("Car3"));
		// Reading material makes the stub renderer copy its shared material on first use; the copy
		// keeps the texture, so the texture name is still what is checked.
		Assert.Equal("Yellow", Get<PlayerController>("Car3").vehicleBody.GetComponent<MeshRenderer>().material.mainTexture.name);
		Assert.Contains("Admob: banner 1 hidden", printed);
		Assert.True(Shown("VehicleControlsPanel"));
	}

	/// <summary>
	/// With VehicleControls at 1, no control panel shows at first. By 0.3 s the countdown reads 3
	/// with a tick, by 2.1 s it reads GO, and by 2.7 s the text is empty, in-game music plays and
	/// ButtonsPanel is shown.
	/// </summary>
	[Fact]
	public void LaterGamesCountDownThenShowTheButtonsAndPlayInGameMusic()
	{
		PlayerPrefs.SetInt("VehicleControls", 1);
		GamePlay();
		Assert.False(Shown("VehicleControlsPanel") || Shown("ButtonsPanel"));
		Assert.Contains("Audio: one shot timerCounter", Play("wait 0.3"));
		Assert.Equal("3", TextOf("StartTimer"));
		Assert.Contains("Audio: one shot finalTimeCounter", Play("wait 1.8"));
		Assert.Equal("GO", TextOf("StartTimer"));
		Assert.Contains("Audio: play ingame_music_clip", Play("wait 0.6"));
		Assert.Equal("", TextOf("StartTimer"));
		Assert.True(Shown("ButtonsPanel"));
	}

	[Fact]
	public void ControlsChosenInOptionsShowInTheGame()
	{
		PlayerPrefs.SetInt("VehicleControls", 1);
		Menu();
		Play("tap OptionsPanel SetActive true", "tap OptionsPanel CheckBoxClicked Tilt");
		GamePlay();
		Play("wait 2.7");
		Assert.True(Shown("Forward") && Shown("Handbrake"));
		Assert.False(Shown("Left") || Shown("Steering"));
		Assert.Equal("Tilt", Get<PlayerController>("Car1").controlType);
	}

	/// <summary>
	/// Holding forward for 1 s should bring Car1 to z between -15.1 and -14.8. Holding right for
	/// 0.5 s turns it past 20 degrees of yaw.
	/// </summary>
	[Fact]
	public void ButtonsAndAxesDriveAndTurnTheCar()
	{
		Driving();
		Play("tap Canvas PointerForwardDown", "wait 1");
		Assert.InRange(Obj("Car1").transform.position.z, -15.1f, -14.8f);
		Play("tap Canvas PointerRightDown", "wait 0.5");
		Assert.True(Obj("Car1").transform.localEulerAngles.y > 20);
		Play("tap Canvas PointerHandbrakeDown");
		string parked = At("Car1");
		Play("tap Canvas PointerRightUp", "wait 0.5");
		Assert.Equal(parked, At("Car1"));
		// Releasing the handbrake and setting the Vertical and steeringWheel axes to -1 must move
		// the car again and bring its yaw back under 20 degrees.
		Play("tap Canvas PointerHandbrakeUp", "axis Vertical -1", "axis steeringWheel -1", "wait 0.5");
		Assert.NotEqual(parked, At("Car1"));
		Assert.True(Obj("Car1").transform.localEulerAngles.y < 20);
	}

	[Fact]
	public void ArrowPointsAtTheNextTargetAfterAGreenPointer()
	{
		Driving();
		Assert.Equal(0, Obj("Arrow").transform.localEulerAngles.y);
		Play("enter Car1 GreenPointer");
		Assert.InRange(Obj("Arrow").transform.localEulerAngles.y, 26.5f, 26.7f);
	}

	[Fact]
	public void DrivingIntoAStarRemovesItWithParticlesAndSound()
	{
		Driving();
		string printed = Play("enter Car1 Star");
		Assert.False(Shown("StarHolder"));
		Assert.Equal("(0.0, 0.0, -10.0)", At("StarParticles"));
		Assert.Contains("Audio: one shot starsCollect", printed);
		Assert.Equal(2, UIController.LevelStar);
	}

	/// <summary>
	/// The Forward input lives in PlayerPrefs and must read 0 straight after the hit. The game-over
	/// panel must still be hidden at 0.9 s and shown at 1.0 s, with time stopped and
	/// isPlayerDieOnce set to 1.
	/// </summary>
	[Fact]
	public void CrashingZeroesInputsThenShowsGameOverASecondLater()
	{
		Driving();
		Play("tap Canvas PointerForwardDown", "hit Car1 Hurdle");
		Assert.Equal(0, PlayerPrefs.GetFloat("Forward"));
		Play("wait 0.9");
		Assert.False(Shown("GameOverPanel"));
		string printed = Play("wait 0.1");
		Assert.True(Shown("GameOverPanel"));
		Assert.Equal(0, Time.timeScale);
		Assert.False(Shown("ButtonsPanel"));
		Assert.Contains("Audio: play game_over", printed);
		Assert.Contains("Unity Ads: no video could be fetched", printed);
		Assert.Equal(1, PlayerPrefs.GetInt("isPlayerDieOnce"));
	}

	/// <summary>
	/// The first wheel sets the bay's shared material to BayWheelIn. With all four wheels in, the
	/// Timer is full and BayParked is set within 1.8 s, but neither panel shows until a further 2.5
	/// s have passed.
	/// </summary>
	[Fact]
	public void ParkingFillsTheTimerThenClearsTheLevel()
	{
		Driving();
		Play("enter ParkingBay Wheel_FL");
		Assert.Equal("BayWheelIn", Get<MeshRenderer>("ParkingBay").sharedMaterial.name);
		string printed = Play("enter ParkingBay Wheel_FR", "enter ParkingBay Wheel_BL", "enter ParkingBay Wheel_BR", "wait 1.8");
		Assert.Equal(1, Get<Image>("Timer").fillAmount);
		Assert.Equal("BayParked", Get<MeshRenderer>("ParkingBay").sharedMaterial.name);
		Assert.Contains("Audio: one shot rightParking", printed);
		Assert.False(Shown("ButtonsPanel") || Shown("LevelClearPanel"));
		printed = Play("wait 2.5");
		Assert.True(Shown("LevelClearPanel"));
		Assert.Contains("Audio: play level_complete", printed);
		Assert.Contains("Unity Ads: no video could be fetched", printed);
	}

	[Fact]
	public void LuckyLevelBonusGivesDrawnGoldAndNamesTheNext()
	{
		Driving();
		ParkAllWheels();
		Assert.True(Get<Button>("BonusBtn").interactable);
		Assert.True(Shown("HandPointing"));
		Play("tap LevelClearPanel bonusClick");
		Assert.True(Shown("CongratsPanel"));
		// Each of forty draws must add 100, 150 or 200 Gold, and together they must award all
		// three. The sprite name follows (prize - 50) / 50, so 100 gives Reward1, 150 Reward2 and
		// 200 Reward3.
		var prizes = new SortedSet<int>();
		for (int i = 0; i < 40; i++)
		{
			int cash = Constants.GetTotalCash();
			Play("tap LevelClearPanel showRewardPOP");
			int prize = Constants.GetTotalCash() - cash;
			prizes.Add(prize);
			Assert.Equal("You have been awarded with " + prize + " Gold", TextOf("BonusMsg"));
			Assert.Equal("Reward" + (prize - 50) / 50, Get<Image>("Inventory").sprite.name);
		}
		Assert.Equal(new[] { 100, 150, 200 }, prizes);
		Play("tap LevelClearPanel disableCongratsPanel");
		Assert.Equal(1, PlayerPrefs.GetInt("luckyLevelStatus0"));
		Assert.Equal("On Level: 4", TextOf("BonusText"));
		Assert.False(Get<Button>("BonusBtn").interactable);
	}

	[Fact]
	public void PauseMenuResumesOpensPanelsReplaysAndGoesHome()
	{
		Driving();
		Play("tap Canvas BtnPressed PauseBtn", "wait 0.1");
		Assert.False(Shown("PausePanel"));
		Play("wait 0.1");
		Assert.True(Shown("PausePanel"));
		Assert.Equal(0, Time.timeScale);
		Play("tap PausePanel Resume");
		Assert.Equal(1, Time.timeScale);
		// While time is stopped at timeScale 0, both panels open, and the store must still reach
		// local position (0, 0, 0) within 0.5 s.
		Play("tap Canvas BtnPressed PauseBtn", "wait 0.2", "tap PausePanel VehicleSettingsClicked", "tap PausePanel StoreBtnClicked", "wait 0.5");
		Assert.True(Shown("VehicleControlsPanel") && Shown("StorePanel"));
		Assert.Equal("(0.0, 0.0, 0.0)", Obj("StorePanel").transform.localPosition.ToString());
		Assert.Equal(0, Time.timeScale);
		Play("tap StorePanel BackBtnClicked");
		Assert.False(Shown("StorePanel"));
		GameObject car = Obj("Car1");
		// 0.02 s is one engine step, which is enough for the replay's scene load; the load
		// rebuilds Car1 as a new object.
		Play("tap PausePanel Replay", "wait 0.02");
		Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
		Assert.NotSame(car, Obj("Car1"));
		Play("tap Canvas BtnPressed PauseBtn", "wait 0.2");
		Assert.Contains("Admob: no interstitial loaded to show", Play("tap PausePanel Home"));
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void GateOpensWhenThePlayerEntersAndClosesWhenItLeaves()
	{
		Driving();
		Play("enter Gate Car1", "wait 1");
		Assert.InRange(Obj("Bar1").transform.localEulerAngles.z, 89.9f, 90);
		Play("exit Gate Car1", "wait 1");
		Assert.Equal(0, Obj("Bar2").transform.localEulerAngles.z);
	}

	[Fact]
	public void TrafficStopsForThePlayerOrACarAndGoesOnTwoSecondsAfter()
	{
		Driving();
		// Both the player and a traffic car stop the Traffic object. It must hold still from the
		// entry until 1.9 s after the exit, and have moved by 2.1 s.
		foreach (string other in new[] { "Car1", "TrafficCar" })
		{
			Play("enter TrafficTrigger " + other);
			string stopped = At("Traffic");
			Play("wait 1", "exit TrafficTrigger " + other, "wait 1.9");
			Assert.Equal(stopped, At("Traffic"));
			Play("wait 0.2");
			Assert.NotEqual(stopped, At("Traffic"));
		}
		// A car entering 1 s after the player left falls inside the two-second delay. Traffic must
		// stay stopped 1.5 s later, which is 2.5 s after the player's exit.
		Play("enter TrafficTrigger Car1", "wait 1", "exit TrafficTrigger Car1", "wait 1", "enter TrafficTrigger TrafficCar");
		string waiting = At("Traffic");
		Play("wait 1.5");
		Assert.Equal(waiting, At("Traffic"));
	}

	[Fact]
	public void TrafficCarTakesAColourAndItsWheelsStopAfterDisableTime()
	{
		GamePlay();
		Assert.Contains(Get<MeshRenderer>("TrafficBody").sharedMaterial.name, new[] { "Red", "Blue", "Green", "Yellow", "Black" });
		Play("wait 2.7");
		Assert.True(Get<TweenRotation>("TrafficWheel1").enabled);
		Play("wait 0.3");
		Assert.False(Get<TweenRotation>("TrafficWheel4").enabled);
	}

	/// <summary>
	/// A fade in should be partway (alpha 0.1 to 0.9) after 0.2 s and opaque by 1.2 s; a fade out
	/// should be clear 1.2 s after it starts.
	/// </summary>
	[Fact]
	public void ScreenFaderFadesInToOpaqueAndOutToClear()
	{
		Driving();
		Play("tap ScreenFader FadeIn", "wait 0.2");
		Assert.InRange(Get<Image>("ScreenFader").color.a, 0.1f, 0.9f);
		Play("wait 1");
		Assert.True(Get<Image>("ScreenFader").color.a >= 1);
		Play("tap ScreenFader FadeOut", "wait 1.2");
		Assert.True(Get<Image>("ScreenFader").color.a <= 0);
	}
}
