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
		Assert.Equal("150", TextOf("TotalBonus"));
		Play("tap LevelClearPanel NextPressed", "wait 0.04");
		Assert.Equal("MainMenu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		Assert.Equal("50", TextOf("TotalCash"));
		Assert.Equal(3, PlayerPrefs.GetInt("MissionModeStars_1_1"));
	}
}
