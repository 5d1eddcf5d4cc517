// Stand-in for NGUI's UIToggledObjects: on its toggle's change, activates its objects while the toggle is on.
using System.Collections.Generic;
using UnityEngine;

public class UIToggledObjects : MonoBehaviour
{
	public List<GameObject> activate = new List<GameObject>();
	public List<GameObject> deactivate = new List<GameObject>();

	public void Toggle()
	{
		bool value = UIToggle.current.value;
		if (enabled)
		{
			foreach (GameObject go in activate)
			{
				go.SetActive(value);
			}
			foreach (GameObject go in deactivate)
			{
				go.SetActive(!value);
			}
		}
	}
}
