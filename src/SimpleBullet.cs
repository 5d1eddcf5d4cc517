/*
 * Moves a pooled bullet forward until its lifetime or distance runs out, and passes its damage and
 * type to the enemy it touches, or to two enemies when unstoppable.
 */
using UnityEngine;

/// <summary>
/// Clase de las balas generales
/// </summary>
public class SimpleBullet : MonoBehaviour {

	public float speed = 20.0f;
	public float lifeTime = 0.5f;
	public float bulletDamage;
	public float dist = 10000f;
	
	public BulletType bType;
	
	private float spawnTime;
	private Transform tr;
	private int count;
	
	void OnEnable() {
		count = 0;
		dist = 10000f;
		tr = transform;
		spawnTime = Time.time;
	}
	
	void FixedUpdate () {
		tr.position+=tr.forward*speed*Time.deltaTime;
		dist -=speed*Time.deltaTime;
		// With the defaults, 20 units per second for 0.5 s covers about 10 units before the bullet
		// returns to the pool.
		if (Time.time > spawnTime + lifeTime || dist<0) {
			ObjectPool.Destroy(gameObject);
		}	
	}
	
	void OnTriggerEnter(Collider collider){
		
		// A count of 2 despawns the bullet: other types jump straight to 2, while an unstoppable
		// one passes through its first enemy.
		if(bType == BulletType.Unstopable){
			count++;
		}else{
			count = 2;
		}
		
		if(collider.tag =="Enemy"){
			Health h = collider.transform.GetComponent<Health>();
			if(h){
				h.OnDamage(bulletDamage,bType);
			}
			
			if(count!=2){
				return;
			}
			
			ObjectPool.Destroy(gameObject);
			count = 0;
			
		}else{
			ObjectPool.Destroy(gameObject);
		}
	}
	
	public float BulletDamage {
		get {
			return bulletDamage;
		}
		set {
			bulletDamage = value;
		}
	}
	
	public BulletType BType {
		get {
			return bType;
		}
		set {
			bType = value;
		}
	}
}
