/*
 * Plays its audio on every enable, even while the audio listener is paused.
 */
using UnityEngine;

public class AudioUpgradePanel : MonoBehaviour {
	void Awake () {
		audio.ignoreListenerPause = true;
	}


	void OnEnable() 
	{
		audio.Play();
	}

}
