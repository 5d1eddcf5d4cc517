using UnityEngine;

/// <summary>
/// Clase que contiene logica propia de el arma de Laser
/// </summary>
public class LaserAttack : Attack , IShoot{
	
	public override void OnStartFire(){
		motor.firing = true;
	}
	
	public override void OnStopFire(){
		motor.firing = false;
		if(audio){
			audio.Stop();
		}
	}
	
	private void Fire(){
		if (Time.time > lastFireTime + 1 / _fireFrequency) {			
			if(audio){
				audio.Play();
			}
			
			weaponsBehaviour[0].Fire();
			if(weaponsBehaviour.Count > 1){
				weaponsBehaviour[1].Fire();
			}
			
			
			lastFireTime = Time.time;
		}
	}
	
	// Update is called once per frame
	void Update () {	
		if(motor.firing){
			Fire();
		}
	}
}
