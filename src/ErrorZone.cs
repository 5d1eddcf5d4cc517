using UnityEngine;
using System.Collections;

/// <summary>
/// La clase ErrorZone funciona como un indicador visual de que la zona
/// en la que est tratando de poner una de las armas especiales(plantas mina o
/// bombas nucleares) no es vlida. 
/// </summary>
public class ErrorZone : MonoBehaviour {

	public float waitTime;

	// Use this for initialization
	void Start () {
		transform.localScale = Vector3.zero;
		StartCoroutine(StartErrorIndicator());
	}

	/// <summary>
	/// Coroutine que se encarga de hacer un efecto visual en la zona donde se intent
	/// colocar una mina o una nuclear y no es posible.
	/// </summary>
	IEnumerator StartErrorIndicator(){
		float j=0f;		
		while(!transform.localScale.Equals(Vector3.one)){
			transform.localScale = Vector3.Lerp(Vector3.zero,Vector3.one,j);
			yield return null;
			j+=Time.deltaTime*4;
		}
		Destroy(gameObject);
	}
}
