/*
 * Live rocket launcher animator with no second cannon. Three flags choose which upgrade clips
 * CheckAnimationStatus plays on anim.
 */
using UnityEngine;

public class RocketLauncherAnimation : TowerAnimationBase {
	
	private bool inCombustion;
		

	/// <summary>
	/// The flags are never cleared here, so every enable and start plays each requested clip again.
	/// </summary>
	public override void CheckAnimationStatus () {
		
		if(inCombustion){
			ExecuteAnimationCombustion();
		}
		if(inDamage){
			ExecuteAnimationDamage();
		}
		if(inCadency){
			ExecuteAnimationCadency();
		}
		
	}
	
	public void SetCombustion (bool combustion) {
		inCombustion = combustion;
	}
	
	public override void ExecuteAnimationCadency () {
			anim.Play("upg1");
	}
	
	public override void ExecuteAnimationDamage () {
		     anim.Play("upg2");
	}
				
	public void ExecuteAnimationCombustion () {				
			anim.Play("upg3");
	} 
	

	

}
