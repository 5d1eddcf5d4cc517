// Stand-in for NGUI's UIWidget: the base of the widgets, holding the colour that buttons and tweens set.
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}
