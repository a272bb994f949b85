/*
 * Runs the main menu: the cash and score labels, the mission-mode buttons, popups and menu music.
 * Its static SelectedMissionMode, SelectedLevel and LevelStar carry the player's choices to
 * LevelSelection and Loading, which read them directly. Start resets two PlayerPrefs counters and
 * starts the menu music. Picking a mode stores it, tweens the mode buttons away and has
 * LevelSelection rebuild its level list.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class UIController : MonoBehaviour {
	public Text totalCash;
    public Text totalScore;
    public TweenPosition[] missionModeAnim;
	/// <summary>
	/// Values 1, 2 and 3 pick the easy, medium and hard task tables in LevelSelection.
	/// </summary>
	public static int SelectedMissionMode=1;
	public static int SelectedLevel=1;
    public static int LevelStar = 1;
	LevelSelection levelSelection;
	SoundController soundController;
    public GameObject storeUI, freeCash, moreGames;
    GameObject PopUpObj;  

    void OnEnable()
    {
        print("total cash :" + Constants.GetTotalCash());
        IntegrationManager.Instance.ShowBanner();
    }
    // Use this for initialization
    void Start ()
    {
		PlayerPrefs.SetInt ("VideoPlayCounter", 0);
        UpdateTotalCashUI();
        levelSelection = GameObject.FindObjectOfType<LevelSelection> ();
		soundController = GameObject.FindObjectOfType<SoundController> ();
        if (soundController != null)
        {
            soundController.MenuMusicPlay();
        }
        TotalScoreUIUpdate();
        PlayerPrefs.SetInt("isPlayerDieOnce",0);
}

    void OnApplicationQuit()
    {
        // Saves the quit time as DateTime.ToBinary text under "NowDate".
        PlayerPrefs.SetString("NowDate", System.DateTime.Now.ToBinary().ToString());

    }
    public void TotalScoreUIUpdate()
    {
        totalScore.text = Constants.GetTotalScore().ToString();
    }

	public void PressedMissionMode(int val)
	{
		// Set before CheckToUpdateLevelsUnlock, which reads the PlayerPrefs keys for this mode.
		SelectedMissionMode = val;
        PlayTweenAnim(1);
        levelSelection.CheckToUpdateLevelsUnlock ();
		if(soundController!=null)
		{
			soundController.ButtonSoundPlay();
		}
		print ("SelectedMissionMode "+SelectedMissionMode);
    }
	
	public void ExitBtnClicked()
	{
		if(soundController!=null)
		{
			soundController.ButtonSoundPlay();
		}
        IntegrationManager.Instance.ShowUnity_SkipableVideo();
    }
	
	
	public void SettingBtnClicked()
	{
		soundController.ButtonSoundPlay();
	}
	public void DailyBonusBtnClicked()
	{
		soundController.ButtonSoundPlay();
	}
    public void MoreGameBtnClicked()
    {
        moreGames.SetActive(true);
    }
    public void FreeCashBtnClicked()
    {
        soundController.ButtonSoundPlay();
        // Only one popup exists at a time; Unity's null check turns true again once the instance
        // is destroyed.
        if (PopUpObj == null)
        {
            PopUpShow(freeCash);
        }
    }
    public void StoreBtnClicked()
    {
        soundController.ButtonSoundPlay();
        if (PopUpObj == null)
        {
            PopUpShow(storeUI);
        }

    }
    void PopUpShow(GameObject popUp)
    {
        PopUpObj = Instantiate(popUp);
        PopUpObj.gameObject.transform.SetParent(this.gameObject.transform, false);

    }

    /// <summary>
    /// Mode 1 plays every tween backwards, and any other value plays them forwards, as
    /// LevelSelection does with 2 on Back.
    /// </summary>
    public void PlayTweenAnim(int animMode)
    {
        for(int i = 0; i < missionModeAnim.Length; i++)
        {
            if (animMode == 1)
            {
                missionModeAnim[i].PlayReverse();
            }
            else
            {
                missionModeAnim[i].PlayForward();               
            }
        }
    }

    public void UpdateTotalCashUI()
    {
        totalCash.text = Constants.GetTotalCash().ToString();
    }

    public void RateUsBtn()
    {
        // Opens the store page built from this app's bundle identifier.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
    }
}
