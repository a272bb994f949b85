/*
 * Handles the player vehicle meeting hurdles and stars. A hurdle collision zeroes the stored
 * button driving values and, one second later, shows game over and requests an ad. A star trigger
 * spawns particles, destroys the star's parent, plays a sound and increments
 * UIController.LevelStar. UIManager sets controlType, and CarMove reads it to decide whether tilt
 * adds steering.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
	public GameObject vehicleBody;

	public GameObject starParticlesEffect;

	private SoundController soundController;

	[HideInInspector]
	public string controlType = "Buttons";

	private bool OnceCall;

	private void Start()
	{
		soundController = FindObjectOfType<SoundController>();
	}

	public void OnCollisionEnter(Collision coll)
	{
		// Zeroing Forward, Reverse, Steer and Handbrake stops the on-screen buttons from driving
		// CarMove after the crash.
		if (vehicleBody.gameObject.tag.Equals("Player") && coll.gameObject.tag.Equals("Hurdles"))
		{
			print("Game Over");
			PlayerPrefs.SetFloat("Forward", 0f);
			PlayerPrefs.SetFloat("Reverse", 0f);
			PlayerPrefs.SetFloat("Steer", 0f);
			PlayerPrefs.SetFloat("Handbrake", 0f);
			Invoke("Delay", 1f);
		}
	}

	private void OnTriggerEnter(Collider coll)
	{
		if (vehicleBody.gameObject.tag.Equals("Player") && coll.gameObject.tag.Equals("Star"))
		{
			GameObject starParticles = Instantiate(starParticlesEffect);
			starParticles.transform.position = coll.gameObject.transform.position;
			Destroy(coll.gameObject.transform.parent.gameObject);
			print("star collide");
			if (soundController != null)
			{
				soundController.StarsSoundPlay();
			}
			UIController.LevelStar++;
		}
	}

	/// <summary>
	/// Each hurdle hit schedules another Delay; OnceCall lets only the first one show game over and
	/// request an ad. An interstitial check decides which of the two video calls is made.
	/// </summary>
	private void Delay()
	{
		if (!OnceCall)
		{
			FindObjectOfType<UIManager>().gameOverPanel.SetActive(true);
			soundController.GameOverSound();
			FindObjectOfType<UIManager>().BtnsPanel.SetActive(false);
			if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
			{
				IntegrationManager.Instance.ShowChartBoost_RewardedVideo();
			}
			else
			{
				IntegrationManager.Instance.ShowUnity_SkipableVideo();
			}
			OnceCall = true;
			PlayerPrefs.SetInt("isPlayerDieOnce", 1);
			UIManager.isPlayerDieOnce = true;
		}
	}
}
