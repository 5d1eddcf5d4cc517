/*
 * Live plasma tower animator. Upgrade flags set from outside are consumed once by
 * CheckAnimationStatus, and the hemorrhage flag plays upg3. Doubling clones the cannon, registers
 * the clone's AutoFire with the attack, and looks up the clone's own shoot animation. While the
 * motor is firing, shoot plays on the cannon animations instead of on anim.
 */
using UnityEngine;

public class PlasmaAnimation : SingleTowerBase{
		
		private bool inHemorrhage;
		
		//Animaciones adicionales a canon principal
		public Animation shootCanon1;
		/// <summary>
		/// Set by ExecuteAnimationDouble; until then only shootCanon1, assigned in the inspector,
		/// is played.
		/// </summary>
		public Animation shootCanon2;
		
		
		/// <summary>
		/// True makes the next CheckAnimationStatus play upg3, after which the flag is cleared.
		/// </summary>
		public bool InHemorrhage{
		get { return inHemorrhage;}
		set { inHemorrhage = value;}
		}
		
		
		public override void CheckAnimationStatus(){
			
			// The clone is built before any upgrade clip so that those clips play on both cannons.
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
			if(inHemorrhage) {
				ExecuteAnimationHemorrhage();
				inHemorrhage=false;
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
				
	public void ExecuteAnimationHemorrhage(){	
			
		anim.Play("upg3");
			if(isDoubleCanon){
				container.animation.Play("upg3");
				}
				
 }				
				
	override public void ExecuteAnimationDouble(){
		rotationTarget = target.transform.rotation;
			container = Instantiate(target,target.transform.position,rotationTarget) as GameObject;
			
			container.transform.parent = father;
			container.transform.localScale = new Vector3(-0.2706358f, 0.2706358f, 0.2706358f);
			container.name = target.name;
			
        	container.transform.localPosition = new Vector3(-0.05768669f,-0.2851906f,-0.07787701f);
			target.transform.localPosition = new Vector3(-0.05768669f,-0.2851906f,0.115f);
			
			isDoubleCanon = true;
			
			AIAttack.weaponsBehaviour.Add(container.transform.GetChild(3).GetComponent<AutoFire>());
			
			// Every object tagged shootPlasma is scanned, and one lying under the clone becomes
			// shootCanon2. If several match, the last one found wins; if none match, shootCanon2
			// keeps its previous value.
			GameObject[] objForIds = GameObject.FindGameObjectsWithTag("shootPlasma");
			
			foreach (GameObject obj in objForIds)
				if (obj.transform.IsChildOf(container.transform))
					shootCanon2 = obj.GetComponent<Animation>();
			
				
			// The clone's clips take layers below all the existing ones.
			foreach ( AnimationState state in container.animation )
			{
				state.layer = --layerNumber;
				
			}
			
		}
	
	
	void Update () {
		
		if(motor.firing ==true){
			
			// shootCanon2 is used only after doubling, once it has been looked up.
			if(isDoubleCanon)	shootCanon2.Play("shoot");
							   shootCanon1.Play("shoot");
		
		}
	
	}
	

}
