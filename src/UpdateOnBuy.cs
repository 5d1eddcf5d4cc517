/*
 * Controls one upgrade button for the upgrade at index pos on the selected tower's Upgrade
 * component; each time it is enabled, its look is refreshed from that upgrade's state.
 */
using UnityEngine;

public class UpdateOnBuy : MonoBehaviour {

	private States currentState;
	public UILabel specialUpgrade;
	public bool isSpecial;
	public int pos;
	public GameObject disabledButton;

	private void OnEnable()
	{
		UpdateOnClick();
	}

	public void OnBuy()
	{
		audio.Play();
		// The sound plays on every click, but the upgrade is bought only if it isn't already
		// Buyed.
		if(UpgradePanelManager.selectedTower.GetComponent<Upgrade>().State(pos)!=States.Buyed){
			UpgradePanelManager.selectedTower.GetComponent<Upgrade>().BuyUpgrade(pos);
		}
	}

	public void UpdateOnClick()
	{
		currentState = UpgradePanelManager.selectedTower.GetComponent<Upgrade>().State(pos);
		switch(currentState){
			case States.NotAvailable:
			gameObject.SetActive(true);
			disabledButton.SetActive(true);
			GetComponent<UIButton>().enabled = false;
			break;
			// Buyed leaves visibility and disabledButton as they were; special upgrades also set
			// their label's text.
			case States.Buyed:
			if(isSpecial){
				specialUpgrade.text = "Activado";
			}
			GetComponent<UIButton>().enabled = false;
			break;
			default:
			gameObject.SetActive(true);
			disabledButton.SetActive(false);
			GetComponent<UIButton>().enabled = true;
			break;
		}
	}
}
