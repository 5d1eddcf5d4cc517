using UnityEngine;

/// <summary>
/// Clase para animar de manera bruta el flash del arma
/// </summary>
public class MuzzleFlashAnimate : MonoBehaviour {

	void Update () {
		transform.localScale = Vector3.one * Random.Range(0.5f,1.5f);
		transform.localEulerAngles = new Vector3(0,0,Random.Range(0f,90f));
	}
}
