using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Clase abstracta de referencia para cada tipo de arma
/// Las interfaces propias de cada tipo interaccionan mucho
/// con la clase attack
/// </summary>
public abstract class Attack : MonoBehaviour {
	
	protected int nextWeapon;
	public MovementMotor motor;
	public List<AutoFire> weaponsBehaviour;
	
	public float _fireFrequency; /*0.05f for laser and machine gun*/
	protected float lastFireTime = -1f; /*last shoot*/
	protected bool _isSingle = true;
	
	public abstract void OnStartFire();
	public abstract void OnStopFire();
	
	public float Frequency {
		get {
			return _fireFrequency;
		}
		set {
			_fireFrequency = value;
		}
	}
	
	public bool IsSingle{
		get{
			return _isSingle;
		}
		set{
			_isSingle = value;
		}
	}
}
