using UnityEngine;

/// <summary>
/// Clase que contiene logica propia de el arma del RocketLauncher
/// </summary>
public class RocketLauncherAttack : Attack {
	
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
			
			if(_isSingle){
				weaponsBehaviour[nextWeapon].Fire();
				nextWeapon = (nextWeapon + 1 ) % weaponsBehaviour.Count;
				lastFireTime = Time.time;
			}else{
				foreach(AutoFire af in weaponsBehaviour){
					af.Fire();
				}
				lastFireTime = Time.time;
			}
		}
	}
	
	public void SlowFrequency(){
		_fireFrequency = _fireFrequency/2;
	}
	
	// Update is called once per frame
	void Update () {	
		if(motor.firing){		
			Fire();
		}
	}
}
