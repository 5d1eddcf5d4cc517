/*
 * Returns its object to the pool timeOut seconds after each enable, restarting the timer if it was
 * already running. When detachChildren is set, the children are unparented first so they are not
 * deactivated along with it.
 */
using UnityEngine;

public class TimedObjectDestructor : MonoBehaviour
{
    public bool detachChildren = false;
    public float timeOut = 5.0f;

    void OnEnable()
    {
        if (IsInvoking("DestroyNow"))
        {
            CancelInvoke();
        }
        Invoke("DestroyNow", timeOut);
    }
    void DestroyNow()
    {
        if (detachChildren)
        {
            transform.DetachChildren();
        }
        ObjectPool.Destroy(gameObject);
    }
}
