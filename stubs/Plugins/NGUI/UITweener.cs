// Stand-in for NGUI's UITweener: the base of the tweens, moving a factor between 0 and 1 over duration seconds of real time.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float factor;
	public bool forward;
	public bool playing;

	public void PlayForward()
	{
		Play(true);
	}

	public void Toggle()
	{
		Play(!forward);
	}

	public void Play(bool playForward)
	{
		forward = playForward;
		playing = true;
		enabled = true;
	}

	void Update()
	{
		if (!playing)
		{
			return;
		}
		float step = duration > 0f ? RealTime.deltaTime / duration : 1f;
		factor += forward ? step : -step;
		if (factor >= 1f || factor <= 0f)
		{
			factor = factor >= 1f ? 1f : 0f;
			playing = false;
		}
		Apply(factor);
	}

	protected abstract void Apply(float t);
}
