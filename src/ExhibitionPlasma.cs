/*
 * Exhibition model of the tower at GameMaster.PooledTowers[3], with four slots: cadency, damage,
 * the upg3 clip, and the mirrored second cannon. Start marks already bought upgrades as playing.
 * Update advances them in unscaled time while the platform rotates.
 */
using UnityEngine;

public class ExhibitionPlasma : ExhibitionAnimation {
	
	public override void Start () {
	base.Start();
		
		// UpgradesStatus index 1 feeds slot 0 and index 0 feeds slot 1; indices 2 and 3 feed slots
		// 2 and 3 directly.
		if(GameMaster.PooledTowers[3].GetComponent<Upgrade>().UpgradesStatus[1] == States.Buyed)
		upgradesStates[0] = 1;
		
		if(GameMaster.PooledTowers[3].GetComponent<Upgrade>().UpgradesStatus[0] == States.Buyed)
		upgradesStates[1] = 1;
		
		if(GameMaster.PooledTowers[3].GetComponent<Upgrade>().UpgradesStatus[2] == States.Buyed)
		upgradesStates[2] = 1;
		
		if(GameMaster.PooledTowers[3].GetComponent<Upgrade>().UpgradesStatus[3] == States.Buyed)
		upgradesStates[3] = 1;
		
	}
	
	/// <summary>
	/// While slot 2 is 1, this advances upg3 by one frame on the main cannon and, after doubling,
	/// on the clone too. Only the main clip's time decides when the slot becomes 2.
	/// </summary>
	public void AnimationSpecial () {
		
		upgradesStates[2] = 1;
		
		
		if(isDoubleCanon)//Esta para la animacion en doble cañon
		{
			container.animation["upg3"].weight = 1.0f;
			container.animation["upg3"].enabled = true;
			container.animation["upg3"].time += RealTime.deltaTime;
		}
		
		upgAnimation["upg3"].weight = 1.0f;
		upgAnimation["upg3"].enabled = true;
		upgAnimation["upg3"].time += RealTime.deltaTime;
		
		//Puesta en marcha
		if(upgAnimation["upg3"].time >= upgAnimation["upg3"].length)			
			upgradesStates[2] = 2;
		
	}
	
	/// <summary>
	/// Instantiates a mirrored copy of target under father and shifts the original forward in local
	/// z so the two stand side by side. The copy's clips get layers below every existing one. Slot
	/// 3 then becomes 2, so the copy is made only once.
	/// </summary>
	public void AnimationDouble () {
		
		rotationTarget = target.transform.rotation;
		container = Instantiate(target,target.transform.position,rotationTarget) as GameObject;
		
		container.transform.parent = father;
		container.transform.localScale = new Vector3(-0.2706358f, 0.2706358f, 0.2706358f);
		container.name = target.name;
		
       	container.transform.localPosition = new Vector3(-0.05768669f,-0.2851906f,-0.07787701f);
		target.transform.localPosition = new Vector3(-0.05768669f,-0.2851906f,0.115f);
		
		isDoubleCanon = true;
	
		foreach ( AnimationState state in container.animation )
		{
			state.layer = --layerNumber;
		}
		
		upgradesStates[3] = 2;
		
	}
	
	/// <summary>
	/// Slots are checked in order, so doubling happens after any clips advanced this frame, and the
	/// clone's clips start moving on the next frame.
	/// </summary>
	void Update () {
				
		//Rotacion plataforma
		
		animation["rotate"].weight = 1.0f;
		animation["rotate"].enabled = true;
		animation["rotate"].time += RealTime.deltaTime;
		
		//upg1 = Cadencia Mejorada
		if(upgradesStates[0] == 1)
		AnimationCadency ();
		
		//upg2 = Daño Mejorado
		if(upgradesStates[1] == 1)
		AnimationDamage ();
		
		//upg3 = Hemorragia
		if(upgradesStates[2] == 1)
		AnimationSpecial ();
		
		//upg4 = Doble cañon
		if(upgradesStates[3] == 1)
		AnimationDouble ();

	}
	
}
