/*
 * On click, hands panel and target to GUIManager.Transition and returns the enumerator it gives
 * back.
 */
using UnityEngine;
using System.Collections;

public class Transition : MonoBehaviour {
	
	public Transform panel;
	public Transform target;
	
    IEnumerator OnClick () {
	
		return GUIManager.Transition(panel, target);
	}
	
}
