/*
 * Live laser tower animator. Upgrade requests arrive as flags set from outside, and
 * CheckAnimationStatus plays each one once. The double-cannon upgrade adds a mirrored second
 * cannon that is registered with the attack component. While the motor is firing, the shoot clip
 * plays on each cannon that exists.
 */
using UnityEngine;

public class LaserAnimation : SingleTowerBase{
		
		private bool inUnstoppable;
		
		
		/// <summary>
		/// Write-only; setting it true makes the next CheckAnimationStatus play upg3.
		/// </summary>
		public bool InUnStoppable{
		set { inUnstoppable = value;}
		}
		
		
		/// <summary>
		/// Doubling runs first so the clone already exists when the other clips check isDoubleCanon
		/// and play on it too. Each flag is cleared after use, so the call from Start that follows
		/// OnEnable repeats nothing.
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
			if(inUnstoppable) {
				ExecuteAnimationUnstoppable();
				inUnstoppable=false;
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
				
	public void ExecuteAnimationUnstoppable(){	
			
		anim.Play("upg3");
			if(isDoubleCanon){
				container.animation.Play("upg3");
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
			
			isDoubleCanon = true;
			
			// The AutoFire taken from the clone's fourth child is added to
			// AIAttack.weaponsBehaviour. A clone with fewer than four children makes GetChild
			// throw here.
			AIAttack.weaponsBehaviour.Add(container.transform.GetChild(3).GetComponent<AutoFire>());
			
			foreach ( AnimationState state in container.animation )
			{
				state.layer = --layerNumber;
			}
			
		}
	
	
	void Update () {
		
		// Checked every frame, so shoot is played on every frame the motor reports firing, on the
		// clone as well once it exists.
		if(motor.firing == true){
			if(isDoubleCanon)
				container.animation.Play("shoot");
			anim.Play("shoot");
		}
		
	}
	

}
