/*
 * Scales a sprite at start by the ratio of the screen size to a 360 by 640 reference size.
 */
using UnityEngine;

public class ReziseButton : MonoBehaviour
{
	public float baseWidth = 360;
    public float baseHeight = 640;
	void Start () 
	{
		UISprite sprite = this.GetComponent<UISprite>();
		// On a 720-wide screen, a 100-wide sprite becomes 200 wide.
		float w =  Screen.width/baseWidth * sprite.width;
		float h =  Screen.height/baseHeight * sprite.height;
		Debug.Log(Screen.width);
		Debug.Log(Screen.height);
		Debug.Log(h);
		Debug.Log(w);
        sprite.width = Mathf.RoundToInt(w);
        sprite.height = Mathf.RoundToInt(h);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	private int MCD(int a, int b){
		if(b != 0)
			return MCD(b ,(a % b));
		else
			return a;
	}
}
