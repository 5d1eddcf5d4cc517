/*
 * Shows the price of the tower at the upgrade panel's current position on this object's label,
 * fetching the label on each update.
 */
using UnityEngine;

public class MoneySelectedTower : MonoBehaviour{
	
	private UILabel label;

	void Awake(){
		
	}
	
	public void UpdateTowerPrice(){
		label = GetComponent<UILabel>();
		label.text = GameMaster.PooledTowers[UpgradePanelManager.currentPosition].GetComponent<TowerState>().Price.ToString();
	}
}
