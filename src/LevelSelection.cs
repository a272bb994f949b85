/*
 * Drives the level-select screen for the mission mode held in UIController.SelectedMissionMode.
 * Progress lives in PlayerPrefs as one unlock count per mode and one best-star count per mode and
 * level, read and written through the static helpers here. CheckToUpdateLevelsUnlock rebuilds the
 * ten level buttons from that data, and UIController calls it again whenever the mode changes.
 * Clicking a level stores its 1-based number in UIController.SelectedLevel and reveals the play
 * button and the objectives.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour {


    /// <summary>
    /// Indexed by level minus one; each of the first ten entries needs at least three star objects,
    /// since DisableAllStars touches star indices 0 to 2.
    /// </summary>
    public Stars[] levelwiseStars;


	public GameObject[] levelList;
	public  Sprite[]   LevelImgList;								// to show   different level indicator mode
	int LocalCounter;
    /// <summary>
    /// Task counts for modes 1, 2 and 3, indexed by level minus one, so they cover levels 1 to 10.
    /// </summary>
    int[] EasyModeNoOfTask = new int[] { 4, 4, 4, 4, 4, 4, 4, 4, 4, 4 };
    int[] MediumModeNoOfTask = new int[] { 4, 4, 4, 4, 4, 4, 4, 4, 4, 4 };
    int[] HardModeNoOfTask = new int[] { 4, 4, 4, 4, 4, 4, 4, 4, 4, 4 };
    public GameObject[]     totalObjectivesList;						// total list of prefabs in each level
	public GameObject LevelUIPanel;								// level selection panel
	UIController uiController;
	SoundController soundController;
    public GameObject playBtn;
    [System.Serializable]
    public class Stars
    {
        public string name;
        public GameObject[] totalStar;
    }
    void OnEnable()
	{
        
    }

    // Use this for initialization
    void Start () {
		 // The unlock pass runs before uiController and soundController are looked up; it does not
		 // use either of them.
		 Initialize ();
		CheckToUpdateLevelsUnlock ();
		uiController = GameObject.FindObjectOfType<UIController> ();
		soundController = GameObject.FindObjectOfType<SoundController> ();
	}

	void Initialize()
	{
		// A mode with no saved count starts with one unlocked level, so level 1 is playable from
		// the start.
		string key = "MissionMode_"+ UIController.SelectedMissionMode;
		if (!PlayerPrefs.HasKey (key))
		{
			PlayerPrefs.SetInt(key,1);
		}
	}

	public static int GetTotalUnlockLevels()
	{
		int val = PlayerPrefs.GetInt ("MissionMode_" + UIController.SelectedMissionMode);
		return val;
	}
	
	/// <summary>
	/// Unlocks the next level only when the finished level is the highest unlocked one and below
	/// 10. Example: with 3 unlocked, finishing level 3 stores 4; replaying level 2 leaves 3, and
	/// finishing level 10 adds nothing.
	/// </summary>
	public static void SetTotalUnlockLevels()
	{
        if (UIController.SelectedLevel < 10)
        {
            if (UIController.SelectedLevel == GetTotalUnlockLevels())
            {
                int val = GetTotalUnlockLevels();
                val++;
                PlayerPrefs.SetInt("MissionMode_" + UIController.SelectedMissionMode, val);
            }
        }
	}

    /// <summary>
    /// Returns 0 for a level that has never been scored.
    /// </summary>
    public static int GetTotalStarsInEachLevel(int levelno)
    {
        int val = PlayerPrefs.GetInt("MissionModeStars_" + UIController.SelectedMissionMode + "_" + levelno, 0);
        return val ;
    }

    public static void SetTotalStarsInEachLevel(int newVal)
    {
        // Writes only when UIController.LevelStar beats the stored best. The value written is
        // newVal capped at 3, so 5 is stored as 3, which keeps the star loop in
        // CheckToUpdateLevelsUnlock within three objects.
        if (UIController.LevelStar > GetTotalStarsInEachLevel(UIController.SelectedLevel))
        {
            int val = newVal;
            if(val>3)
            {
                val = 3;
            }
            PlayerPrefs.SetInt("MissionModeStars_" + UIController.SelectedMissionMode + "_" + UIController.SelectedLevel, val);
        }
    }
    
	void DisableAllStars()
	{
		// Fixed at 10 levels and 3 stars, whatever the array lengths are.
		for (int i = 0; i <10 ; i++)
		{
            for (int j = 0; j < 3; j++)
            {
                levelwiseStars[i].totalStar[j].SetActive(false);

            }
        }
    }
	// To check to update the unlock level step by step
	public void CheckToUpdateLevelsUnlock()
	{
		Initialize ();
        int levelUnlocked = 0;

        int starsCount = 0;
        // Every button is first locked and given sprite 3; then the first levelUnlocked buttons
        // are reopened.
        for (int i = 0; i < 10; i++) {
		
			levelList[i].GetComponent<Button>().interactable = false;
			levelList[i].GetComponent<Image>().sprite = LevelImgList[3];
		}

		 levelUnlocked  = GetTotalUnlockLevels();
		DisableAllStars ();
       
        LocalCounter = 0;
		for (int i = 0; i < levelUnlocked ; i++) 
		{
            levelList[i].GetComponent<Image>().sprite =  LevelImgList[LocalCounter];
			levelList[i].GetComponent<Button>().interactable=true;
			levelList[i].GetComponent<Image>().SetNativeSize();
			
			// Unlocked levels cycle through sprites 0, 1, 2, 0 and so on; with four unlocked,
			// levels 1 to 4 get sprites 0, 1, 2 and 0.
			if(LocalCounter == 2)
			{
				LocalCounter=0;
			}
			else
			{
				LocalCounter++;
			}
            // Star keys are 1-based, so level i+1 is read, and its best count lights stars 0 to
            // count-1.
            starsCount = i + 1;
            starsCount = GetTotalStarsInEachLevel(starsCount);

            for (int j = 0; j < starsCount; j++)
            {
                
                levelwiseStars[i].totalStar[j].SetActive(true);
            }
        }

        
    }

	public void LevelsClick(int val)
	{
		// val is the 1-based level number; LevelObjectiveDescription uses val-1 to index the
		// ten-entry task arrays.
		LevelObjectiveDescription (val);

        UIController.SelectedLevel = val;
		playBtn.SetActive(true);
		if(soundController!=null)
		{
			soundController.ButtonSoundPlay();
		}
    }

    public void PlayBtnClicked()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
    }

    public void BackBtnClicked()
	{
        // The panel moves right and the mode tweens play forward at once, while the coroutine
        // hides the objectives 0.1 seconds later.
        StartCoroutine(WaitForDelay(0));
        LevelUIPanel.transform.localPosition = new Vector2(440, LevelUIPanel.transform.localPosition.y);
        uiController.PlayTweenAnim(2);
		playBtn.SetActive(false);
		if(soundController!=null)
		{
			soundController.ButtonSoundPlay();
		}
	}
	
	IEnumerator WaitForDelay(int val)
	{
		yield return new WaitForSeconds(.1f);
		
		switch (val) 
		{
		case 0: 
			for(int i=0;i<totalObjectivesList.Length;i++)
			{
				totalObjectivesList[i].SetActive(false);
			}
			break;
		}
	}

	void LevelObjectiveDescription(int val)
	{
		int tmpLen=0;
		if (UIController.SelectedMissionMode == 1)
		{
			tmpLen = EasyModeNoOfTask [val - 1];
		} 
		else if (UIController.SelectedMissionMode == 2)
		{
			tmpLen = MediumModeNoOfTask [val - 1];
		} 
		else if(UIController.SelectedMissionMode==3)
		{
			tmpLen = HardModeNoOfTask [val - 1];
		}
		
		// Hides and then shows the first three objective entries, whatever the mode.
		for (int i=0;i<3;i++)
		{
			totalObjectivesList[i].SetActive(false);
		}
        for (int j = 0; j < 3; j++)
        {
            totalObjectivesList[j].SetActive(true);
        }
    }
}
