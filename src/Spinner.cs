/*
 * Shows a small activity indicator while a level loads, and survives the load so it can stop the
 * indicator and destroy itself.
 */
using UnityEngine;

public class Spinner : MonoBehaviour {
	
	
	// Use this for initialization
	void Awake () {
		DontDestroyOnLoad(gameObject);
	}
	
	void OnLevelWasLoaded() {
        Handheld.StopActivityIndicator();
		Destroy(gameObject);
    }
	
	
	void Start () {
		 Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
         Handheld.StartActivityIndicator();
	}
}
