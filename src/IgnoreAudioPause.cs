/*
 * Lets this object's audio keep playing through a listener pause and, unless notPlayOnEnable is
 * set, plays it on each enable.
 */
using UnityEngine;

public class IgnoreAudioPause : MonoBehaviour {
	
	public bool notPlayOnEnable;

	void Awake () {
		audio.ignoreListenerPause = true;
	}


	void OnEnable () 
	{
		if(!notPlayOnEnable)
		{
			audio.Play();
		}
	}
}
