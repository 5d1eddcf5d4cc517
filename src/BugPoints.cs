/*
 * Slides the object from its starting z to start plus offset, using elapsed seconds as the Lerp
 * factor, and destroys it once more than one second has passed.
 */
using UnityEngine;

public class BugPoints : MonoBehaviour 
{
    public float offset = 1f;
    private float target;
    private float start;
    private float count;
    // Use this for initialization
    void Start () 
    {
        start = this.transform.position.z;
        target = start + offset;
    }
	
    // Update is called once per frame
    void Update () 
    {
        if(count <= 1f)
        {
            this.transform.position = new Vector3(transform.position.x, transform.position.y, Mathf.Lerp(start, target, count));
            count += Time.deltaTime;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
}
