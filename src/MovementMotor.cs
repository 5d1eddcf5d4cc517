/*
 * Fields that a controller writes and a motor subclass reads, plus a helper for signed angles.
 */
using UnityEngine;

public abstract class MovementMotor : MonoBehaviour
{
    [HideInInspector]
    public Vector3 movementDirection;

    [HideInInspector]
    public Vector3 movementTarget;

    [HideInInspector]
    public Vector3 facingDirection;

    [HideInInspector]
    public float turningDirection;

    [HideInInspector]
    public Vector3 turningTarget;

    [HideInInspector]
    public bool firing;

    /// <summary>
    /// Returns a signed angle. With dirA forward, dirB right and axis up, the angle is 90 and the
    /// cross product points up along the axis, giving +90.
    /// </summary>
    protected static float AngleAroundAxis(Vector3 dirA, Vector3 dirB, Vector3 axis)
    {
        // Project A and B onto the plane orthogonal target axis
        dirA = dirA - Vector3.Project(dirA, axis);
        dirB = dirB - Vector3.Project(dirB, axis);

        // Find (positive) angle between A and B
        float angle = Vector3.Angle(dirA, dirB);

        // Return angle multiplied with 1 or -1
        return angle * (Vector3.Dot(axis, Vector3.Cross(dirA, dirB)) < 0 ? -1 : 1);
    }
}
