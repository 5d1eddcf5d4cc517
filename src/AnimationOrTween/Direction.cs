/*
 * Play direction as a sign: -1 is reverse, 1 is forward and 0 is toggle.
 */
using UnityEngine;

namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
