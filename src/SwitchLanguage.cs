/*
 * Marks which language button is active by toggling four objects: the activated variant for the
 * current language and the deactivated variant for the other. Start mirrors Localization's current
 * language. Spanish and English set the same pairs and then switch the language when a
 * Localization instance exists.
 */
using UnityEngine;

public class SwitchLanguage : MonoBehaviour {
	public GameObject ActivatedEN;
	public GameObject ActivatedES;
	public GameObject DeactivatedEN;
	public GameObject DeactivatedES;
	// Use this for initialization
	void Start () {
		// Any language other than English or Spanish leaves all four objects as set in the scene.
		switch(Localization.instance.currentLanguage)
		{
		case "English":
			ActivatedEN.SetActive(true);
			DeactivatedES.SetActive(true);
			ActivatedES.SetActive(false);
			DeactivatedEN.SetActive(false);
			break;
		case "Spanish":
			ActivatedEN.SetActive(false);
			DeactivatedES.SetActive(false);
			ActivatedES.SetActive(true);
			DeactivatedEN.SetActive(true);
			break;
		}

	}
	
	public void Spanish()
	{
		ActivatedEN.SetActive(false);
		DeactivatedES.SetActive(false);
		ActivatedES.SetActive(true);
		DeactivatedEN.SetActive(true);
		if (Localization.instance != null) {
						Localization.instance.currentLanguage = "Spanish";
				}
	}
	
	public void English()
	{
		ActivatedEN.SetActive(true);
		DeactivatedES.SetActive(true);
		ActivatedES.SetActive(false);
		DeactivatedEN.SetActive(false);
		if (Localization.instance != null) {
						Localization.instance.currentLanguage = "English";
				}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
