/*
 * Holds game-wide state in static members and saves and loads it through PlayerPrefs and
 * PlayerPrefsX. SaveData and LoadData share one key scheme: a pattern prefix such as "Wave" or
 * "Level" is joined to a suffix, so a mid-level checkpoint and an end-of-level save sit side by
 * side. The plain keys "Level" and "Wave" have no prefix. Both methods read and write GameMaster's
 * pooled towers, mines and bug stats, so ObjectPool.Pool must have filled those arrays first.
 * Tower states and upgrade states are stored as strings with one decimal digit per entry.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public static class GameSettings
{
    private static levelStatus state;
    public static int points;
    private static bool executeCheckStatus;
    public static int currentPos;
    private static List<string> keys;
    private static string[] allKeys;

    /// <summary>
    /// Runs once, before any static member is first used, so the game starts paused at 60 frames
    /// per second with sound on and an empty key list.
    /// </summary>
    static GameSettings()
    {
        executeCheckStatus = true;
        SoundOn = true;
        state = levelStatus.inPause;
        Application.targetFrameRate = 60;
        keys = new List<string>();
        CurrentTime = 0f;
        TotalTime = 0f;
        // RestartKeys takes a prefix of this ordered list, five entries per level.
        allKeys = new string[] { "01Bug01a", "02Bug01b", "03Bug02a", "04Bug03a", "BugBossL1", "05Bug04a", "06Bug02b", "07Bug06a", "08Bug07a", "BugBossL2", "09Bug03b", "10Bug04b", "11Bug07b", "12Bug08a", "BugBossL3", "13Bug09a", "14Bug09b", "15Bug08b", "16Bug06b", "BugBossL4 Queen" };
    }

    public static bool SoundOn { get; set; }

    public static int CurrLevel { get; set; }

    public static float TotalTime { get; set; }

    public static float CurrentTime { get; set; }

    public static List<string> Keys
    {
        get
        {
            return keys;
        }
        set
        {
            keys = value;
        }
    }

    public static int Points
    {
        get
        {
            return points;
        }
        set
        {
            points = value;
        }
    }

    public static bool ExecuteCheckStatus
    {
        get
        {
            return executeCheckStatus;
        }
        set
        {
            executeCheckStatus = value;
        }
    }

    public static levelStatus State
    {
        get
        {
            return state;
        }
        set
        {
            state = value;
        }
    }

    public static int CurrentPos
    {
        get
        {
            return currentPos;
        }
        set
        {
            currentPos = value;
        }
    }

    /// <summary>
    /// Writes the current state under keys that start with pattern. Only "Wave" stores the
    /// checkpoint extras (life, wave number, cooldown, mines, bug counts and keys) and puts the
    /// level's CurrentTime in the _Time slot. Any other pattern stores TotalTime in that slot
    /// instead.
    /// </summary>
    public static void SaveData(string pattern)
    {
        string stateTowers = null;
        PlayerPrefs.SetInt(pattern + "_Points", points);
        PlayerPrefs.SetInt(pattern + "_Current Tower", currentPos);
        PlayerPrefs.SetInt("Level", CurrLevel);

        if (pattern.Equals("Wave"))
        {
            PlayerPrefs.SetFloat(pattern + "_Time", CurrentTime);
            PlayerPrefs.SetInt(pattern + "_Life", GameMaster.Life);
            PlayerPrefs.SetInt("Wave", GameMaster.CurrentWave);
            PlayerPrefs.SetFloat(pattern + "_Cooldown", Cooldown.FillAmount);
            PlayerPrefs.SetInt(pattern + "_Mines", GameMaster.MineCount);
            PlayerPrefsX.SetVector3Array(pattern + "_ActiveMines", GameMaster.ActiveMines);
            PlayerPrefs.SetInt(pattern + "_BugsTotal", GameMaster.Total);
            PlayerPrefs.SetInt(pattern + "_BugsKill", GameMaster.Killed);
            PlayerPrefsX.SetStringArray(pattern + "_Keys", Keys.ToArray());
        }
        else
        {
            PlayerPrefs.SetFloat(pattern + "_Time", TotalTime);
        }

        // Appends each tower's state as its enum number, so states 2,1,1,1 give "2111". A null
        // string plus an int yields just that digit, so no empty start value is needed.
        for (int i = 0; i < GameMaster.PooledTowers.Length; i++)
        {
            stateTowers += (int)GameMaster.PooledTowers[i].GetComponent<TowerState>().State;
        }
        PlayerPrefs.SetString(pattern + "_State Towers", stateTowers);

        // Writes one key per tower index (_Upgrades0, _Upgrades1 and so on), each holding that
        // tower's upgrade digits.
        for (int i = 0; i < GameMaster.PooledTowers.Length; i++)
        {
            PlayerPrefs.SetString(pattern + "_Upgrades" + i, UpgradesString(i));
        }

        // Discovery flags are stored by position, and LoadData puts them back onto
        // GameMaster.StatsBugs in the same order.
        StatsBugs[] statsBugs = GameMaster.StatsBugs;
        bool[] discovered = new bool[statsBugs.Length];
        int pos = 0;
        foreach (StatsBugs bug in statsBugs)
        {
            discovered[pos++] = bug.Discovered;
        }
        PlayerPrefsX.SetBoolArray(pattern + "_BugsDiscovered", discovered);
    }

    /// <summary>
    /// Builds the digit string for one pooled tower's UpgradesStatus array, one character per
    /// upgrade, in array order.
    /// </summary>
    private static string UpgradesString(int pos)
    {
        string upgrades = null;
        for (int i = 0; i < GameMaster.PooledTowers[pos].GetComponent<Upgrade>().UpgradesStatus.Length; i++)
        {
            upgrades += (int)GameMaster.PooledTowers[pos].GetComponent<Upgrade>().UpgradesStatus[i];
        }
        return upgrades;
    }

    /// <summary>
    /// If no "Wave" key has been saved, CurrentWave keeps its present value.
    /// </summary>
    public static void LoadCurrentWave()
    {
        GameMaster.CurrentWave = PlayerPrefs.GetInt("Wave", GameMaster.CurrentWave);
    }

    /// <summary>
    /// Mirrors SaveData for the same pattern; any missing key falls back to the default passed
    /// here. With "Wave", the active mines are rebuilt through GameMaster.InitializeActiveMines
    /// after their positions are read, and TotalTime comes from the "Level" save. Any other pattern
    /// rebuilds Keys for the levels before CurrLevel, as RestartLevel does.
    /// </summary>
    public static void LoadData(string pattern)
    {
        currentPos = PlayerPrefs.GetInt(pattern + "_Current Tower", 0);
        CurrLevel = PlayerPrefs.GetInt("Level", 3);
        Points = PlayerPrefs.GetInt(pattern + "_Points", 0);

        if (pattern.Equals("Wave"))
        {
            CurrentTime = PlayerPrefs.GetFloat(pattern + "_Time");
            TotalTime = PlayerPrefs.GetFloat("Level_Time", 0f);
            GameMaster.MineCount = PlayerPrefs.GetInt(pattern + "_Mines", 10);
            GameMaster.Life = PlayerPrefs.GetInt(pattern + "_Life", GameMaster.Life);
            GameMaster.CooldownTime = PlayerPrefs.GetFloat(pattern + "_Cooldown", 1f);
            GameMaster.MineCount = PlayerPrefs.GetInt(pattern + "_Mines", 10);
            GameMaster.ActiveMines = PlayerPrefsX.GetVector3Array(pattern + "_ActiveMines");
            GameMaster.InitializeActiveMines();

            // Copies the saved key array into a new List, which replaces the list that RestartKeys
            // fills.
            string[] savedKeys = PlayerPrefsX.GetStringArray(pattern + "_Keys");
            List<string> loadedKeys = new List<string>();
            for (int i = 0; i < savedKeys.Length; i++)
            {
                loadedKeys.Add(savedKeys[i]);
            }
            Keys = loadedKeys;

            GameMaster.Killed = PlayerPrefs.GetInt(pattern + "_BugsKill");
            GameMaster.Total = PlayerPrefs.GetInt(pattern + "_BugsTotal");
        }
        else
        {
            TotalTime = PlayerPrefs.GetFloat(pattern + "_Time", 0f);
            CurrentTime = 0f;
            RestartKeys(CurrLevel - 3);
        }

        for (int i = 0; i < GameMaster.PooledTowers.Length; i++)
        {
            // A tower with no saved entry gets all '1' digits from DefaultUpgradesString.
            string upgrades = PlayerPrefs.GetString(pattern + "_Upgrades" + i, DefaultUpgradesString(i));
            for (int k = 0; k < upgrades.Length; k++)
            {
                // Subtracting 48, the character code of '0', turns a digit character into its
                // value, so '2' becomes 2.
                int value = Convert.ToInt32(upgrades[k]) - 48;
                GameMaster.PooledTowers[i].GetComponent<Upgrade>().UpgradesStatus[k] = (States)value;
            }
        }

        // This loop runs after every upgrade status is restored, so each tower's loaded
        // UpgradesStatus is already in place when its ExecuteBuyedUpgrades runs. The loop follows
        // the string's length, so the default "2111" sets towers 0 to 3.
        string stateTowers = PlayerPrefs.GetString(pattern + "_State Towers", "2111");
        for (int i = 0; i < stateTowers.Length; i++)
        {
            int value = Convert.ToInt32(stateTowers[i]) - 48;
            GameMaster.PooledTowers[i].GetComponent<TowerState>().State = (States)value;
            GameMaster.PooledTowers[i].GetComponent<Upgrade>().ExecuteBuyedUpgrades();
        }

        // The loop walks the loaded array's length, so a shorter saved array leaves the remaining
        // bugs' flags unchanged.
        bool[] discovered = PlayerPrefsX.GetBoolArray(pattern + "_BugsDiscovered");
        for (int i = 0; i < discovered.Length; i++)
        {
            GameMaster.StatsBugs[i].Discovered = discovered[i];
        }
    }

    /// <summary>
    /// Rebuilds Keys as the first 5 × level entries of allKeys. Level 2 gives ten keys, and level 0
    /// leaves the list empty.
    /// </summary>
    public static void RestartKeys(int level)
    {
        keys.Clear();
        for (int i = 0; i < 5 * level; i++)
        {
            keys.Add(allKeys[i]);
        }
    }

    /// <summary>
    /// Clears every saved preference, then writes back only the current language so that it
    /// survives a new game. After this, CanContinue returns false.
    /// </summary>
    public static void NewGame()
    {
        PlayerPrefs.DeleteAll();
        keys.Clear();
        PlayerPrefs.SetString("Language", Localization.instance.currentLanguage);
    }

    public static string DefaultUpgradesString(int pos)
    {
        string upgrades = null;
        for (int i = 0; i < GameMaster.PooledTowers[pos].GetComponent<Upgrade>().UpgradesStatus.Length; i++)
        {
            upgrades += "1";
        }
        return upgrades;
    }

    /// <summary>
    /// Returns true once a "Wave" value other than 0 is stored. NextLevel and RestartLevel both set
    /// it to 1.
    /// </summary>
    public static bool CanContinue()
    {
        return PlayerPrefs.GetInt("Wave", 0) != 0;
    }

    /// <summary>
    /// Reads only the end-of-level points and level number, which are the values SaveData("Level")
    /// writes.
    /// </summary>
    public static void LoadCurrentLevel()
    {
        points = PlayerPrefs.GetInt("Level_Points", 0);
        CurrLevel = PlayerPrefs.GetInt("Level", 3);
    }

    /// <summary>
    /// Flips SoundOn and pauses or resumes the audio listener to match.
    /// </summary>
    public static void SwitchListenerPause()
    {
        SoundOn = !SoundOn;
        AudioListener.pause = !SoundOn;
    }

    /// <summary>
    /// Muting through volume keeps this setting apart from AudioListener.pause, which
    /// Pause.PauseGame and UnPauseGame set on their own.
    /// </summary>
    public static void SwitchListenerVolumen()
    {
        SoundOn = !SoundOn;
        AudioListener.volume = SoundOn ? 1f : 0f;
    }
}
