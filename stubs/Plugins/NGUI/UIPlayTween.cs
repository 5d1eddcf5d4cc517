// Stand-in for NGUI's UIPlayTween: plays the tweens of its target, also on OnClick when enabled.
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
	public GameObject tweenTarget;

	public void Play(bool forward)
	{
		GameObject target = tweenTarget != null ? tweenTarget : gameObject;
		UITweener[] tweens = target.GetComponents<UITweener>();
		foreach (UITweener tween in tweens)
		{
			tween.Play(forward);
		}
	}

	void OnClick()
	{
		if (enabled)
		{
			Play(true);
		}
	}
}
