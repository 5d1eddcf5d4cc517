/*
 * Adds a second-cannon option to the tower animators. SetDoubleCannon raises a flag, and the
 * subclass's ExecuteAnimationDouble builds the clone into container and sets isDoubleCanon.
 */
using UnityEngine;

public abstract class SingleTowerBase : TowerAnimationBase {

	public GameObject target;
	public Transform father;
	/// <summary>
	/// Null until doubling; the upgrade methods touch it only while isDoubleCanon is true.
	/// </summary>
	protected GameObject container;
	protected bool isDoubleCanon;
	protected Quaternion rotationTarget;
	protected bool inDoubleCannon;
	
	public abstract void ExecuteAnimationDouble();
	
	public void SetDoubleCannon (bool doubleCannon) {
		
		inDoubleCannon = doubleCannon;
		
	}
}
