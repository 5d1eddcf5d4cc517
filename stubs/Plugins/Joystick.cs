// Stand-in for the Joystick script of Unity's mobile sample assets: reports the tap count of a touch held inside its screen rectangle.
using UnityEngine;

public class Joystick : MonoBehaviour
{
	// In pixels, origin bottom left.
	public Rect touchZone;

	public int tapCount
	{
		get
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				if (touchZone.Contains(touch.position))
				{
					return touch.tapCount;
				}
			}
			return 0;
		}
	}
}
