// Stand-in for NGUI's UIToggle: a checkbox or radio button whose changes are sent to its receivers with current set.
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public static UIToggle current;

	// Toggles of the same nonzero group turn each other off.
	public int group;
	public bool startsActive;
	public SignalSender onChange = new SignalSender();
	private bool mValue;
	private bool mStarted;

	// Before Start the value is startsActive; Start takes it and reports it once to the receivers.
	public bool value
	{
		get { return mStarted ? mValue : startsActive; }
		set
		{
			if (!mStarted)
			{
				startsActive = value;
			}
			else if (value != mValue)
			{
				Set(value);
			}
		}
	}

	void Start()
	{
		mStarted = true;
		Set(startsActive);
	}

	void OnClick()
	{
		if (enabled)
		{
			value = group == 0 ? !value : true;
		}
	}

	private void Set(bool state)
	{
		if (state && group != 0)
		{
			foreach (UIToggle other in FindObjectsOfType(typeof(UIToggle)))
			{
				if (other != this && other.group == group)
				{
					other.value = false;
				}
			}
		}
		mValue = state;
		UIToggle previous = current;
		current = this;
		onChange.SendSignals(this);
		current = previous;
	}
}
