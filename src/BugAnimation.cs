/*
 * Plays a bug's legacy walk or dead clip every frame. Once the dead clip has run for its full
 * length, it switches back to walk, removes the bug from GameMaster.ActiveBugs and returns the
 * parent object to ObjectPool. OnPause stores the current clip's time in TimeCache, and OnUnPause
 * restores that time and resumes the clip.
 */
using System.Collections.Generic;
using UnityEngine;

public class BugAnimation : MonoBehaviour
{
    float auxTime = 0.0f;

    private float TimeCache { get; set; }

    string currentClip = "walk";
    public string ClipName
    {
        get
        {
            return this.currentClip;
        }
        set
        {
            this.currentClip = value;
        }
    }

    public float walkSpeed;

    void Start()
    {
        animation["walk"].speed = walkSpeed;
    }

    void OnEnable () 
    {
        // Samples frame zero of the dead clip into the pose, then disables the clip, so the pose
        // is set without the clip running on.
        animation["dead"].time = 0;
        animation["dead"].enabled = true;
        animation.Sample();
        animation["dead"].enabled = false;
	}

    void Update()
    {

        PlayAnimation(currentClip);
        if (currentClip == "dead")
        {
            auxTime += Time.deltaTime;
            if (auxTime >= animation[currentClip].length)
            {
                // auxTime is zeroed here so that the next death starts its count again from zero.
                currentClip = "walk";
                auxTime = 0.0f;
                GameMaster.ActiveBugs.Remove(this.gameObject);
                ObjectPool.Destroy(this.transform.parent.gameObject);
            }
        }
    }


    public void PlayAnimation(string clip)
    {
        switch (clip)
        {
            case "walk":
                currentClip = "walk";
                animation.Play("walk");
                break;
            case "dead":
                currentClip = "dead";
                animation.Play("dead");
                break;
        }
    }

    public void OnUnPause()
    {
        animation[currentClip].time = TimeCache;
        animation.Play(currentClip);
    }

    public void OnPause()
    {
        TimeCache = animation[currentClip].time;
    }

}
