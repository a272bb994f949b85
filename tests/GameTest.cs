using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test launches the game afresh from cleared PlayerPrefs and plays it with the typed lines
/// of example/, reading what the lines print and what the scenes show.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected Game game = new Game();
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
	}

	public void Dispose() => Console.SetOut(console);

	/// <summary>Plays the lines and gives what they printed.</summary>
	protected string Play(params string[] lines)
	{
		int start = output.GetStringBuilder().Length;
		foreach (string line in lines)
			game.Run(line);
		return output.ToString().Substring(start);
	}

	protected static GameObject Obj(string name) => Game.Find(name, true);
	protected static T Get<T>(string name) => Obj(name).GetComponent<T>();
	protected static string TextOf(string name) => Get<Text>(name).text;
	protected static bool Shown(string name) => Obj(name) != null && Obj(name).activeInHierarchy;

	protected string Menu() => Play("tap SplashCanvas SceneChange", "wait 0.02");

	/// <summary>From the splash to the chosen level's gameplay, just after the scene's first frame.</summary>
	protected string GamePlay(int mode = 1, int level = 1) => Menu() + GamePlayFromMenu(mode, level);

	protected string GamePlayFromMenu(int mode = 1, int level = 1) => Play("tap Canvas PressedMissionMode " + mode,
		"tap LevelSelection LevelsClick " + level, "tap VehicleSelectionUI SetActive true", "tap Showroom ContinueBtnClicked",
		"wait 2.2", "tap LoadingPanel ContinueBtnClicked", "wait 0.14");

	/// <summary>Gameplay past the control chooser (Buttons) and the countdown.</summary>
	protected string Driving(int mode = 1, int level = 1) =>
		GamePlay(mode, level) + Play("tap Canvas ControlSelectionBtnClicked Buttons", "wait 2.7");

	protected string ParkAllWheels() => Play("enter ParkingBay Wheel_FL", "enter ParkingBay Wheel_FR",
		"enter ParkingBay Wheel_BL", "enter ParkingBay Wheel_BR", "wait 4.5");
}
