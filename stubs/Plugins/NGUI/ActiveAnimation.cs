// Stand-in for NGUI's ActiveAnimation: plays an animation clip forwards or backwards in real time and leaves it at its end.
using UnityEngine;
using AnimationOrTween;

public class ActiveAnimation : MonoBehaviour
{
	public Animation anim;
	public string clipName;
	public int direction;

	public static ActiveAnimation Play(Animation anim, Direction dir)
	{
		return Play(anim, null, dir);
	}

	// A forward play starts from 0 when the clip is at its end, a backward one from the length when
	// it is at 0; otherwise the clip goes on from where it is.
	public static ActiveAnimation Play(Animation anim, string clipName, Direction dir)
	{
		AnimationState state = Find(anim, clipName);
		ActiveAnimation player = anim.GetComponent<ActiveAnimation>();
		if (player == null)
		{
			player = anim.gameObject.AddComponent<ActiveAnimation>();
		}
		int sign = (int)dir;
		if (sign > 0 && state.time >= state.length)
		{
			state.time = 0f;
		}
		else if (sign < 0 && state.time <= 0f)
		{
			state.time = state.length;
		}
		state.enabled = false;
		state.weight = 1f;
		anim.Sample();
		player.anim = anim;
		player.clipName = state.name;
		player.direction = sign;
		player.enabled = true;
		return player;
	}

	private static AnimationState Find(Animation anim, string clipName)
	{
		if (!string.IsNullOrEmpty(clipName))
		{
			return anim[clipName];
		}
		return anim[anim.clip.name];
	}

	void Update()
	{
		AnimationState state = anim[clipName];
		float time = state.time + RealTime.deltaTime * direction;
		bool done = direction > 0 ? time >= state.length : time <= 0f;
		state.time = done ? (direction > 0 ? state.length : 0f) : time;
		state.enabled = false;
		anim.Sample();
		if (done)
		{
			enabled = false;
		}
	}
}
