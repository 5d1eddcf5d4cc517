/*
 * Drives the waves of one level. Start turns the wave number into an index and starts a loop that
 * calls CreateEnemy every SPAWN_DELAY seconds until the last wave is cleared. Each call does one
 * of two things. It spawns the next enemy of the current wave at a point chosen by
 * ConditionalProbability. Or, once the wave's list is used up and no object tagged Enemy remains,
 * it moves to the next wave, saves a checkpoint and raises the banner that OnGUI draws for six
 * seconds.
 */
using UnityEngine;
using System;
using System.Collections;

public class Spawn : MonoBehaviour
{
    public float SPAWN_DELAY = 1.0f;
    WaypointManager waypoint;
    private float spawnFrequency;
    private float nextWaveTime;
    public Wave[] wave;
    /// <summary>
    /// Time the current wave started. PlayerStats reads it, and CreateEnemy resets it at each wave
    /// change after adding the elapsed time to GameSettings.CurrentTime.
    /// </summary>
    public static float startTime = 0;
    private int waveIndex, enemyIndex;
    public Texture2D waveTexureEN;
    public Texture2D waveTexureES;
    bool showWaveBanner, levelDefeated;

    private int lastPointIndex = -1;
    int count;
    private Transform groundPoint;
    private Transform flyingPoint;
    private Transform queenPoint;
    public Transform[] groundPoints;
    public Transform[] flyingPoints;
    public Transform[] queenPoints;

    void Awake()
    {
        showWaveBanner = false;

    }

    void Start()
    {
        GameSettings.State = levelStatus.inGame;
        startTime = Time.time;
        // CurrentWave counts from 1, so wave 1 maps to wave[0].
        waveIndex = GameMaster.CurrentWave - 1;
        StartCoroutine(StartSpawnCoroutine());
    }

    private IEnumerator StartSpawnCoroutine()
    {
        
        do
        {
            CreateEnemy();
            // WaitForSeconds uses scaled time, so this loop stalls while Pause has timeScale set
            // to 0.
            yield return new WaitForSeconds(SPAWN_DELAY);

        } while (!levelDefeated);
        
        

    }

    /// <summary>
    /// Picks a random point but never returns the same index a third time in a row; the third
    /// repeat moves to the next index instead. With three points, picks of 1, 1, 1 give points 1, 1
    /// and then 2, and the counter restarts at 1. An empty array leaves point unchanged. The streak
    /// state is shared by all three point arrays.
    /// </summary>
    public void ConditionalProbability(ref Transform point, Transform[] wanderPoint)
    {
        if (wanderPoint.Length == 0)
        {
            Debug.Log("Assign values to wanderpoint");
            return;
        }
        int pointIndex = UnityEngine.Random.Range(0, wanderPoint.Length);

        if (lastPointIndex != pointIndex)
        {
            lastPointIndex = pointIndex;
            count = 1;
        }
        else
        {
            count++;
        }

        if (count < 3)
        {
            point = wanderPoint[pointIndex];

        }
        else
        {

            ++pointIndex;
            pointIndex = pointIndex % wanderPoint.Length;

            lastPointIndex = pointIndex;

            point = wanderPoint[pointIndex];

            count = 1;

        }

    }

    void CreateEnemy()
    {
        if (waveIndex < wave.Length)
        {
            if (enemyIndex < wave[waveIndex].enemies.Length)
            {
                GameObject enemy = ObjectPool.Spawn(wave[waveIndex].enemies[enemyIndex]);
                BugFollowing script = enemy.GetComponent<BugFollowing>();
                
                // Each enemy type draws from its own point array. The chosen point is both the
                // start position and the value handed to BugFollowing.Waypoints.
                if (script.type == NPCType.Ground)
                {
                    ConditionalProbability(ref groundPoint, groundPoints);
                    
                    
                    enemy.transform.position = groundPoint.position;
                    script.Waypoints = groundPoint;
                    
                    
                }
                else if (script.type == NPCType.Flying)
                {
                    ConditionalProbability(ref flyingPoint, flyingPoints);
                    enemy.transform.position = flyingPoint.position;
                    script.Waypoints = flyingPoint;
                    
                }
                else if (script.type == NPCType.Queen)
                {
                    ConditionalProbability(ref queenPoint, queenPoints);
                    
                    enemy.transform.position = queenPoint.position;
                    script.Waypoints = queenPoint;
                }
                
                GameMaster.RegisterBug(enemy);
                enemyIndex++;
            }

            
            else if (!GameObject.FindWithTag("Enemy") && waveIndex < wave.Length - 1)
            {
                // This branch runs only when the wave's list is used up and no Enemy-tagged object
                // is left. The last wave goes to the win branch below instead.
                waveIndex++;
               
                GameMaster.RegisterWave();


                // Adds the wave's elapsed time to CurrentTime before saving: a 40 s wave with
                // CurrentTime 45 stores 85.
                float waveTime = Time.time - startTime;
                startTime = Time.time;


                GameSettings.CurrentTime += waveTime;

                showWaveBanner = true;
                nextWaveTime = Time.time + 6f;

                enemyIndex = 0;
                // The save comes after RegisterWave and the time update, so the checkpoint holds
                // their new values.
                GameSettings.SaveData("Wave");
            }
            else if (!GameObject.FindWithTag("Enemy") && waveIndex == wave.Length - 1)
            {
                GameMaster.RegisterLevelWin();
                // Stops the loop in StartSpawnCoroutine.
                levelDefeated = true;
            }
        }
        else
        {
            this.enabled = false;
        } 
    }

    void OnGUI()
    {
        if (GameSettings.State == levelStatus.inGame)
        {
            if (showWaveBanner)
            {
                // Languages other than English and Spanish draw no banner.
                switch (Localization.instance.currentLanguage)
                {
                    case "English":
                        // The banner is 0.856 of the screen width wide and 1/3.97 of that tall,
                        // centred horizontally and at a quarter of the screen height. At a width
                        // of 1000 it is 856 by about 216 pixels, placed at x 72.
                        GUI.DrawTexture(new Rect(Screen.width / 2 - Screen.width * .428f, Screen.height / 4 - Screen.width * 0.428f / 3.97f, Screen.width * .428f * 2, Screen.width * 0.428f / 3.97f * 2), waveTexureEN, ScaleMode.ScaleToFit, true);
                        break;
                    case "Spanish":
                        GUI.DrawTexture(new Rect(Screen.width / 2 - Screen.width * .428f, Screen.height / 4 - Screen.width * 0.428f / 3.97f, Screen.width * .428f * 2, Screen.width * 0.428f / 3.97f * 2), waveTexureES, ScaleMode.ScaleToFit, true);
                        break;
                }

                // nextWaveTime was set six seconds after the wave changed.
                if (Time.time > nextWaveTime)
                {
                    showWaveBanner = false;
                }

            }
        }
    }
}
