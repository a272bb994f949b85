/*
 * Base class for modal panels. Enabling a panel freezes game time, and its buttons restore time
 * and audio before reloading the level, returning to the menu or just hiding the panel. Subclasses
 * must call base.Start() so the sound controller gets cached.
 */
using UnityEngine;

public class BaseUI : MonoBehaviour {

	SoundController soundController;
	UIManager uiManager;


	void OnEnable()
	{
		// Freezes physics and any time-scaled logic for as long as the panel is shown. Each exit
		// path below sets the time scale back to 1.
		Time.timeScale = 0;
	}
	// Use this for initialization
	protected void Start () 
	{
		soundController = (SoundController) FindObjectOfType(typeof(SoundController)); 
	}
	
	public void Replay()
	{
		if(soundController != null)
		{
			soundController.ButtonSoundPlay();
		}
		// Time and audio are restored before the scene loads, so the reloaded level does not start
		// paused or muted.
		Time.timeScale = 1;
		AudioListener.volume = 1;
		AudioListener.pause = false;
		Application.LoadLevel(Application.loadedLevel);
		IntegrationManager.Instance.ShowAdmobInterstetials();
	}

	public void Home()
	{
		if(soundController != null)
		{
			soundController.ButtonSoundPlay();
		}
		Time.timeScale = 1;
		AudioListener.volume = 1;
		AudioListener.pause = false;
		Application.LoadLevel("MainMenu");
		IntegrationManager.Instance.ShowAdmobInterstetials();
	}

	public void Resume()
	{
		if(soundController != null)
		{
			soundController.ButtonSoundPlay();
		}
		AudioListener.volume = 1;
		AudioListener.pause = false;
		Time.timeScale = 1;
		// Only hides this panel. The scene keeps running from where it stopped.
		this.gameObject.SetActive(false);
	}


	public void VehicleSettingsClicked()
	{
		FindObjectOfType<UIManager>().vehicleContrlsPanel.SetActive(true);
	}


	public void StoreBtnClicked()
	{
		FindObjectOfType<UIManager>().storePanel.SetActive(true);
	}
}
