/*
 * Parking spot logic. Each wheel collider tagged Wheel_FL, FR, BL or BR sets its own flag on
 * entering and clears it on leaving, and mat[0] to mat[3] show empty, partly in, filling and
 * parked. When all four flags are set, a radial timer fills while contact lasts. When it is full,
 * a success sound plays, the buttons panel hides, and after 2.5 seconds the level-clear panel
 * opens.
 */
using UnityEngine;
using UnityEngine.UI;

public class Parking : MonoBehaviour {

	public Material[] mat;
	public MeshRenderer rend;
	public Image timerImg;

	bool AllWheelsOnParkingPlane;
	bool Wheel_FL;
	bool Wheel_FR;
	bool Wheel_BL;
	bool Wheel_BR;

	SoundController soundController;

	bool oncePlay,OnceCall;

	// Use this for initialization
	void Start () 
	{
		soundController = (SoundController) FindObjectOfType(typeof(SoundController));
		rend.material = mat[0];
		timerImg.fillAmount = 0;
	}
	
	void OnTriggerEnter(Collider coll)
	{
		if(coll.gameObject.tag.Equals("Wheel_FL"))
		{
			// Any single wheel entering switches the spot to the partly-in material.
			rend.material = mat[1];
			Wheel_FL = true;
		}

		if(coll.gameObject.tag.Equals("Wheel_FR"))
		{
			rend.material = mat[1];
			Wheel_FR = true;
		}

		if(coll.gameObject.tag.Equals("Wheel_BL"))
		{
			rend.material = mat[1];
			Wheel_BL = true;
		}

		if(coll.gameObject.tag.Equals("Wheel_BR"))
		{
			rend.material = mat[1];
			Wheel_BR = true;
		}
	}

	void OnTriggerStay(Collider coll)
	{
		if(!AllWheelsOnParkingPlane)
			if(Wheel_FL == true &&
			   Wheel_FR == true &&
			   Wheel_BL == true &&
			   Wheel_BR == true)
		{
			rend.material = mat[2];
			
			timerImg.gameObject.transform.parent.gameObject.SetActive(true);
			timerImg.enabled = true;
			// Each OnTriggerStay call adds 0.003. Any overlapping collider triggers a call, so
			// several can happen per physics step. Image.fillAmount is clamped to 1, so after
			// about 334 calls the exact comparison below succeeds.
			timerImg.fillAmount += 0.003f;
			if (timerImg.fillAmount == 1) 
			{
				rend.material = mat[3];
				timerImg.color = Color.green;
				
				// Fires on every later call while the timer stays full, so OncePlaySound guards
				// itself.
				OncePlaySound();
				
			}
		}
	}

	void OnTriggerExit(Collider coll)
	{
		if(coll.gameObject.tag.Equals("Wheel_FL"))
		{
			rend.material = mat[1];
			Wheel_FL = false;
			soundController.WrongParking();
		}
		
		if(coll.gameObject.tag.Equals("Wheel_FR"))
		{
			rend.material = mat[1];
			Wheel_FR = false;
			soundController.WrongParking();
		}
		
		if(coll.gameObject.tag.Equals("Wheel_BL"))
		{
			rend.material = mat[1];
			Wheel_BL = false;
			soundController.WrongParking();
		}
		
		if(coll.gameObject.tag.Equals("Wheel_BR"))
		{
			rend.material = mat[1];
			Wheel_BR = false;
			soundController.WrongParking();
		}

		// Only once all four wheels have left does the spot reset to empty and the timer go back
		// to zero and hidden.
		if(Wheel_FL == false &&
		   Wheel_FR == false &&
		   Wheel_BL == false &&
		   Wheel_BR == false)
		{
			rend.material = mat[0];
			
			timerImg.fillAmount = 0; // if we want to reset the timer
			timerImg.gameObject.transform.parent.gameObject.SetActive(false);
			timerImg.enabled = false;
			timerImg.fillAmount = 0;
			timerImg.color = Color.blue;
		}
	}

	void OncePlaySound()
	{
		// The oncePlay and OnceCall flags make the success sequence and the level-clear panel
		// happen once per spot.
		if(!oncePlay)
		{
			FindObjectOfType<UIManager>().BtnsPanel.SetActive(false);

			soundController.RightParking();

			oncePlay = true;

			Invoke("Delay", 2.5f);
		}
	}

	void Delay()
	{
		if(!OnceCall)
		{

			FindObjectOfType<UIManager>().levelClearPanel.SetActive(true);

			soundController.LevelCompleteSound();

			IntegrationManager.Instance.ShowUnity_SkipableVideo();

			OnceCall = true;
		}
	}

	void SOundDelay()
	{

	}
}
