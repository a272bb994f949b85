using UnityEngine;

/// <summary>
/// Persistent audio player on one AudioSource. Music methods swap the source clip and restart it,
/// and effect methods layer a one-shot over whatever is playing. Each is gated by the music or
/// sound setting in Constants.
/// </summary>
public class SoundController : MonoBehaviour {

	public AudioClip menu_music_clip;
	public AudioClip ingame_music_clip;
	public AudioClip btn_sound_clip;
	public AudioClip level_complete;
	public AudioClip game_over;
	public AudioClip wrongParking;
	public AudioClip rightParking;

	public AudioClip timerCounter;
	public AudioClip finalTimeCounter;
	
	public AudioClip carCrash;
	public AudioClip starsCollect;

	/// <summary>
	/// Static, so it survives scene loads. The first SoundController created keeps itself alive,
	/// and any copy that a later scene brings is destroyed.
	/// </summary>
	static bool objCreated=false;
	void Awake()
	{
		if (!objCreated)
		{
			DontDestroyOnLoad(this.gameObject);
			objCreated = true;
		} else {
			Destroy(this.gameObject);
		}
		// Runs in every Awake, including a duplicate that is about to be destroyed, so loading a
		// scene with a copy also unpauses and unmutes the global listener.
		AudioListener.pause = false;
		AudioListener.volume = 1;
	}

	public void MenuMusicPlay()
	{
		if(Constants.isMusicOn())
		{
			this.gameObject.GetComponent<AudioSource>().clip = menu_music_clip;
			GetComponent<AudioSource>().Play();
			print ("menu music");
		}
	}

	public void IngameMusicPlay()
	{
		if(Constants.isMusicOn())
		{
			this.gameObject.GetComponent<AudioSource>().clip = ingame_music_clip;
			GetComponent<AudioSource>().Play();
		}
	}


	/// <summary>
	/// Restarts the menu music from the beginning when music is on, and otherwise silences the
	/// source.
	/// </summary>
	public void StopMusicCheck()
	{
		if(Constants.isMusicOn())
		{
			MenuMusicPlay();
		}
		else
		{
			GetComponent<AudioSource>().Stop();
		}
	}

	

	public void ButtonSoundPlay()
	{
		if(Constants.isSoundOn())
		{
			// PlayOneShot overlays the effect on the current clip without replacing the music.
			GetComponent<AudioSource>().PlayOneShot(btn_sound_clip, 1);
		}
	}
	
	public void RightParking()
	{
		if(Constants.isSoundOn())
		{
			GetComponent<AudioSource>().PlayOneShot(rightParking, 1);
		}
	}
	
	public void WrongParking()
	{
		if(Constants.isSoundOn())
		{
			GetComponent<AudioSource>().PlayOneShot(wrongParking, 1);
		}
	}

	public void TimeCounter()
	{
		if(Constants.isSoundOn())
		{
			GetComponent<AudioSource>().PlayOneShot(timerCounter, 1);
		}
	}
	public void FinalTimerCounter()
	{
		if(Constants.isSoundOn())
		{
			GetComponent<AudioSource>().PlayOneShot(finalTimeCounter, 1);
		}
	}

	public void StarsSoundPlay()
	{
		if(Constants.isSoundOn())
		{
			GetComponent<AudioSource>().PlayOneShot(starsCollect, 1);
		}
	}
	
	public void CarCrashSoundPlay()
	{
		if(Constants.isSoundOn())
		{
			GetComponent<AudioSource>().PlayOneShot(carCrash, 1);
		}
	}

	/// <summary>
	/// Follows the music setting, not the sound setting, and replaces the current music clip.
	/// </summary>
	public void LevelCompleteSound()
	{
		if(Constants.isMusicOn()) 
		{
			this.gameObject.GetComponent<AudioSource>().clip = level_complete;
			GetComponent<AudioSource>().Play();
		}
	}

	public void GameOverSound()
	{
		if(Constants.isMusicOn()) 
		{
			this.gameObject.GetComponent<AudioSource>().clip = game_over;
			GetComponent<AudioSource>().Play();
		}
	}


}
