// Stand-in for NGUI's UIButton: colours its widget, and on OnClick, when enabled, sends its receivers.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public Color defaultColor = Color.white;
	public Color disabledColor = Color.gray;
	public SignalSender onClick = new SignalSender();

	public void UpdateColor(bool isEnabled, bool immediate)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null)
		{
			widget.color = isEnabled ? defaultColor : disabledColor;
		}
	}

	void OnClick()
	{
		if (enabled)
		{
			onClick.SendSignals(this);
		}
	}
}
