// Stand-in for NGUI's UIToggledObjects: on its toggle's change, shows its objects while the toggle is on.
using System.Collections.Generic;
using UnityEngine;

public class UIToggledObjects : MonoBehaviour
{
	public List<GameObject> activate = new List<GameObject>();

	public void Toggle()
	{
		if (enabled)
		{
			foreach (GameObject go in activate)
			{
				go.SetActive(UIToggle.current.value);
			}
		}
	}
}
