/*
 * Drives an upgrade button for the tower held in UpgradePanelManager.selectedTower. Start switches
 * an already bought upgrade to its purchased look. NotAvailable gives feedback on a refused
 * purchase by playing a sound and one of two failure animations.
 */
using UnityEngine;

public class ButtonChecker : MonoBehaviour {
	
	public GameObject purchased;
	public GameObject highlightButton;
	public GameObject lockSprite;
	public GameObject moneyLabel;
	public Animation animLock;
	public Animation animMoney;
	public int	tower;
	public int	upgrade;
	public AudioSource disable;
	

	void Start () {
				
		States UpgState = UpgradePanelManager.selectedTower.GetComponent<Upgrade>().State(upgrade);
	
		// For a bought upgrade, the purchased marker tweens in, the highlight button is told
		// through OnBuy, and this button deactivates itself.
		if(UpgState == States.Buyed){
			purchased.GetComponent<TweenScale>().PlayForward();
			highlightButton.GetComponent<UpgradeModifier>().OnBuy();
			gameObject.SetActive(false);
		}

	}
	
	public void NotAvailable () {
		
		bool isLocked = UpgradePanelManager.selectedTower.GetComponent<Upgrade>().TowerLocked(upgrade);
		disable.Play();
		
		// A locked upgrade plays the lock animation; any other refusal is treated as a lack of
		// money, so exactly one of the two animations plays.
		if(isLocked){
			ActiveAnimation.Play(animLock,"FailBuyLock",AnimationOrTween.Direction.Forward);
			animLock.gameObject.GetComponent<TweenColor>().Toggle();
		}
		else {
			ActiveAnimation.Play(animMoney,"FailBuyMoney",AnimationOrTween.Direction.Forward);
			animMoney.gameObject.GetComponent<TweenColor>().Toggle();
		}
	}
	
}
