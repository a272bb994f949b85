// Stand-in for NGUI's tweens: while enabled, Update moves the value between from and to over
// duration, forward or in reverse, on unscaled time (they run while the game is paused).
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public Vector3 from, to;
	public float duration = 1;
	float factor;
	int direction = 1;

	public void PlayForward() => Play(1);
	public void PlayReverse() => Play(-1);
	public void ResetToBeginning() => factor = direction > 0 ? 0 : 1;

	void Play(int dir)
	{
		direction = dir;
		enabled = true;
	}

	void Update()
	{
		factor = System.Math.Clamp(factor + direction * Time.unscaledDeltaTime / duration, 0, 1);
		Apply(factor);
	}

	protected Vector3 Lerp(float t) => from + (to - from) * t;

	protected abstract void Apply(float t);
}

public class TweenPosition : UITweener
{
	protected override void Apply(float t) => transform.localPosition = Lerp(t);
}

public class TweenRotation : UITweener
{
	protected override void Apply(float t) => transform.localEulerAngles = Lerp(t);
}
