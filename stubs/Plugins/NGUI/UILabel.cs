// Stand-in for NGUI's UILabel: keeps the text and colour its callers read.
using UnityEngine;

public class UILabel : UIWidget
{
	public string text = "";
}
