// Stand-in for NGUI's UISprite: keeps the size, colour and a fill amount clamped to 0..1.
using UnityEngine;

public class UISprite : UIWidget
{
	public int width = 100;
	public int height = 100;
	private float mFillAmount = 1f;

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = value < 0f ? 0f : (value > 1f ? 1f : value); }
	}
}
