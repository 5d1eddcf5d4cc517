/*
 * Aims the gun along facingDirection and slides the rule object to match. A zero direction leaves
 * the gun as it was.
 */
using UnityEngine;

public class FreeMovementMotor : MovementMotor {
	public Transform fireGun;
	private Transform rule;
    private const float pixelXAngle = 2.7766666f;

    void Start()
    {
         
        rule = GameObject.FindGameObjectWithTag("Rule").transform;
    }

	// Update is called once per frame
	void Update () {
		if(facingDirection == Vector3.zero)
            fireGun.Rotate(Vector3.zero);
        else
        {
            Quaternion movementRotation = Quaternion.LookRotation(facingDirection);
            // Only yaws in the front half, from 270 through 0 to 90 degrees, move anything.
            // signedYaw maps them to the range -90 to 90: 300 becomes -60, which moves the rule to x
            // ≈ 166.6.
            if (movementRotation.eulerAngles.y>=270  || movementRotation.eulerAngles.y<=90)
            {
                float signedYaw = (((movementRotation.eulerAngles.y + 90) % 360) - 90);

                rule.localPosition = new Vector3 (-(pixelXAngle*signedYaw),rule.localPosition.y,rule.localPosition.z);
                fireGun.eulerAngles = new Vector3(270, 0, movementRotation.eulerAngles.y);
            }
        }
	}

    void Reset()
    {
        // Reset gives the object the Player tag, which ObjectPool.Pool uses to register pooled
        // towers.
        gameObject.tag = "Player";
    }
}
