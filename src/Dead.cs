/*
 * Plays a death effect. When enabled outside level 0, it fixes a screen position from the object's
 * world position and plays the dead clip. After the default clip's length plus 2 seconds it
 * crossfades to dissapear, and after that length plus 3 more seconds it returns the object to
 * ObjectPool. OnGUI meanwhile draws a 29 by 38 sprite from loopSprites at the fixed screen
 * position.
 */
using UnityEngine;
using System.Collections;

public class Dead : MonoBehaviour
{
    public Texture2D[] loopSprites;
    public int framePerSec;
    private float timePercent;
    private float nextTime;
    private int curFrame;
    private Vector3 screenPos;
    private Texture2D texture;
    public int cont = 0;
    
    public void Initialize()
    {
        cont = 0;
        screenPos = Camera.main.WorldToScreenPoint(transform.position);
        screenPos.y = Screen.height - screenPos.y - 125 - (8.0f * (15 - Camera.main.transform.position.y));
        animation["dissapear"].speed = 0.2f;
        animation.Play("dead");
        StartCoroutine(WaitForAnimation(animation.clip.length + 2f));
        timePercent = 1.0f / framePerSec;
        nextTime = timePercent;
        curFrame = 0;
    }

    void OnEnable()
    {
        if(Application.loadedLevel != 0)
        {
            this.Initialize();
        }
    }

    IEnumerator WaitForAnimation (float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        animation.CrossFade("dissapear");
        yield return new WaitForSeconds(animation.clip.length + 3f);
        ObjectPool.Destroy(this.gameObject);
    }

    IEnumerator WaitAndPrint (float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        print("WaitAndPrint " + Time.time);
    } 

    void OnGUI()
    {
        // Each tick of 1/framePerSec seconds raises cont. Frames advance only after the fourth
        // tick and stop at index 8, so loopSprites needs at least nine entries.
        if(Time.time > nextTime)
        {
            nextTime = Time.time + timePercent;
            cont ++;
            if(cont > 3)
            {
                curFrame ++;
            }
            if(curFrame > 8)
            {
                curFrame = 8;
            }
        }
        texture = loopSprites[curFrame];
        GUI.DrawTexture(new Rect(screenPos.x,screenPos.y, 29, 38), texture);
    }
}
