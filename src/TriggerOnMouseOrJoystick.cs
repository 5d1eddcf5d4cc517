/*
 * Turns taps on the first Joystick found at Start into signal sends. mouseDownSignals is sent once
 * when a tap begins, and mouseUpSignals is sent on every frame with no tap, not only on release.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerOnMouseOrJoystick : MonoBehaviour
{
	[SerializeField]
	public SignalSender mouseDownSignals;
	
	[SerializeField]
	public SignalSender mouseUpSignals;
    private bool state;
    Joystick[] joysticks;

    void Start()
    {
        joysticks = FindObjectsOfType(typeof(Joystick)) as Joystick[];
    }

    void Update()
    {
        if (joysticks != null && joysticks.Length != 0)
        {
            // state keeps the down signal from repeating while a tap lasts.
            if (!state && joysticks[0].tapCount > 0) 
            {
                this.mouseDownSignals.SendSignals(this);

                state = true;
            }
            else if(joysticks[0].tapCount <= 0)
            {
                this.mouseUpSignals.SendSignals(this);
                
                state = false;
            }
        }
    }
}
