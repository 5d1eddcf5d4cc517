using UnityEngine;

public class TreeAnimation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		foreach(AnimationState anim in animation){
			anim.speed=0.5f;
		}
		animation.Play();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
