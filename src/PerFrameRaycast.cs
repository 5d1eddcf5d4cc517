using UnityEngine;

/// <summary>
/// Clase que representa el raycast usado por el laser
/// </summary>
public class PerFrameRaycast : MonoBehaviour {
    
	public Transform muzzle;
	private RaycastHit hitInfo;
	private Transform tr;
	private int layerMask;
	
	void Awake () {
		layerMask = 1 << 8;
	}

	void Update () {
		hitInfo = new RaycastHit();
		Physics.Raycast (muzzle.position,muzzle.forward, out hitInfo, Mathf.Infinity,layerMask);
		Debug.DrawRay(muzzle.position,muzzle.forward*hitInfo.distance,Color.yellow);
	}
	
	public RaycastHit GetHitInfo(){
		return hitInfo;
	}
}
