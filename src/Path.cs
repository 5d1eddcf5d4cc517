/*
 * Holds an ordered array of point transforms and exposes its count and its items by index. When
 * bDebug is set, it draws red lines joining consecutive points.
 */
using UnityEngine;
public class Path : MonoBehaviour
{
    public Transform[] pointA;
    public bool bDebug = true;
    public float Radius = 2.0f;
    public int Length 
    {
        get
        { 
            return pointA.Length;
        }
    }
    public Transform GetPoint (int index)
    { 
        // Indexes pointA directly, so an index outside 0 to Length - 1 throws.
        return pointA[index];
    }

    void OnDrawGizmos () 
    {
        if (!bDebug) 
        {
            return;
        }
        for (int i = 0; i < pointA.Length; i++)
        {
            if (i + 1 < pointA.Length)
            {
                Debug.DrawLine (pointA[i].position, pointA[i+1].position, Color.red);
            }
        }
    }

    public void setPointA(Transform[] target)
    {
        pointA = target;
    }
}
