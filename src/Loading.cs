/*
 * Animates a loading label by showing a prefix of character whose length cycles through 0 to 3,
 * stepping five times per second of real time.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour
{
	public string character;
	public UILabel loadingLabel;

	void OnEnable ()
	{
		StartCoroutine (DelayCharacterCoroutine ());
	}

	IEnumerator DelayCharacterCoroutine ()
	{
		int i = 0;
		while (true) {					
			loadingLabel.text = character.Substring (0, i);
			i = (int)Mathf.Repeat (RealTime.time * 5f, 4f);
 
			yield return null;
		}
	}
}
