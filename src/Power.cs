using UnityEngine;
/// <summary>
/// El script Power, contiene los flags que determinan si un powerup esta 
/// activo(util para el botn de que determina si esta seleccionado o no)
/// disponible(para el efecto de bloqueo del powerup) y comprado(para saber que 
/// se puede usar inmediatamente
/// </summary>
public class Power : MonoBehaviour {
	
	public bool isBuyed;
	public bool isAvailable;
	public bool isActive;
	
	public bool IsBuyed {
		get {
			return isBuyed;
		}
		set {
			isBuyed = value;
		}
	}
	
	public bool IsAvailable {
		get {
			return isAvailable;
		}
		set {
			isAvailable = value;
		}
	}

	public bool IsActive {
		get {
			return isActive;
		}
		set {
			isActive = value;
		}
	}
}
