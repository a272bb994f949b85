using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level-complete panel. On start it adds a star if the player never died, unlocks levels, keeps
/// the best star count for the selected level and shows and banks the bonuses.
/// </summary>
public class LevelCompleteUI : BaseUI {

	public Text levelBonus_lbl;
	public Text starCollectBonus_lbl;
	public Text ringBonus_lbl;
	public Text totalBonus_lbl;
	
	int levelBonus;
	int starBonus;
	int ringBonus;
	int totalBonus;

	public GameObject doubleBonusBtn;

	public AudioClip scoreCounter_Clip;
	// Use this for initialization

	void OnEnable()
	{
	}

	void Start () 
	{
		base.Start();
		if(!UIManager.isPlayerDieOnce)
		{
			UIController.LevelStar = UIController.LevelStar + 1;
		}

		LevelSelection.SetTotalUnlockLevels();

		// The stored star count is replaced only by a higher one, so a worse replay keeps the
		// earlier record.
		if(LevelSelection.GetTotalStarsInEachLevel(UIController.SelectedLevel) < UIController.LevelStar)
		{
			LevelSelection.SetTotalStarsInEachLevel(UIController.LevelStar);
		}

		UpdateUI();
	}

	void UpdateUI()
	{
		levelBonus = 100;
		starBonus = 50;

		// ringBonus is never assigned here, so it stays 0. The total is 100 + 50 + 0 = 150.
		totalBonus = levelBonus + starBonus + ringBonus;

		levelBonus_lbl.text = string.Empty + levelBonus;
		starCollectBonus_lbl.text = string.Empty + starBonus;
		ringBonus_lbl.text = string.Empty + ringBonus;
		totalBonus_lbl.text = string.Empty + totalBonus;
		// Score gets the full total of 150, but cash gets only the star bonus of 50.
		Constants.AddTotalScore(totalBonus);
		Constants.AddTotalCash(starBonus);
	}
	
	public void NextPressed()
	{
		Time.timeScale = 1;

		Home();
	}
}
