// Stand-in for NGUI's UIPlayTween: plays the tweens of its target (and its children if asked), also on OnClick when enabled.
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
	public GameObject tweenTarget;
	public bool includeChildren;

	public void Play(bool forward)
	{
		GameObject target = tweenTarget != null ? tweenTarget : gameObject;
		UITweener[] tweens = includeChildren ? target.GetComponentsInChildren<UITweener>() : target.GetComponents<UITweener>();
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
