/*
 * Deactivates its own GameObject whenever Unity reports a newly loaded level.
 */
using UnityEngine;

public class HideOnLevelLoaded : MonoBehaviour {
	
void OnLevelWasLoaded (int level) {
		this.gameObject.SetActive(false);
	

	}
}
