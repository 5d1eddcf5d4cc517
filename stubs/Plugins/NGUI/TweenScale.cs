// Stand-in for NGUI's TweenScale: moves the local scale from "from" to "to".
using UnityEngine;

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void Apply(float t)
	{
		transform.localScale = Vector3.Lerp(from, to, t);
	}
}
