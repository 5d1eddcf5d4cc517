using UnityEngine;

/// <summary>
/// Cada vez que llame a la propiedad state, val chequear
/// si el estado es comprado o no, luego determinar
/// cul es el estado(disponible o no)  y lo retorna
/// </summary>
public class TowerState :MonoBehaviour {
	
	public int price;
	public States state = States.Buyed;
	
	
	public void UpdateStatus(){
		if(state != States.Buyed){
			state=(GameSettings.points - price) >= 0 ? States.Available : States.NotAvailable;
		}else{
			state=States.Buyed;
		}
	}
	
	public States State {
		get {
			UpdateStatus();
			return state;
		}
		set {
			state = value;
		}
	}
	
	public int Price {
		get {
			return price;
		}
		set {
			price = value;
		}
	}	
}
