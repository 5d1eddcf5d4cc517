/*
 * Common base for the live tower animators. It finds the movement motor, gives every clip of anim
 * its own layer, and asks the subclass to play pending upgrade clips on both enable and start.
 * Subclasses receive their flags through SetCadency, SetDamage and their own setters.
 */
using UnityEngine;

public abstract class TowerAnimationBase : MonoBehaviour {
	
	//Motor
	protected MovementMotor motor;
	
	// Ataque
	public Attack AIAttack;
	
	//Animation
	public Animation anim;
	
	//State
	protected bool inCadency;
	protected bool inDamage;
	
	protected int layerNumber;
	
		
	public abstract void ExecuteAnimationCadency();
	public abstract void ExecuteAnimationDamage();
	public abstract void CheckAnimationStatus();
	
	void Awake () {
		
		motor = gameObject.GetComponent<FreeMovementMotor>();
		
	   	// Each clip gets a distinct negative layer (-1, -2, and so on). Animation.Play by default
	   	// stops only clips on the same layer, so upgrade and shoot clips can play together.
	   	foreach ( AnimationState state in anim )
		{
			state.layer = --layerNumber;
		}
	}
	
	/// <summary>
	/// Unity calls OnEnable before Start on first activation, so CheckAnimationStatus runs twice
	/// then, and once on each later re-enable.
	/// </summary>
	void OnEnable () {
		CheckAnimationStatus();
	}
	
	void Start () {
		CheckAnimationStatus();
	}
	
	public void SetCadency (bool cadency) {
		inCadency = cadency;
	}
	
	public void SetDamage (bool damage) {
		inDamage = damage;
	}
}
