using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Clase que contiene logica propia de el arma de MachineGun
/// </summary>
public class MachineGunAttack : Attack, IShoot{
	
	public List<GameObject> muzzleFlash;
	
	void Awake(){		
		ShiftMuzzleFlash(false);
	}
	
	private void ShiftMuzzleFlash(bool toggle){
		foreach(GameObject particle in muzzleFlash){
			particle.SetActive(toggle);
		}
		
	}
	
	public override void OnStartFire(){
		motor.firing = true;
		ShiftMuzzleFlash(true);
	}
	
	public override void OnStopFire(){
		motor.firing = false;
		if(audio){
			audio.Stop();
		}
		ShiftMuzzleFlash(false);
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
