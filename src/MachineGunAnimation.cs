/*
 * Live machine gun tower animator. Flags set from outside are consumed once by
 * CheckAnimationStatus to play upgrade clips. Doubling adds a mirrored cannon whose AutoFire and
 * muzzle flash are registered with the attack. While the motor is firing, shoot plays on each
 * cannon.
 */
using UnityEngine;

public class MachineGunAnimation : SingleTowerBase {

		/// <summary>
		/// The clone is built first so that the damage and cadency clips also play on it; every
		/// flag is reset once handled.
		/// </summary>
		public override void CheckAnimationStatus(){
			
			if(inDoubleCannon){
				ExecuteAnimationDouble();
				inDoubleCannon = false;
			}
			if(inDamage){
				ExecuteAnimationDamage();
				inDamage = false;
			}
			if(inCadency){
				ExecuteAnimationCadency();
				inCadency = false;
			}

		}
		
	public override void ExecuteAnimationCadency(){
			anim.Play("upg1");
				if(isDoubleCanon){
					container.animation.Play("upg1");
				}
		}
		
	public override void ExecuteAnimationDamage(){
		
		     anim.Play("upg2");
				if(isDoubleCanon){
					container.animation.Play("upg2");
				}
				
	}
				
			
				
	public override void ExecuteAnimationDouble(){
		
			rotationTarget = target.transform.rotation;
			container = Instantiate(target,target.transform.position,rotationTarget) as GameObject;
			
			container.transform.parent = father;
			container.transform.localScale = new Vector3(-0.2706358f, 0.2706358f, 0.2706358f);
			container.name = target.name;
			
        	container.transform.localPosition = new Vector3(-0.05768669f,-0.2851906f,-0.07787701f);
			target.transform.localPosition = new Vector3(-0.05768669f,-0.2851906f,0.115f);
			container.animation["shoot"].layer=-1;
			isDoubleCanon = true;
			
			// The clone's fourth child supplies the AutoFire, and its child named Flash is added
			// to MachineGunAttack.muzzleFlash. This cast requires AIAttack to be a
			// MachineGunAttack.
			AIAttack.weaponsBehaviour.Add(container.transform.GetChild(3).GetComponent<AutoFire>());
			((MachineGunAttack)AIAttack).muzzleFlash.Add(container.transform.FindChild("Flash").gameObject);
			
			// The clone's clips continue the layer count below every existing layer.
			foreach ( AnimationState state in container.animation )
			{
				state.layer = --layerNumber;
				
			}
			
		}
	
	
	void Update () {
		
		// Plays shoot on every firing frame, and on the clone as well after doubling.
		if(motor.firing ==true){
			if(isDoubleCanon)
				container.animation.Play("shoot");
			anim.Play("shoot");
		}
		
	}

}
