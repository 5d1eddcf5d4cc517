/*
 * Turns the first touch into an aim direction and fire commands, doing nothing while the level is
 * paused.
 */
using UnityEngine;

public class PlayerMoveController : MonoBehaviour
{
    private MovementMotor motor;
    public Attack attack;
    Camera mainCamera;
    Transform cursorObject;
    public void Awake()
    {
        motor = GetComponent(typeof(MovementMotor)) as MovementMotor;
        motor.movementDirection = Vector2.zero;
        motor.facingDirection = Vector2.zero;
        
        enabled = true;
    }

    

    void Update()
    {
        if (GameSettings.State == levelStatus.inPause)
        {
            return;
        }

        // The aim point is where the touch ray meets a horizontal plane at this object's height. A
        // ray that never meets the plane is ignored.
        Plane groundPlane = new Plane(Vector3.up, transform.position);

        if (Input.touchCount > 0)
        {

            Ray camRay = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
            Ray hitRay = Camera.allCameras[1].ScreenPointToRay(Input.mousePosition);

            RaycastHit hitInfo;
            // If the second camera's ray hits a collider not tagged Terrain, NoShoot or Enemy, the
            // touch is dropped without starting or stopping fire.
            if (Physics.Raycast(hitRay, out hitInfo, Mathf.Infinity) && hitInfo.collider.tag != "Terrain" && hitInfo.collider.tag != "NoShoot" && hitInfo.collider.tag != "Enemy")
            {
                return;
            }

            float rayDistance;
            if (!groundPlane.Raycast(camRay, out rayDistance))
            {
                return;
            }

            Vector3 forwardTarget = camRay.GetPoint(rayDistance);
            // facingDirection is measured from GameMaster.DefaultPosition, not from this object.
            motor.facingDirection = forwardTarget - GameMaster.DefaultPosition;
            attack.OnStartFire();
        }
        else
        {
            attack.OnStopFire();
        }


    }
}
