using UnityEngine;

/// <summary>
/// Turns on the level chosen in the menu and spawns the selected vehicle at that level's spawn
/// point. The saved colour texture is then applied to the vehicle body.
/// </summary>
public class LevelManager : MonoBehaviour {


	public GameObject[] CarsList;
	public Material[] CarMat;
	public GameObject[] LevelList;

	[HideInInspector]
	public Level currlevel;

	int CarIndex;
	// Use this for initialization

	void OnEnable()
	{
		CheckLevelToEnable();
	}

	void CarEnable()
	{
		CarIndex = PlayerPrefs.GetInt("SelectedVehicle", 0);
		// Instantiated without a parent, so the local position and angles set below act as world
		// values.
		GameObject car = Instantiate(CarsList[CarIndex]);

		car.transform.localPosition = currlevel.vehiclePos.localPosition;
		car.transform.localEulerAngles = currlevel.vehiclePos.localEulerAngles;
		print ("vehicle pos after " + currlevel.vehiclePos.localPosition);

		int id = PlayerPrefs.GetInt("SelectedVehicleColor", 0);
		// SelectedVehicleColor picks from CarMat, and only that material's main texture is copied
		// onto the body's existing material.
		car.GetComponent<PlayerController>().vehicleBody.
		GetComponent<MeshRenderer>().material.mainTexture = CarMat[id].mainTexture;
	}

	/// <summary>
	/// Each mission mode uses its own block of ten entries in LevelList. For example, mode 2 with
	/// selected level 3 gives 13, which is LevelList[12].
	/// </summary>
	void CheckLevelToEnable()
	{
		int level = 0;

		if(UIController.SelectedMissionMode == 1)
		{
			level = UIController.SelectedLevel;
		}
		else if(UIController.SelectedMissionMode == 2)
		{
			level = 10 + UIController.SelectedLevel;
		}
		else if(UIController.SelectedMissionMode == 3)
		{
			level = 20 + UIController.SelectedLevel;
		}

		LevelList[level - 1].SetActive(true);
		currlevel = LevelList[level - 1].GetComponent<Level>();
		print ("vehicle pos " + currlevel.vehiclePos.localPosition);

		CarEnable();
	}
}
