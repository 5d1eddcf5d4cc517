/*
 * Owns the in-level panels and the pause state. Pausing sets Time.timeScale to 0, pauses the audio
 * listener and sets GameSettings.State to inPause; unpausing reverses all three. CurrentPanel
 * records which panel is open, and Escape toggles the pause panel only when no other panel is
 * showing. Start either opens the commander panel and waits, or starts spawning at once;
 * BeginSpawn activates the spawn object. The static helpers reach the scene's instance through a
 * lazy FindObjectOfType lookup.
 */
using UnityEngine;


public class Pause : MonoBehaviour
{
    private static Pause instance;
    private float savedTimeScale;
    
    public GameObject pausePanel;
    public GameObject defeatPanel;
    public GameObject victoryPanel;
    public GameObject inGamePanel;
    public GameObject upgradePanel;
    public GameObject comanderPanel;
    public GameObject spawn;

    public GameObject buttonSoundPause;
    public Sprite soundEnabledName;
    public Sprite soundDisabledName;

    private static Pause Instance
    {
        get
        {
            if (instance == null)
                instance = (Pause)FindObjectOfType(typeof(Pause));

            return instance;
        }
    }

    public static GameObject DefeatPanel
    {
        get
        {
            return Instance.defeatPanel;
        }
    }

    public static GameObject VictoryPanel
    {
        get
        {
            return Instance.victoryPanel;
        }
    }

    void Awake()
    {
        // Time scale carries over between scene loads, so a level entered from a paused scene
        // starts running again here.
        UnPauseGame();
        buttonSoundPause.GetComponent<UI2DSprite>().sprite2D = (GameSettings.SoundOn) ? soundEnabledName : soundDisabledName;
        
        pausePanel.SetActive(false);

    }



    void Start()
    {
        // At wave 1 of a scene whose build index is 3 or more, spawning waits behind the commander
        // panel until BeginSpawn is called.
        if (GameMaster.CurrentWave == 1 && Application.loadedLevel >= 3)
        {
            CurrentPanel = Panel.Upgrade;
            GameSettings.State = levelStatus.inPause;
            comanderPanel.SetActive(true);
        }
        else
        {
            BeginSpawn();
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (CurrentPanel == Panel.None || CurrentPanel == Panel.Pause)
            {
                ShowPanels();
            }
        }
        
    }

    public static Panel CurrentPanel { get; set; }
    public void PauseGame()
    {
        Time.timeScale = 0f;
        AudioListener.pause = true;
        GameSettings.State = levelStatus.inPause;
    }

    public void UnPauseGame()
    {
        Time.timeScale = 1f;
        AudioListener.pause = false;
        GameSettings.State = levelStatus.inGame;
    }

    public static bool IsGamePaused()
    {
        return (Time.timeScale == 0);
    }

    /// <summary>
    /// From None, this pauses the game and opens the pause panel; from Pause, it resumes and closes
    /// it. For any other panel it only resets CurrentPanel to None and leaves that panel's object
    /// as it is.
    /// </summary>
    public void ShowPanels()
    {
        switch (Pause.CurrentPanel)
        {
            case Panel.None:
                PauseGame();
                SwitchPanel();
                break;
            case Panel.Pause:
                UnPauseGame();
                SwitchPanel();
                break;
            default:
                Pause.CurrentPanel = Panel.None;
                break;
        }
    }

    public void BeginSpawn()
    {
        spawn.SetActive(true);
        GameSettings.State = levelStatus.inGame;
    }

    /// <summary>
    /// Copies globalTime, set the last time a PlayerStats was enabled, into TotalTime. It then
    /// resets the saved wave to 1 and sets the next build index as the level before
    /// SaveData("Level") writes them, and finally loads that scene.
    /// </summary>
    public void NextLevel()
    {
        GameSettings.TotalTime = PlayerStats.globalTime;
        UnPauseGame();
        PlayerPrefs.SetInt("Wave", 1);
        GameSettings.CurrLevel = Application.loadedLevel + 1;
        GameSettings.SaveData("Level");
        Application.LoadLevel(GameSettings.CurrLevel);
		
	}

