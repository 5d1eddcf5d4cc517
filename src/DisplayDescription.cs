/*
 * Toggles both objects together; the flag starts false, so the first call shows them.
 */
using UnityEngine;

public class DisplayDescription : MonoBehaviour {

    public GameObject properties;
    public GameObject description;

    private bool state;

    public void SwitchState()
    {
        state = !state;
        properties.SetActive(state);
        description.SetActive(state);
    }
	
}
