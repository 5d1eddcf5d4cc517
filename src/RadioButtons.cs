/*
 * Styles the campaign or survival toggle on a menu; Start records the label color, the continue
 * button's tweens and which mode this toggle stands for, taken from its initial value. Checking
 * survival greys out and disables the continue button, while checking campaign re-enables it when
 * GameSettings.CanContinue allows.
 */
using UnityEngine;

public class RadioButtons : MonoBehaviour {
	private bool starting;
	private bool isChecked;
	private string rName;
	private UIPlayTween[] pts;
	Color color;
	public GameObject label;
	public GameObject buttonContinue;
	public Color fontColor;	

	// Use this for initialization
	void Start () {
		color = gameObject.GetComponentInChildren<UILabel>().color;
		pts = buttonContinue.GetComponents<UIPlayTween>();
		starting = true;
		isChecked = GetComponent<UIToggle>().value;
		if (isChecked)
			rName = "campaign";
		else
			rName = "survival";
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnValueChange () {
		// The first OnValueChange keeps the value read in Start; each later call inverts isChecked
		// instead of reading the UIToggle.
		if (starting) {
			starting = false;
		} else {
			isChecked = !isChecked;
		}
		
		if (isChecked) {
			if (rName == "survival") {
				gameObject.GetComponentInChildren<UILabel>().color = fontColor;
				label.SetActive(true);
				buttonContinue.GetComponent<UIButton>().enabled = false;
				buttonContinue.GetComponentInChildren<UILabel>().color = Color.gray;
				buttonContinue.GetComponent<UISprite>().color = new Color32(128, 128, 128, 255);
				foreach (UIPlayTween pt in pts) {
					pt.enabled = false;
				}
			} else if (rName == "campaign") {
				label.SetActive(false);
				gameObject.GetComponentInChildren<UILabel>().color = fontColor;
				// With no game to continue, campaign still highlights its label but leaves the
				// continue button disabled.
				if (!GameSettings.CanContinue())
					return;
				buttonContinue.GetComponent<UISprite>().color = Color.white;
				buttonContinue.GetComponent<UIButton>().enabled = true;
				buttonContinue.GetComponentInChildren<UILabel>().color = color;
				foreach (UIPlayTween pt in pts) {
					pt.enabled = true;
				}
			}
		} else {
			if (rName == "survival") {
				gameObject.GetComponentInChildren<UILabel>().color = color;
			} else if (rName == "campaign") {
				gameObject.GetComponentInChildren<UILabel>().color = color;
			}
		}
	}
}
