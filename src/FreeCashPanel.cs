/*
 * Runs a free-reward screen: a countdown that grants TimerReward when it reaches zero, buttons
 * that request rewarded videos, and named panels whose titles are typed one character at a time.
 * The countdown outlives the session through two PlayerPrefs keys: RewardTimer holds the seconds
 * left and LastGameTime holds a DateTime saved with ToBinary. Start subtracts the time since
 * LastGameTime, Update counts down each frame, and both collecting and closing MainPanel write the
 * keys back. OpenPanel shows one panel by GameObject name and hides the others except MainPanel;
 * closing MainPanel saves the countdown and destroys this object.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FreeCashPanel : MonoBehaviour
{
	[Serializable]
	public class PanelSystem
	{
		public GameObject panel;

		public Text TitleMsg;

		public float msgSpeed = 0.2f;

		public void Enable()
		{
			panel.SetActive(true);
		}

		public void Disable()
		{
			panel.SetActive(false);
		}

		/// <summary>
		/// Clears the text, then appends one character after each wait, so a 10-character message
		/// at 0.2 s takes 2 seconds to appear.
		/// </summary>
		public IEnumerator typeMessage(string message)
		{
			TitleMsg.text = string.Empty;
			foreach (char c in message)
			{
				yield return new WaitForSeconds(msgSpeed);
				TitleMsg.text += c;
			}
		}
	}

	public enum rewards
	{
		Cash,
		Gold
	}

	public enum tapjoycontents
	{
		Offerwall,
		Video,
		Interstitial
	}

	public enum videos
	{
		UnityRewardVideo,
		HeyzappRewardVideo
	}

	private Animator anim;

	public rewards RewardType;

	public Text FreeCashTimeTxt;

	public tapjoycontents tapjoytype;

	public GameObject TapJoyPanel;

	public videos VideoType;

	public float TimeInSecondsToRewardAfter = 1800f;

	public int TimerReward = 100;

	public int videoReward = 100;

	private float rewardTime;

	public DateTime CurrentTime;

	public DateTime PreviousTime;

	private DateTime OldDate;

	private DateTime currentDate;

	private TimeSpan Difference;

	private bool canCollectReward;

	public PanelSystem[] Panels;

	private string tempMsg;

	public void TapJoyRewards()
	{
	}

	public void TJPanel(bool enable)
	{
		if (TapJoyPanel != null)
		{
			TapJoyPanel.SetActive(enable);
		}
	}

	/// <summary>
	/// Each enum value maps to one video request on IntegrationManager; this method grants no
	/// reward itself.
	/// </summary>
	public void VideoRewards()
	{
		if (VideoType == videos.HeyzappRewardVideo)
		{
			IntegrationManager.Instance.ShowHeyzApp_RewardsVideo();
		}
		if (VideoType == videos.UnityRewardVideo)
		{
			IntegrationManager.Instance.ShowUnityAds_RewardedVideo();
		}
	}

	/// <summary>
	/// When the countdown is done, grants TimerReward, restarts the countdown at
	/// TimeInSecondsToRewardAfter and saves the current time, so the next Start measures elapsed
	/// time from now; otherwise it only opens the timer-running panel.
	/// </summary>
	public void CollectTimerReward()
	{
		if (canCollectReward)
		{
			if (RewardType == rewards.Cash)
			{
				Constants.AddTotalCash(TimerReward);
				if (FindObjectOfType<UIController>() != null)
				{
					FindObjectOfType<UIController>().UpdateTotalCashUI();
				}
			}
			else if (RewardType == rewards.Gold)
			{
				Constants.AddTotalCash(TimerReward);
				if (FindObjectOfType<UIController>() != null)
				{
					FindObjectOfType<UIController>().UpdateTotalCashUI();
				}
			}
			canCollectReward = false;
			PlayerPrefs.SetFloat("RewardTimer", TimeInSecondsToRewardAfter);
			PlayerPrefs.SetString("LastGameTime", DateTime.Now.ToBinary().ToString());
			// Reading back the value just stored lets Update start counting down from the full
			// interval at once.
			rewardTime = PlayerPrefs.GetFloat("RewardTimer");
			OpenPanel("TimerRewardPanel_No_Timer");
		}
		else
		{
			OpenPanel("TimerRewardPanel_timer_running");
		}
	}

	private void Start()
	{
		if (GetComponentInChildren<Animator>())
		{
			anim = GetComponentInChildren<Animator>();
		}
		// On first run the reward can be collected at once and no countdown is stored.
		if (!PlayerPrefs.HasKey("RewardTimer"))
		{
			PlayerPrefs.SetFloat("RewardTimer", 0f);
			canCollectReward = true;
			rewardTime = 0f;
			FreeCashTimeTxt.text = "Collect!\n" + TimerReward + " " + RewardType;
		}
		else
		{
			currentDate = DateTime.Now;
			DateTime lastGameTime = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("LastGameTime")));
			Difference = currentDate.Subtract(lastGameTime);
			// Time away is taken off the saved seconds: 1800 saved and 600 seconds away leaves
			// 1200; a result of zero or less makes the reward ready.
			rewardTime = PlayerPrefs.GetFloat("RewardTimer") - Convert.ToSingle(Difference.TotalSeconds);
			if (rewardTime > 0f)
			{
				canCollectReward = false;
			}
			else
			{
				canCollectReward = true;
				rewardTime = 0f;
				FreeCashTimeTxt.text = "Collect!\n" + TimerReward + " " + RewardType;
			}
		}
		// Written here only when missing; collecting, and ClosePanel while the countdown is running, refresh it.
		if (!PlayerPrefs.HasKey("LastGameTime"))
		{
			PlayerPrefs.SetString("LastGameTime", DateTime.Now.ToBinary().ToString());
		}
		print("================================================================");
		print("reward time : " + rewardTime);
		print("Last game time : " + PlayerPrefs.GetString("LastGameTime"));
		print("Difference : " + Convert.ToSingle(Difference.TotalSeconds));
		print("Reward Time Pref : " + PlayerPrefs.GetFloat("RewardTimer"));
		print("================================================================");
		// Opening MainPanel types its title and hides every other panel.
		OpenPanel("MainPanel");
	}

	private void Update()
	{
		// Counts down by frame time and shows hours, minutes and whole seconds, so 1799.5 shows
		// 00h 29m 59s; at zero the reward becomes collectable and the text switches to Collect.
		if (!canCollectReward)
		{
			if (rewardTime > 0f)
			{
				rewardTime -= Time.deltaTime;
				TimeSpan timeSpan = TimeSpan.FromSeconds(rewardTime);
				FreeCashTimeTxt.text = "Collect In:\n" + string.Format("{0:D2}h {1:D2}m {2:D2}s", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
			}
			else
			{
				rewardTime = 0f;
				FreeCashTimeTxt.text = "Collect!\n" + TimerReward + " " + RewardType;
				canCollectReward = true;
			}
		}
	}

	/// <summary>
	/// The panel whose name matches is enabled and given a title from the name checks below; any
	/// other name gets an empty title. Non-matching panels are disabled, except MainPanel, which
	/// stays visible under the sub-panels.
	/// </summary>
	public void OpenPanel(string name)
	{
		tempMsg = string.Empty;
		foreach (PanelSystem panelSystem in Panels)
		{
			if (panelSystem.panel.name.Equals(name))
			{
				panelSystem.Enable();
				if (name.Equals("TapjoyPanel"))
				{
					tempMsg = "Complete offers to earn \n Free Gold";
				}
				else if (name.Equals("VideoCashPanel"))
				{
					tempMsg = "Watch video to earn \n" + videoReward + " " + RewardType;
				}
				else if (name.Equals("TimerRewardPanel_timer_running"))
				{
					// This copies the countdown text as it is now; the title does not change as
					// the timer runs.
					tempMsg = "Earn " + TimerReward + " " + RewardType + " FREE! \n" + FreeCashTimeTxt.text + "\n \n Watch Video or Complete offer to earn more Gold";
				}
				else if (name.Equals("TimerRewardPanel_No_Timer"))
				{
					tempMsg = "Congratulations!\n You have earned " + TimerReward + " " + RewardType + "\nCome back in: \n 30m 00s";
				}
				else if (name.Equals("MainPanel"))
				{
					tempMsg = "Free Cash";
				}
				setTitleMessage(panelSystem, tempMsg);
			}
			else if (panelSystem.panel.name != "MainPanel")
			{
				panelSystem.Disable();
			}
		}
	}

	/// <summary>
	/// StopAllCoroutines halts every title animation on this component, not just this panel's.
	/// Closing MainPanel triggers In and saves the remaining countdown with the current time if it
	/// is still running, then destroys this object. Closing any other panel only hides it.
	/// </summary>
	public void ClosePanel(string name)
	{
		foreach (PanelSystem panelSystem in Panels)
		{
			if (panelSystem.panel.name.Equals(name))
			{
				panelSystem.Disable();
				StopAllCoroutines();
				if (name.Equals("MainPanel"))
				{
					if (anim != null)
					{
						anim.SetTrigger("In");
					}
					if (!canCollectReward)
					{
						PlayerPrefs.SetString("LastGameTime", DateTime.Now.ToBinary().ToString());
						PlayerPrefs.SetFloat("RewardTimer", rewardTime);
					}
					Destroy(gameObject);
				}
			}
		}
	}

	private void setTitleMessage(PanelSystem CurrentPanel, string TitleMessage)
	{
		StartCoroutine(CurrentPanel.typeMessage(TitleMessage));
	}
}
