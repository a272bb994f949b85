using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Fades a full-screen image in or out. A call to FadeIn or FadeOut takes one alpha step and raises
/// a flag, and Update keeps calling it each frame until the alpha reaches 1 or 0.
/// </summary>
public class ScreenFaderSB : MonoBehaviour {

	private bool IsFadeIn;
	private bool IsFadeOut;
	public Image FaderImage;

	public static ScreenFaderSB SF_Instance;

	private float speed = 1.0f;
	// Use this for initialization
	void Start () 
	{
		// The static instance is assigned in Start, so it is null until this component's Start has
		// run.
		SF_Instance = this;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(IsFadeIn)
		{
			FadeIn();
		}

		if(IsFadeOut)
		{
			FadeOut();
		}

	}

	public void FadeIn()
	{
		IsFadeIn = true;
		// The alpha rises by 0.01 plus speed times the frame time. At 60 fps that is about 0.027
		// per frame, so a fade from 0 takes roughly 37 frames.
		FaderImage.color = new Color(FaderImage.color.r, FaderImage.color.g, FaderImage.color.b, FaderImage.color.a + 0.01f + speed* Time.deltaTime);
		if(FaderImage.color.a >= 1)
		{
			IsFadeIn = false;
		}

	}

	public void FadeOut()
	{
		IsFadeOut = true;
		FaderImage.color = new Color(FaderImage.color.r, FaderImage.color.g, FaderImage.color.b, FaderImage.color.a - 0.01f - speed* Time.deltaTime);
		if(FaderImage.color.a <= 0)
		{
			IsFadeOut = false;
		}
		
	}
}
