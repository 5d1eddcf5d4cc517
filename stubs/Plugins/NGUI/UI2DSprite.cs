// Stand-in for NGUI's UI2DSprite: keeps the Unity sprite it shows and its colour.
using UnityEngine;

public class UI2DSprite : UIWidget
{
	public Sprite sprite2D;
}
