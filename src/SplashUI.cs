using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Splash screen. It starts menu music when a SoundController exists, keeps the device screen
/// awake, and loads the main menu on the first tap only.
/// </summary>
public class SplashUI : MonoBehaviour {

	SoundController soundController;

	public GameObject[] hideObj;

	public Text Loading_txt;

	private bool isSceneClicked;

	void Start () 
	{
		if((SoundController)FindObjectOfType( typeof(SoundController) )!= null)
		{
			soundController = (SoundController)FindObjectOfType( typeof(SoundController) );
			soundController.MenuMusicPlay();
		}
		
		isSceneClicked = false;

		// -1 is Unity's SleepTimeout.NeverSleep value, so the screen stays on.
		Screen.sleepTimeout = -1;
	}


	public void SceneChange()
	{
		if(!isSceneClicked)
		{
			// LoadScene finishes on the next frame, so the objects hidden and the text set below
			// still show while loading. The flag ignores further taps.
			SceneManager.LoadScene("MainMenu");

			HideObjects();
			Loading_txt.text = "Loading...";
			isSceneClicked = true;
		}
	}

	void HideObjects()
	{
		for(int i = 0; i < hideObj.Length; i++)
		{
			hideObj[i].SetActive(false);
		}
	}
}
