/*
 * Runs the in-level HUD. It shows the on-screen driving buttons that suit the chosen control
 * scheme, runs a 3-2-1-GO countdown before revealing them, and turns button presses into the
 * PlayerPrefs floats Forward, Reverse, Steer and Handbrake that CarMove reads every frame. On the
 * first start the control-selection panel appears instead of the countdown. Choosing a scheme
 * saves it, sets PlayerController.controlType, then starts the countdown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
	/// <summary>
	/// Start clears this only when the isPlayerDieOnce pref is 0; otherwise the static value
	/// carries over between scenes.
	/// </summary>
	public static bool isPlayerDieOnce = false;

	public GameObject vehicleContrlsPanel;

	public GameObject left;

	public GameObject right;

	public GameObject forward;

	public GameObject reverse;

	public GameObject handbrake;

	public GameObject steering;

	public GameObject pausePanel;

	public GameObject gameOverPanel;

	public GameObject levelClearPanel;

	public GameObject storePanel;

	private PlayerController playerController;

	private SoundController soundController;

	public GameObject BtnsPanel;

	public Text StartTimer;

	private void OnEnable()
	{
		IntegrationManager.Instance.HideBanner();
	}

	private void Start()
	{
		Init();
		// Both lookups are used without null checks, so the scene must hold a PlayerController and
		// a SoundController.
		playerController = FindObjectOfType<PlayerController>();
		soundController = FindObjectOfType<SoundController>();
		ActiveControlsEnable(Constants.GetVehicleControl());
		playerController.controlType = Constants.GetVehicleControl();
		soundController.StopMusicCheck();
		VehicleControlsActiveStatus();
		if (PlayerPrefs.GetInt("isPlayerDieOnce") == 0)
		{
			isPlayerDieOnce = false;
		}
		UIController.LevelStar = 1;
	}

	/// <summary>
	/// The VehicleControls pref records that selection was shown. The first call shows the
	/// selection panel and sets the pref, so the next call, from ControlSelectionBtnClicked, starts
	/// the countdown.
	/// </summary>
	public void VehicleControlsActiveStatus()
	{
		if (PlayerPrefs.GetInt("VehicleControls") == 0)
		{
			vehicleContrlsPanel.SetActive(true);
			PlayerPrefs.SetInt("VehicleControls", 1);
		}
		else
		{
			vehicleContrlsPanel.SetActive(false);
			StartCoroutine(GameStratingTimer());
		}
	}

	/// <summary>
	/// The buttons stay hidden for 0.2 s plus four 0.6 s steps, 2.6 s in all, so they cannot be
	/// pressed before GO clears.
	/// </summary>
	private IEnumerator GameStratingTimer()
	{
		BtnsPanel.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		soundController.TimeCounter();
		StartTimer.text = "3";
		yield return new WaitForSeconds(0.6f);
		soundController.TimeCounter();
		StartTimer.text = "2";
		yield return new WaitForSeconds(0.6f);
		soundController.TimeCounter();
		StartTimer.text = "1";
		yield return new WaitForSeconds(0.6f);
		soundController.FinalTimerCounter();
		StartTimer.text = "GO";
		yield return new WaitForSeconds(0.6f);
		soundController.IngameMusicPlay();
		StartTimer.text = string.Empty;
		BtnsPanel.SetActive(true);
		StopCoroutine("GameStratingTimer");
	}

	/// <summary>
	/// Creates the four driving keys at 0 only when Forward is missing, so values already stored
	/// are kept.
	/// </summary>
	public void Init()
	{
		if (!PlayerPrefs.HasKey("Forward"))
		{
			PlayerPrefs.SetFloat("Forward", 0f);
			PlayerPrefs.SetFloat("Reverse", 0f);
			PlayerPrefs.SetFloat("Steer", 0f);
			PlayerPrefs.SetFloat("Handbrake", 0f);
		}
	}

	public void ControlSelectionBtnClicked(string controlName)
	{
		if (playerController != null)
		{
			playerController.controlType = controlName;
			vehicleContrlsPanel.SetActive(false);
			ActiveControlsEnable(controlName);
			Constants.SetVehicleControl(controlName);
			print("Active Controls " + controlName);
			VehicleControlsActiveStatus();
		}
	}

	/// <summary>
	/// Tilt and Steering hide left and right because steering then comes from the accelerometer or
	/// the wheel; unknown names change nothing.
	/// </summary>
	private void ActiveControlsEnable(string controlName)
	{
		if (controlName.Equals("Buttons"))
		{
			Controls(true, true, true, true, true, false);
		}
		else if (controlName.Equals("Tilt"))
		{
			Controls(false, false, true, true, true, false);
		}
		else if (controlName.Equals("Steering"))
		{
			Controls(false, false, true, true, true, true);
		}
	}

	public void Controls(bool l, bool r, bool f, bool rv, bool h, bool s)
	{
		left.SetActive(l);
		right.SetActive(r);
		forward.SetActive(f);
		reverse.SetActive(rv);
		handbrake.SetActive(h);
		steering.SetActive(s);
	}

	public void PointerForwardDown()
	{
		PlayerPrefs.SetFloat("Forward", 1f);
	}

	public void PointerForwardUp()
	{
		PlayerPrefs.SetFloat("Forward", 0f);
	}

	public void PointerReverseDown()
	{
		PlayerPrefs.SetFloat("Reverse", 1f);
	}

	public void PointerReverseUp()
	{
		PlayerPrefs.SetFloat("Reverse", 0f);
	}

	/// <summary>
	/// Left and right share the Steer key, so releasing either one sets it to 0 even while the
	/// other is held.
	/// </summary>
	public void PointerRightDown()
	{
		PlayerPrefs.SetFloat("Steer", 1f);
	}

	public void PointerRightUp()
	{
		PlayerPrefs.SetFloat("Steer", 0f);
	}

	public void PointerLeftDown()
	{
		PlayerPrefs.SetFloat("Steer", -1f);
	}

	public void PointerLeftUp()
	{
		PlayerPrefs.SetFloat("Steer", 0f);
	}

	/// <summary>
	/// Pressing the handbrake also clears Forward, and releasing it does not restore Forward, so
	/// the forward button must be pressed again.
	/// </summary>
	public void PointerHandbrakeDown()
	{
		PlayerPrefs.SetFloat("Handbrake", 1f);
		PlayerPrefs.SetFloat("Forward", 0f);
	}

	public void PointerHandbrakeUp()
	{
		PlayerPrefs.SetFloat("Handbrake", 0f);
	}

	public void BtnPressed(string btnName)
	{
		StartCoroutine(Delay(btnName));
	}

	/// <summary>
	/// Plays the click sound, waits 0.2 s, then acts. Only PauseBtn is handled: it requests a
	/// skippable video and shows the pause panel.
	/// </summary>
	private IEnumerator Delay(string actionName)
	{
		if (soundController != null)
		{
			soundController.ButtonSoundPlay();
		}
		yield return new WaitForSeconds(0.2f);
		switch (actionName)
		{
		case "PauseBtn":
			IntegrationManager.Instance.ShowUnity_SkipableVideo();
			pausePanel.SetActive(true);
			break;
		}
		StopCoroutine("Delay");
	}
}
