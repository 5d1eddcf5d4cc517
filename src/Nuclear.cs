using UnityEngine;

public class Nuclear : MonoBehaviour {

	/*
	 * La nuclear es lanzada en un punto determinado(Target)
	 * luego de viajar hasta el punto se spawnea en un pool una textura de un crater
	 * */
	public float Speed = 600f;
    public GameObject craterPrefab;
    public GameObject explosionPrefab;
	public Vector3 offsetExplosion;
    private Vector3 targetDirection;
	private Vector3 target;
	private Vector3 targetCrater;
	
	public Vector3 Target{
		get{
			return target;
		}
		set{
			target = value;
			targetCrater = new Vector3(target.x,0.0f,target.z);
			targetDirection = target - transform.position;
			transform.rotation = (Quaternion.LookRotation(targetDirection));
		}
	}

	// Update is called once per frame
	void Update () {
		if (transform.position != Target) {
			transform.position = Vector3.MoveTowards(transform.position, Target, Speed * Time.deltaTime);
		}else{
			ObjectPool.Spawn(craterPrefab, targetCrater, Quaternion.Euler(90f, 0f,0f)); 
			ObjectPool.Spawn(explosionPrefab,target+offsetExplosion,Quaternion.Euler(90f,0f,0f));
			ObjectPool.Destroy(gameObject);
		}
	}
}
