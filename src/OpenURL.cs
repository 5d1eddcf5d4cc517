/*
 * Opens the configured URL when this object receives a click.
 */
using UnityEngine;

public class OpenURL : MonoBehaviour {
	
	public string URL;
	
	void OnClick(){
		
		Application.OpenURL(URL);
		
		Debug.Log("Hey");
	}
}
