/*
 * Main menu controller. It keeps the sound button's sprite in step with GameSettings.SoundOn and
 * starts a saved or a new game while showing the matching loading screen. Escape toggles a quit
 * alert unless SwitchAlert has blocked it.
 */
using UnityEngine;

public class Option : MonoBehaviour {
	
	public GameObject[] loadingScreens;
	public Sprite soundEnabledName;
	public Sprite soundDisabledName;
	public string level;
	public GameObject buttonSoundMainMenu;
	public GameObject QuitAlert;
	
	private bool disableAlert = false;

	void Awake () {
		buttonSoundMainMenu.GetComponent<UI2DSprite>().sprite2D  = GameSettings.SoundOn ? soundEnabledName : soundDisabledName;
	}
	
	public void SoundOnOff () {
		GameSettings.SwitchListenerVolumen();
		buttonSoundMainMenu.GetComponent<UI2DSprite>().sprite2D = GameSettings.SoundOn ? soundEnabledName : soundDisabledName;
	}
	
	public void Continue () {
			
		GameSettings.LoadCurrentLevel();
		
		int level = GameSettings.CurrLevel;
		
		Application.LoadLevel(level);
		LoadScreen(level);
	}
	
	public void NewGame () {
		// A new game always begins at scene 3, the first scene with a loading screen.
		int 	level = 3;
		
		GameSettings.NewGame();
		
		Application.LoadLevel(level);
		LoadScreen(level);
	}
	
	/// <summary>
	/// Loading screens are indexed from scene 3: scene 3 uses loadingScreens[0] and scene 5 uses
	/// loadingScreens[2].
	/// </summary>
	public void LoadScreen (int level) {

		loadingScreens[level - 3].SetActive(true);
		
	}
	
	void Update () {
			
		// While disableAlert is true, Escape is ignored; each call to SwitchAlert flips that flag.
		if(Input.GetKeyDown(KeyCode.Escape) && !disableAlert){
			QuitAlert.SetActive(!QuitAlert.activeSelf);
		}
		
	}
	
	public void SwitchAlert () {
		disableAlert =! disableAlert;
	}
	
	public void HideAlert () {
		QuitAlert.SetActive(false);
	}
	
	public void QuitApplication () {
		Application.Quit();
	}
}
