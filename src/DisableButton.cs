/*
 * Switches a button's sprite, and the label on its first child, between the disabled colours set
 * in the inspector and a fixed white sprite with a yellow label.
 */
using UnityEngine;

	public class DisableButton : MonoBehaviour {
		
		public Color spriteColor;
		public Color labelColor;
		
		private UI2DSprite sprite;
		private UILabel label;

		public void DisableColor () {
						
			// Both components are looked up again on every call, so neither method needs any setup
			// first.
			sprite = GetComponent<UI2DSprite>();
			label = transform.GetChild(0).GetComponent<UILabel>();
			
			sprite.color = spriteColor;
			label.color = labelColor;
		}
		
		public void EnableColor () {
			
			sprite = GetComponent<UI2DSprite>();
			label = transform.GetChild(0).GetComponent<UILabel>();
			
			sprite.color = Color.white;
			label.color = Color.yellow;
		}
 
}
