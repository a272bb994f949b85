/*
 * Handles the quit prompt: Yes plays the click and quits the application, and No plays the click
 * and unloads unused assets.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class QuitUIController : MonoBehaviour 
{
	public AudioClip clickClip;
	SoundController soundController;

	void Start()
	{
		soundController = GameObject.FindObjectOfType<SoundController> ();
	}

	public void YesPressed()
	{
		soundController.ButtonSoundPlay ();
		Application.Quit();
	}
	
	public void NoPressed()
	{
		soundController.ButtonSoundPlay ();
		Resources.UnloadUnusedAssets();
	}
}
