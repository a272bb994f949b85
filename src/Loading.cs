/*
 * Runs the loading screen shown before gameplay. Enabling it requests an interstitial and sets the
 * fill running, and Update grows the bar by 0.01 per frame, about 100 frames from empty. When the
 * bar is full, the bar panel gives way to the continue button. Continue plays the click and loads
 * the GamePlay scene 0.1 seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;


public class Loading : MonoBehaviour {

	public Image ProgressBarSlider;
	public GameObject ProgressBarPanel;
	bool isProgBarStart;
	public GameObject continueBtn;
	SoundController soundController;
    public  Text levelNo;
	void OnEnable()
	{
		isProgBarStart = true;
		IntegrationManager.Instance.ShowAdmobInterstetials();
	}
	void Start ()
	{
		soundController = GameObject.FindObjectOfType<SoundController> ();
		LevelNoHeadingUpdateUI ();
    }
	
	// Update is called once per frame
	void Update () 
	{
		// Unity keeps fillAmount at 1 once it is full, so the flag rather than the fill test is
		// what ends this loop.
		if (ProgressBarSlider.fillAmount <= 1&&isProgBarStart)
		{
			ProgressBarSlider.fillAmount=ProgressBarSlider.fillAmount+0.01f;
			print ("Scene Loading Update");
			if(ProgressBarSlider.fillAmount >= 1)
			{
				isProgBarStart=false;
				continueBtn.SetActive(true);
				ProgressBarPanel.SetActive(false);
			}
		}
	}

	void LevelNoHeadingUpdateUI()
	{
		levelNo.text = "level # " + UIController.SelectedLevel;
    }
	public void ContinueBtnClicked()
	{
		StartCoroutine(WaitForDelay(1));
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
		case 1: 
			SceneManager.LoadScene("GamePlay");
			print ("WaitForDelay Scene Loading Update");
			break;
		
		}
	}
}
