/*
 * Shows the buy button for the tower selected in UpgradePanelManager and refreshes it each time it
 * is enabled.
 */
using UnityEngine;

public class TowerOnBuy : MonoBehaviour {

	private UIButton button;

	private void Awake()
	{
		button = GetComponent<UIButton>();
	}
	
	private void OnEnable(){
		BuyUpdate();
	}
	public void BuyUpdate()
	{
// NotAvailable keeps the button visible but unclickable with both children greyed; Buyed hides it;
// any other state enables it and restores both children's colors.
switch(UpgradePanelManager.selectedTower.GetComponent<TowerState>().State){
			case States.NotAvailable:
			gameObject.SetActive(true);
			button.enabled = false;
			transform.GetChild(0).GetComponent<DisableButton>().DisableColor();
			transform.GetChild(1).GetComponent<DisableButton>().DisableColor();
			break;
			case States.Buyed:
			gameObject.SetActive(false);
			break;
			default:
			gameObject.SetActive(true);
			button.enabled = true;
			transform.GetChild(0).GetComponent<DisableButton>().EnableColor();
			transform.GetChild(1).GetComponent<DisableButton>().EnableColor();
			break;
		}
	}
}
