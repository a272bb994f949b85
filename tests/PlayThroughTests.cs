/*
 * Plays one full run from the splash through level 1, collecting the star and parking, then
 * returns to the menu with the rewards saved.
 */
using UnityEngine;
using Xunit;

public class PlayThroughTests : GameTest
{
	[Fact]
	public void SplashMenuLevelGameplayParkingAndBackHome()
	{
		Driving();
		Play("enter Car1 Star");
		string printed = ParkAllWheels();
		Assert.Contains("Audio: play level_complete", printed);
		// The bonuses add as 100 + 50 + 0 = 150, and that 150 becomes the menu's total score.
		Assert.Equal("100", TextOf("LevelBonus"));
		Assert.Equal("50", TextOf("StarBonus"));
		Assert.Equal("0", TextOf("RingBonus"));
		Assert.Equal("150", TextOf("TotalBonus"));
		Assert.Equal(3, PlayerPrefs.GetInt("MissionModeStars_1_1"));
		Assert.Equal(2, PlayerPrefs.GetInt("MissionMode_1"));
		Play("tap LevelClearPanel NextPressed", "wait 0.04");
		Assert.Equal("MainMenu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		Assert.Equal("50", TextOf("TotalCash"));
		Assert.Equal("150", TextOf("TotalScore"));
	}
}
