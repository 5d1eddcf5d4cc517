/*
 * Waits waitTime seconds of real time, unaffected by Time.timeScale, and then loads the named
 * level.
 */
using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour {
	
	public float waitTime;
	
	public string level;

	// Use this for initialization
	IEnumerator Start () {
		
		yield return StartCoroutine(WaitForSecondsRealTime ());
		
		Application.LoadLevel(level);
	}

IEnumerator WaitForSecondsRealTime()
    {
        float startTime = Time.realtimeSinceStartup;

        // The check runs once per frame, so the wait ends on the first frame past waitTime.
        while (waitTime > Time.realtimeSinceStartup - startTime)
            yield return null; // waits one frame
    }
	
}
