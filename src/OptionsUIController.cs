/*
 * Shows and toggles the music, sound and vehicle-control settings, storing them through Constants
 * and PlayerPrefs and showing each state in its button sprite. Start draws the current state. Each
 * click flips the setting, updates the sprite and plays the click sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class OptionsUIController : MonoBehaviour 
{
	public Sprite btnOn_Img;
	public Sprite btnOff_Img;
	public Image  music_Img;
	public Image  sound_Img;
	
	SoundController soundController;
	public Sprite checkboxOn;
	public Sprite checkboxOff;
	public Image tilt_Img;
	public Image button_Img;
	void Start ()
	{
		setBtns();
		soundController = GameObject.FindObjectOfType<SoundController>();
		VehicleControlsUpdateUI();
	}
	
	void setBtns()
	{
		// A missing key is created as 0 and shown as on, which matches the 0 that MusicClicked
		// writes when switching music on.
		if(!PlayerPrefs.HasKey("music"))
		{
			PlayerPrefs.SetInt("music", 0);
			music_Img.sprite = btnOn_Img;
		}else if(Constants.isMusicOn() == false)
		{
			music_Img.sprite = btnOff_Img;
		}else{
			music_Img.sprite = btnOn_Img;
		}
		
		
		if(!PlayerPrefs.HasKey("sound"))
		{
			PlayerPrefs.SetInt("sound", 0);
			sound_Img.sprite = btnOn_Img;
		}else if(Constants.isSoundOn() == false)
		{
			sound_Img.sprite = btnOff_Img;
		}else{
			sound_Img.sprite = btnOn_Img;
		}
	}
	
	public void MusicClicked()
	{
		// Writes 1 when switching off and 0 when switching on, then stops or restarts the menu
		// music to match.
		if(Constants.isMusicOn() == true){
			music_Img.sprite = btnOff_Img;
			Constants.setMusic(1);
            soundController.StopMusicCheck();
		}else{
			music_Img.sprite = btnOn_Img;
			Constants.setMusic(0);
             soundController.MenuMusicPlay();
		}
		soundController.ButtonSoundPlay();
		
	}
	public void SoundClicked()
	{
		// Uses the same encoding as music: 1 when switching off, 0 when switching on.
		if(Constants.isSoundOn() == true){
			sound_Img.sprite = btnOff_Img;
			Constants.setSound(1);
		}else{
			sound_Img.sprite = btnOn_Img;
			Constants.setSound(0);
		}
		
		soundController.ButtonSoundPlay();
	}
	
	public void BackPressed()
	{
		soundController.ButtonSoundPlay();
		Resources.UnloadUnusedAssets();
	}
	
	void VehicleControlsUpdateUI()
	{
		// Any stored value other than "Tilt" is shown as the buttons scheme.
		if(Constants.GetVehicleControl()=="Tilt")
		{
			tilt_Img.sprite=checkboxOn;
			button_Img.sprite=checkboxOff;
		}else{
			tilt_Img.sprite=checkboxOff;
			button_Img.sprite=checkboxOn;
		}
	}
	
	public void CheckBoxClicked(string val)
	{
		if(val=="Tilt")
		{
			tilt_Img.sprite=checkboxOn;
			button_Img.sprite=checkboxOff;
			Constants.SetVehicleControl("Tilt");
		}else{
			tilt_Img.sprite=checkboxOff;
			button_Img.sprite=checkboxOn;
			Constants.SetVehicleControl("Buttons");
		}
		
		soundController.ButtonSoundPlay();
	}
}
