/*
 * Checks game rules both by calling the static LevelSelection and Constants helpers with seeded
 * PlayerPrefs and by playing levels, reading unlocks, stars, cash and timers back from PlayerPrefs
 * and the controls and the bay from the scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests : GameTest
{
	[Fact]
	public void LevelsUnlockOnlyFromTheHighestUnlockedAndNeverPastTen()
	{
		// At progress 3, finishing level 2 leaves it at 3 while finishing level 3 raises it to 4;
		// at progress 10, finishing level 10 keeps it at 10.
		UIController.SelectedMissionMode = 3;
		PlayerPrefs.SetInt("MissionMode_3", 3);
		UIController.SelectedLevel = 2;
		LevelSelection.SetTotalUnlockLevels();
		Assert.Equal(3, LevelSelection.GetTotalUnlockLevels());
		UIController.SelectedLevel = 3;
		LevelSelection.SetTotalUnlockLevels();
		Assert.Equal(4, LevelSelection.GetTotalUnlockLevels());
		PlayerPrefs.SetInt("MissionMode_3", 10);
		UIController.SelectedLevel = 10;
		LevelSelection.SetTotalUnlockLevels();
		Assert.Equal(10, LevelSelection.GetTotalUnlockLevels());
	}

	[Fact]
	public void StarsAreStoredOnlyWhenBetterAndAtMostThree()
	{
		UIController.SelectedLevel = 5;
		// Each pair is stars earned then stars stored: 1 stores 1, 2 raises it to 2, a later 1
		// keeps 2, and 5 is capped at 3.
		foreach (var (earned, stored) in new[] { (1, 1), (2, 2), (1, 2), (5, 3) })
		{
			UIController.LevelStar = earned;
			LevelSelection.SetTotalStarsInEachLevel(earned);
			Assert.Equal(stored, LevelSelection.GetTotalStarsInEachLevel(5));
		}
	}

	[Fact]
	public void ACrashCostsTheNoCrashStarEvenAfterAReplay()
	{
		Driving();
		// Crash, replay, then park without the star: 1 star is stored, against 3 for level 1
		// parked with the star and no crash.
		Play("hit Car1 Hurdle", "wait 1.1", "tap GameOverPanel Replay", "wait 2.8");
		ParkAllWheels();
		Assert.Equal(1, PlayerPrefs.GetInt("MissionModeStars_1_1"));
	}

	[Fact]
	public void EachLevelCountsItsStarsAfresh()
	{
		Driving();
		Play("enter Car1 Star");
		ParkAllWheels();
		Play("tap LevelClearPanel NextPressed", "wait 0.02");
		GamePlayFromMenu(1, 2);
		Play("wait 2.7");
		// Level 2 is parked without its star and stores 2, so the star collected in level 1 does
		// not carry over.
		ParkAllWheels();
		Assert.Equal(2, PlayerPrefs.GetInt("MissionModeStars_1_2"));
	}

	[Fact]
	public void CashNeverGoesBelowZero()
	{
		PlayerPrefs.SetInt("TotalCash", 100);
		Constants.ConsumeTotalCash(300);
		Assert.Equal(0, Constants.GetTotalCash());
	}

	[Fact]
	public void FreeCashCountdownCarriesAcrossRunsLessTheTimeAway()
	{
		// With 600 s left and 240 s away, 360 s remain, shown one tick later as 05m 59s; 700 s
		// away exceeds the 600, so the cash is ready to collect.
		foreach (var (away, shown) in new[] { (240, "Collect In:\n00h 05m 59s"), (700, "Collect!\n100 Cash") })
		{
			PlayerPrefs.SetFloat("RewardTimer", 600);
			PlayerPrefs.SetString("LastGameTime", DateTime.Now.AddSeconds(-away).ToBinary().ToString());
			game.Quit();
			game = new Game();
			Menu();
			Play("tap Canvas FreeCashBtnClicked", "wait 0.04");
			Assert.Equal(shown, TextOf("FreeCashTime"));
		}
	}

	[Fact]
	public void ControlNamesMatchBetweenTheGameAndOptions()
	{
		GamePlay();
		Play("tap Canvas ControlSelectionBtnClicked Tilt");
		Assert.False(Obj("Left").activeSelf || Obj("Steering").activeSelf);
		Assert.True(Obj("Forward").activeSelf);
		Play("tap Canvas BtnPressed PauseBtn", "wait 0.2", "tap PausePanel Home", "wait 0.02", "tap OptionsPanel SetActive true", "wait 0.02");
		Assert.Equal("Checked", Get<Image>("TiltCheckbox").sprite.name);
		Play("tap OptionsPanel CheckBoxClicked Buttons");
		GamePlayFromMenu();
		Play("wait 2.7");
		Assert.True(Shown("Left") && Shown("Right"));
		Assert.False(Shown("Steering"));
	}

	[Fact]
	public void TiltSteersOnlyWithTheTiltControl()
	{
		Driving();
		// Tilt under the Buttons control leaves the car's heading at 0; after switching to Tilt,
		// the same tilt turns it over 10 degrees in 0.5 s.
		Play("tilt 0.5", "tap Canvas PointerForwardDown", "wait 0.5");
		Assert.Equal(0, Obj("Car1").transform.localEulerAngles.y);
		Play("tap Canvas ControlSelectionBtnClicked Tilt", "wait 0.5");
		Assert.True(Obj("Car1").transform.localEulerAngles.y > 10);
	}

	[Fact]
	public void TheBayFillsOnlyWithAllFourWheelsAndResetsWhenAllLeave()
	{
		Driving();
		Play("enter ParkingBay Wheel_FL", "enter ParkingBay Wheel_FR", "enter ParkingBay Wheel_BL", "wait 1");
		Assert.False(Shown("TimerHolder"));
		Play("enter ParkingBay Wheel_BR", "wait 0.5");
		float fill = Get<Image>("Timer").fillAmount;
		Assert.InRange(fill, 0.1f, 0.9f);
		// Three wheels leaving play the wrong-parking sound while the bay stays marked and the
		// fill is frozen; only the last wheel leaving empties the bay and zeroes the fill.
		Assert.Contains("Audio: one shot wrongParking", Play("exit ParkingBay Wheel_FL", "exit ParkingBay Wheel_FR", "exit ParkingBay Wheel_BL"));
		Assert.Equal("BayWheelIn", Get<MeshRenderer>("ParkingBay").sharedMaterial.name);
		Assert.Equal(fill, Get<Image>("Timer").fillAmount);
		Play("exit ParkingBay Wheel_BR");
		Assert.Equal("BayEmpty", Get<MeshRenderer>("ParkingBay").sharedMaterial.name);
		Assert.False(Shown("TimerHolder"));
		Assert.Equal(0, Get<Image>("Timer").fillAmount);
	}
}
