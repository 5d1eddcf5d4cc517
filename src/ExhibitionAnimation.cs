/*
 * Base for exhibition tower models that play upgrade clips frame by frame in unscaled time. Each
 * slot of upgradesStates tracks one upgrade: 1 means its clip is playing and 2 means it has
 * finished. A subclass's Update calls the matching method every frame while a slot is 1. After a
 * second cannon has been cloned into container, each clip also advances on the clone.
 */
using UnityEngine;
using System.Collections;

public class ExhibitionAnimation : MonoBehaviour {
	public GameObject target;
	public Transform father;
	protected GameObject container;
	protected Quaternion rotationTarget;
	protected bool isDoubleCanon;
	public Animation upgAnimation;
	
	protected float lastRealTime = 0.0f;
	protected ArrayList states = new ArrayList();
	protected int layerNumber;
	public int[] upgradesStates;
	
	public virtual void Start () {
		
		
			//Se establecen las prioridades de animacion
		foreach ( AnimationState state in upgAnimation )
		{
			// layerNumber starts at 0, so the clips get layers -1, -2, -3 and so on, each on its
			// own layer.
			state.layer = --layerNumber;
		}
	
	}
	
	public void AnimationCadency () {
		
		// Keeping the slot at 1 makes Update call this again every frame until the clip is done.
		upgradesStates[0] = 1;
		
		if(isDoubleCanon)//Esta para la animacion en doble cañon
		{
			container.animation["upg1"].weight = 1.0f;
			container.animation["upg1"].enabled = true;
			container.animation["upg1"].time += RealTime.deltaTime;
		}
		
		// For example, a 1.5 s upg1 clip advanced by about 0.016 s per frame reaches its length
		// after roughly 94 frames. The slot then becomes 2 and the calls stop.
		upgAnimation["upg1"].weight = 1.0f;
		upgAnimation["upg1"].enabled = true;
		upgAnimation["upg1"].time += RealTime.deltaTime;
		
		//Puesta en marcha
		if(upgAnimation["upg1"].time >= upgAnimation["upg1"].length)			
			upgradesStates[0] = 2;	
		
	}
	
	public void AnimationDamage () {
		
		// Works like AnimationCadency, but for upg2 and slot 1.
		upgradesStates[1] = 1;
		
			
		if(isDoubleCanon)//Esta para la animacion en doble cañon
		{
			container.animation["upg2"].weight = 1.0f;
			container.animation["upg2"].enabled = true;
			container.animation["upg2"].time += RealTime.deltaTime;
		}
		
		upgAnimation["upg2"].weight = 1.0f;
		upgAnimation["upg2"].enabled = true;
		upgAnimation["upg2"].time += RealTime.deltaTime;
		
		//Puesta en marcha
		if(upgAnimation["upg2"].time >= upgAnimation["upg2"].length)			
			upgradesStates[1] = 2;
		
	}
}
