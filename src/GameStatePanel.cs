/*
 * Manages the lucky-level bonus on a level panel. It finds the first unclaimed lucky level at or
 * above the selected level, shows it, and unlocks the bonus button on a cleared level that matches
 * it. It then awards random gold and records the claim in PlayerPrefs under luckyLevelStatus plus
 * the index.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameStatePanel : MonoBehaviour
{
	
	public GameObject ref_HandPointing;
	public AudioClip CoinSound;
	public int[] luckyLevels;
	int selectedLevel,levelStatus;
	int currentLuckyLevel;
	public Text ref_BonusText, ref_bonusMsg;
	public Button ref_Bonus_btn;
	public GameObject ref_congratsPanel;
	public Image ref_Locker;
	public Image ref_inventory;
	public Sprite[] ref_inventorySprites;
	int luckyNo;
	int luckyIndex;
	public bool isLevelClearState;

	SoundController soundController;
	
	/// <summary>
	/// Example: with luckyLevels {3, 6, 9}, selected level 4 and index 1 unclaimed, the panel shows
	/// "on Level: 6". If every candidate is claimed or below the selected level, nothing changes.
	/// </summary>
	void setLuckyLevelStatus()
	{

		selectedLevel = UIController.SelectedLevel;
		for(int i=0;i<luckyLevels.Length;i++)
		{
			levelStatus = PlayerPrefs.GetInt("luckyLevelStatus"+i,0);
			if(selectedLevel <= luckyLevels[i] && levelStatus ==0)
			{
				luckyIndex=i;
				currentLuckyLevel = luckyLevels[i];
				ref_BonusText.text = "on Level: "+ currentLuckyLevel;
				updateBonusStatus();
				break;
			}
		}
	}


	void updateBonusStatus()
	{
		// The button only unlocks on the level-clear version of the panel, not on other game
		// states.
		if(! isLevelClearState)
		{
			return;
		}

		// Unlocks only when the selected level is exactly the lucky level. luckyIndex keeps its
		// default of 0 if setLuckyLevelStatus found no match.
		if(selectedLevel == luckyLevels[luckyIndex])
		{
			ref_Bonus_btn.interactable=true;
			if(ref_HandPointing!=null)
			{
				ref_HandPointing.SetActive(true);
			}
			if(ref_Locker!=null)
			{
				ref_Locker.enabled=false;
			}
		}

	}
	// Use this for initialization
	void Start ()
	{
		setLuckyLevelStatus();
		soundController = (SoundController) FindObjectOfType(typeof(SoundController));
	}


	public void openStore()
	{
		
	}

	public void showRewardPOP()
	{
		// Random.Range(1, n + 1) yields 1 to n, and luckyNo - 1 maps that onto the sprite array.
		// Gold is added only for results 1 to 3, which give 100, 150 and 200.
		luckyNo = Random.Range(1,ref_inventorySprites.Length+1);
		Debug.Log("HELLO "+luckyNo);
		ref_inventory.GetComponent<Image>().sprite = ref_inventorySprites[luckyNo-1];

		if(luckyNo == 1)
		{
			ref_bonusMsg.text = "You have been awarded with 100 Gold";
			Constants.AddTotalCash(100);
		}
		else if(luckyNo == 2)
		{
			ref_bonusMsg.text = "You have been awarded with 150 Gold";
			Constants.AddTotalCash(150);
		}
		else if(luckyNo == 3)
		{
			ref_bonusMsg.text = "You have been awarded with 200 Gold";
			Constants.AddTotalCash(200);
		}

		ref_congratsPanel.SetActive(true);
	}




	public void disableCongratsPanel()
	{
		// Marks this bonus as claimed so setLuckyLevelStatus skips it next time. The index then
		// moves on but is clamped to the last entry.
		PlayerPrefs.SetInt("luckyLevelStatus"+luckyIndex,1);
		luckyIndex++;
		if(luckyIndex >= luckyLevels.Length)
		{
			luckyIndex = luckyLevels.Length-1;
		}

		currentLuckyLevel = luckyLevels[luckyIndex];
		ref_BonusText.text = "On Level: "+ currentLuckyLevel;
		ref_Bonus_btn.interactable=false;
		ref_congratsPanel.SetActive(false);
		if(ref_HandPointing!=null)
		{
			ref_HandPointing.SetActive(false);
		}
		if(ref_Locker!=null)
		{
			ref_Locker.enabled=true;
		}
	}
	// Update is called once per frame
	void Update ()
	{

	}

	public void bonusClick()
	{
		if(soundController != null)
		{
			soundController.ButtonSoundPlay();
		}
		// Opens the congratulations panel directly; showRewardPOP is what picks and grants the
		// reward.
		ref_congratsPanel.SetActive(true);

	}
}
