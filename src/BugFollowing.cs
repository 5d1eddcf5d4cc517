/*
 * Steers a bug through a tree of waypoint transforms. Setting Waypoints takes the root of the
 * given transform as the first node. Each frame, Update adds a mass-damped steering step toward
 * the current waypoint, moves by the accumulated velocity and turns toward it. Within 0.5 units of
 * the waypoint, NextWaypoint descends to a random child of the current node. A node with no
 * children charges GameMaster.RegisterLife with cost, removes the first child's object from
 * ActiveBugs and returns the bug to ObjectPool. Update does nothing while Time.timeScale is zero.
 */
using UnityEngine;
using System.Collections;

public class BugFollowing : MonoBehaviour 
{
    public float speed = 20.0f;
    public float rotateSpeed = 300.0f;
    public float mass = 5.0f;
    public NPCType type;
    private Vector3 waypointPosition;
    private Vector3 moveDirection = Vector3.zero;
    private float curSpeed;
    private float pathLength;
    public int cost;
    private Transform targetPointTransform = null;
    private Vector3 targetPoint;
    private Vector3 velocity;
    private Transform waypoints;
    private Transform pathRoot;
    private Vector3 root;
    private static float randomNumber;
    private static int count;

    public Transform Waypoints 
    {
        get 
        {
            return waypoints;
        }
        set 
        {
            waypoints = value;
            // Only the hierarchy root is kept, so any transform passed in still starts the bug at
            // the root's position.
            pathRoot = waypoints.root;
            waypointPosition = pathRoot.position;
        }
    }

    IEnumerator MoveOnPath (bool loop)
    {
        do 
        {
            yield return StartCoroutine(MoveToPosition(waypointPosition));
            waypointPosition = NextWaypoint().position;
        } 
        while (this.gameObject.activeSelf);
    }

    IEnumerator MoveToPosition (Vector3 target)
    { 
        while (Vector3.Distance (this.transform.position, target ) > 0.5 && this.enabled == true) 
        {
            curSpeed = speed * Time.deltaTime;
            velocity += Steer(target);
            this.transform.position += velocity;
            Quaternion rot = Quaternion.identity;
            if(velocity != Vector3.zero) 
            {
                rot = Quaternion.LookRotation(velocity);
            }
            transform.rotation = Quaternion.Slerp(transform.rotation, rot, 5f * Time.deltaTime);
            yield return null;
        }
    }

    void Update ()
    {
        if(Time.timeScale == 0) 
        {
            return;
        }

        curSpeed = speed * Time.deltaTime;
        Vector3 currentPos = this.transform.position;
        Vector3 target = waypointPosition;
        if(Vector3.Distance (currentPos, target) < 0.5) 
        {
            // This frame's steer still aims at the old target captured above; the new waypoint is
            // used from the next frame.
            waypointPosition = NextWaypoint().position;
        }
        velocity += Steer (target);
        this.transform.position += velocity;
        Quaternion rot = Quaternion.identity;
        if(velocity != Vector3.zero) 
        {
            rot = Quaternion.LookRotation(velocity);
        }
        transform.rotation = Quaternion.Slerp(transform.rotation, rot, 5f * Time.deltaTime);
    }

    /// <summary>
    /// Returns (desired - velocity) / mass, where desired points at target with length curSpeed.
    /// For example, curSpeed 0.4, zero velocity and mass 5 give a 0.08 step toward target. With
    /// bFinalPoint and under 10 units left, desired shrinks by dist/10, which slows the bug on
    /// arrival.
    /// </summary>
    public Vector3 Steer(Vector3 target, bool bFinalPoint = false)
    {
        Vector3 dirPosition = target - this.transform.position;
        float dist = dirPosition.magnitude;
        dirPosition.Normalize();
        if (bFinalPoint && dist < 10.0f) {
            dirPosition *= curSpeed * (dist / 10.0f);
        }
        else {
            dirPosition *= curSpeed;
        }
        Vector3 steer = dirPosition - velocity;
        Vector3 dir = steer / mass;
        return dir;
    }

    public Transform NextWaypoint ()
    {
        if (!pathRoot) 
        {
            print ("ERROR - no waypoints have been added to array!");
        }

        if(pathRoot.childCount == 0)
        {                
            GameMaster.RegisterLife(cost);
            GameMaster.ActiveBugs.Remove(transform.GetChild(0).gameObject);
            ObjectPool.Destroy(this.gameObject);
        }
        else
        {
            int rand = Random.Range(0,pathRoot.childCount);
            pathRoot = pathRoot.GetChild(rand);
        }
        return pathRoot;
    }
}
