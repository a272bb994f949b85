/*
 * Static helpers that store settings and progress in PlayerPrefs: sound and music switches, total
 * cash, total score and the chosen vehicle control scheme.
 */
using UnityEngine;

public static class Constants {




	public static bool isSoundOn()
	{
		
		// A stored 0, which is also the default when the key is missing, means on. Any other value
		// reads as off, so setSound(1) mutes sound effects.
		if(PlayerPrefs.GetInt ("sound", 0) == 0)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	
	
	
	public static bool isMusicOn()	
	{
		
		if(PlayerPrefs.GetInt ("music", 0) == 0)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	public static void setMusic(int val)
	{
		
		PlayerPrefs.SetInt ("music", val);
	}
	
	public static void setSound(int val)
	{
		
		PlayerPrefs.SetInt ("sound", val);
	}


	public static int GetTotalCash()
	{
		int TotalCash = PlayerPrefs.GetInt("TotalCash", 0);

		return TotalCash;
	}

	public static void AddTotalCash(int newVal)
	{
		int PreCash = GetTotalCash();
		// Adding is not clamped, so negative values lower the total and very large sums can
		// overflow int.
		int Total = PreCash + newVal;
		PlayerPrefs.SetInt("TotalCash", Total);
	}

	public static void ConsumeTotalCash(int consumeCash)
	{
		int PreCash = GetTotalCash();
		int Total = PreCash - consumeCash;

		// Spending never drives the balance below zero. For example, 30 cash minus 50 is stored as
		// 0, not -20.
		Total = Total < 0 ? 0 : Total;

		PlayerPrefs.SetInt("TotalCash", Total);
	}




	public static int GetTotalScore()
	{
		int Score = PlayerPrefs.GetInt("TotalScore", 0);
		
		return Score;
	}
	
	public static void AddTotalScore(int newVal)
	{
		int PreScore = GetTotalScore();
		int Total = PreScore + newVal;
		PlayerPrefs.SetInt("TotalScore", Total);
	}






	public static string GetVehicleControl()
	{
		// When nothing has been saved yet, the control scheme defaults to "Tilt".
		string controls = PlayerPrefs.GetString("VehicleControl", "Tilt");

		return controls;
	}

	public static void SetVehicleControl(string newVal)
	{
		PlayerPrefs.SetString("VehicleControl", newVal);
	}

}