	public void RestartLevel(){
        Pause.CurrentPanel = Panel.None;
        UnPauseGame();
        // The level number is the scene index minus 3, so scene 5 rebuilds the first ten keys.
        GameSettings.RestartKeys(Application.loadedLevel - 3);
        PlayerPrefs.SetInt("Wave", 1);
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// CurrentPanel follows the pause panel's new active state.
    /// </summary>
    public void SwitchPanel()
    {
        pausePanel.SetActive(!pausePanel.activeSelf);
        if (pausePanel.activeSelf)
            Pause.CurrentPanel = Panel.Pause;
        else
            Pause.CurrentPanel = Panel.None;

    }

    /// <summary>
    /// Restores time before leaving, since the menu scene would otherwise inherit a timeScale of 0.
    /// </summary>
    public void ShowHomePanel()
    {
        Pause.CurrentPanel = Panel.None;
        UnPauseGame();
        Application.LoadLevel("Menu");
    }

    public void ShowInGamePanel()
    {
        Instance.inGamePanel.SetActive(true);
    }

    public void HideInGamePanel()
    {
        Instance.inGamePanel.SetActive(false);
    }

    public void ShowUpgradePanel()
    {
        PauseGame();
        CurrentPanel = Panel.Upgrade;
        GameSettings.State = levelStatus.inPause;
        Instance.HideInGamePanel();
        Instance.upgradePanel.SetActive(true);
        GameSettings.ExecuteCheckStatus = true;
        GameMaster.CurrentTower.SetActive(false);
        // Each bug gets OnPause while it is still active and is then deactivated. HideUpgradePanel
        // reactivates each bug before calling OnUnPause, so that pairing is kept.
        foreach (GameObject bug in GameMaster.ActiveBugs)
        {
            bug.GetComponent<BugAnimation>().OnPause();
            bug.SetActive(false);
        }
    }

    public void HideUpgradePanel()
    {
        UnPauseGame();
        CurrentPanel = Panel.None;
        GameSettings.State = levelStatus.inGame;
        Instance.upgradePanel.SetActive(false);
        Instance.ShowInGamePanel();
        GameMaster.CurrentTower.SetActive(true);
        foreach (GameObject bug in GameMaster.ActiveBugs)
        {
            bug.SetActive(true);
            bug.GetComponent<BugAnimation>().OnUnPause();
        }
    }

    /// <summary>
    /// Unlike the defeat panel, victory does not stop time. It stops the level audio and sets the
    /// state to inPause.
    /// </summary>
    public static void ShowVictoryPanel()
    {
        AudioManager.StopAudioLevel();
        GameSettings.State = levelStatus.inPause;
        CurrentPanel = Panel.Victory;
        GameSettings.State = levelStatus.inPause;
        VictoryPanel.SetActive(true);
    }

    public static void HideVictoryPanel()
    {
        CurrentPanel = Panel.None;
        VictoryPanel.SetActive(false);
    }


    public static void ShowDefeatPanel()
    {
        CurrentPanel = Panel.Defeat;
        
        GameSettings.State = levelStatus.inPause;
        // Defeat also pauses time and audio through PauseGame, as well as showing its panel.
        Instance.PauseGame();
        DefeatPanel.SetActive(true);
    }

    public static void HideDefeatPanel()
    {
        CurrentPanel = Panel.None;
        DefeatPanel.SetActive(false);
    }

    /// <summary>
    /// Mutes through volume rather than pause, then swaps the button sprite to match SoundOn.
    /// </summary>
    public void SoundOnOff()
    {
        GameSettings.SwitchListenerVolumen();
        buttonSoundPause.GetComponent<UI2DSprite>().sprite2D = (GameSettings.SoundOn) ? soundEnabledName : soundDisabledName;

    }
}
