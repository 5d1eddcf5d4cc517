/*
 * Spawns a pooled bullet at the spawn point on each Fire call and gives it this weapon's current
 * damage and bullet type, which the upgrade methods change between shots.
 */
using UnityEngine;

/// <summary>
/// Clase que instancia un objeto del tipo simplebullet cuando el arma
/// es disparada
/// </summary>
public class AutoFire : MonoBehaviour {
	
	public MovementMotor motor;
	public GameObject bulletPrefab;
	public Transform spawnPoint;
	public float damage = 10.0f;
	public BulletType bType;
	private float bulletSpeed;
	
	void Awake(){
		if(spawnPoint == null){
			spawnPoint = transform;
		}
	}
	
	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// Nothing is spawned while the game is paused at a time scale of zero.
	/// </summary>
	public void Fire(){
		if (Time.timeScale == 0) {	
			return;
		}else{
			GameObject go = ObjectPool.Spawn(bulletPrefab,spawnPoint.position,spawnPoint.rotation);
			go.GetComponent<SimpleBullet>().BulletDamage = damage;
			go.GetComponent<SimpleBullet>().BType = bType;
		}
	}
	
	/// <summary>
	/// The argument is a fraction of the current damage, so 10 upgraded by 0.2 becomes 12.
	/// </summary>
	public void UpgradeDamage(float damage){
		this.damage = this.damage + this.damage*damage;
	}
	
	/// <summary>
	/// Scaling by 5/6 reverses exactly that 0.2 step, taking 12 back to 10.
	/// </summary>
	public void RemoveDamage(){
		damage = (damage*5)/6;
	}
	
	public void UpgradeCombustionBullet(){ 
		bType = BulletType.Combustion;
	}
	
	public void UpgradeUnstopableBullet(){
		bType = BulletType.Unstopable;
	}
	
	public void UpgradeHemorrhageBullet(){ 
		bType = BulletType.Hemorrhage;
	}
}
