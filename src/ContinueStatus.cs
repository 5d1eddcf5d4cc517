/*
 * Enables the button only when GameSettings.CanContinue allows it, checking again on every enable.
 */
using UnityEngine;

public class ContinueStatus : MonoBehaviour {
	
	void OnEnable () {
		
		if(GameSettings.CanContinue())
		{
			gameObject.GetComponent<UIButton>().enabled = true;
		}
		else
		{
			gameObject.GetComponent<UIButton>().enabled = false;
			// UpdateColor is also called so that the button's colour matches its disabled state.
			gameObject.GetComponent<UIButton>().UpdateColor(false,true);
		}
		
	}
	
	
	void Update () {
		
	}
}
