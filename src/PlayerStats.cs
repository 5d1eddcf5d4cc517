/*
 * Fills the stats labels each time the component is enabled. Level time is the current wave's
 * elapsed time plus the saved CurrentTime, and globalTime adds TotalTime to that. For example, 30
 * s into a wave with CurrentTime 45 shows 00:01:15. globalTime stays in a static field for
 * Pause.NextLevel to read.
 */
using UnityEngine;
using System;

public class PlayerStats : MonoBehaviour
{
    public  UILabel levelTimeLabel;
    public UILabel globalTimeLabel;
    public UILabel totalBugLabel;
    public UILabel killedBugLabel;
    public static float globalTime;

    void OnEnable()
    {
        float levelTime = Time.time - Spawn.startTime + GameSettings.CurrentTime;
        levelTimeLabel.text = TimeSpan.FromSeconds(Math.Round(levelTime)).ToString();
        totalBugLabel.text = GameMaster.Total.ToString();
        killedBugLabel.text = GameMaster.Killed.ToString();
        
        globalTime = GameSettings.TotalTime + levelTime;
        globalTimeLabel.text = TimeSpan.FromSeconds(Math.Round(globalTime)).ToString();
    }

	
}
