/*
 * A message popup with title, message and button texts. Its main button closes it only while the
 * back button is hidden, and when it does, it restores time and reopens the vehicle selection's
 * car panel if that panel exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenericPopUp : MonoBehaviour {
	
	public  Text title;
	public  Text msg;
	public  Text btnText;
	public GameObject backBtn;

	VehicleSelection vehicleSelection;

	SoundController soundController;

	// Use this for initialization
	void Start () 
	{
		vehicleSelection = FindObjectOfType<VehicleSelection>();
		soundController = (SoundController) FindObjectOfType(typeof(SoundController));
	}
	
	public void  InitPopUp(string setTitle,string setMsg, string setBtnText)
	{
		title.text = setTitle;
		msg.text = setMsg;
		btnText.text = setBtnText;

	}



	public void  ButtonCLicked()
	{
		if(soundController != null)
		{
			soundController.ButtonSoundPlay();
		}

		// While the back button is active, the main button does nothing, and BackButtonCLicked is
		// the only way out.
		if(!backBtn.activeInHierarchy)
		{
			// Destroy takes effect at the end of the frame, so the lines after it still run in
			// this call.
			Destroy(this.gameObject);
			Time.timeScale = 1;

			// The popup can appear in scenes without a VehicleSelection, where the lookup in Start
			// returns null.
			if(vehicleSelection != null)
			{
				vehicleSelection.carsPanel.SetActive(true);
			}

		}
	}

	public void  BackButtonCLicked()
	{
		if(soundController != null)
		{
			soundController.ButtonSoundPlay();
		}
		Destroy(this.gameObject);
		Time.timeScale = 1;
	}
}
