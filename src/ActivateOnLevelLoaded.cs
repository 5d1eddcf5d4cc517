/*
 * Activates every object in toActivate when a level whose index is at least startLevel loads, and
 * logs on every load.
 */
using UnityEngine;

public class ActivateOnLevelLoaded : MonoBehaviour
{
    public GameObject[] toActivate;
    public int startLevel;

    void OnLevelWasLoaded (int level)
    {
        if (level >= startLevel)
        {
            foreach (GameObject GO in toActivate)
            {
                GO.SetActive(true);
            }
        }
        Debug.Log ("OnLevel");
    }
}
