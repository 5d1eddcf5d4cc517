/*
 * Base class for a tower's upgrade component. It keeps a status array and a price array per
 * upgrade slot, and applies bought upgrades to the tower's Attack, its AutoFire children and its
 * TowerAnimationBase. Subclasses route BuyUpgrade(pos) to an Update method that marks the slot
 * bought, deducts its price through GameMaster.RegisterPoints and then applies the effect.
 * ExecuteBuyedUpgrades reapplies every bought slot without charging for it. In every subclass slot
 * 0 is damage and slot 1 is fire rate.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class Upgrade : MonoBehaviour {
	
	public Attack attack;
	public float frequencyMultiplier;
    // Looked up on each use: the double cannon adds its copy after Awake.
    protected AutoFire[] autoFire { get { return gameObject.GetComponentsInChildren<AutoFire>(true); } }
    protected TowerAnimationBase tab;
    public float damage;
    public States[] upgradesStatus;
	public int[] prices;
	public Dictionary<string,States> upgradesDictionary;
 	private TowerState towerState;
	
	/// <summary>
	/// Awake caches the tower's animation and state components, which the Execute methods and State
	/// use, so upgrades can only be applied after it has run; autoFire is looked up on each use.
	/// </summary>
	void Awake(){
		
		tab = GetComponent<TowerAnimationBase>();
		towerState = GetComponent<TowerState>();
	}
	
	public States[] UpgradesStatus
	{
		get
		{	
			return upgradesStatus;
		}
		set
		{
			upgradesStatus = value;
		}
	}
	
	/// <summary>
	/// A slot is NotAvailable while the tower itself isn't bought. An unbought slot is Available
	/// only if its price fits within GameSettings.Points: a price of 50 with 40 points gives
	/// NotAvailable.
	/// </summary>
	public States State(int pos)
	{
		if (towerState.State != States.Buyed)
			return States.NotAvailable;
		if(upgradesStatus[pos] != States.Buyed)
		{
			return (prices[pos] <= GameSettings.Points) ? States.Available: States.NotAvailable;
		}
		return States.Buyed;
	}
	
	public bool TowerLocked(int pos)
	{
		if (towerState.State != States.Buyed)
			return true;
		return false;
	}
	
	/*************** INTERFAZ UPGRADES ***************/
	
	public abstract void ExecuteBuyedUpgrades();
	
	public abstract void BuyUpgrade(int pos);
	
	/*************** LOGICA COMUN UPGRADES ***************/
	
	protected virtual void ExecuteFrequencyUpgrade()
	{
		attack.IsSingle = false;
		attack.Frequency = attack.Frequency * frequencyMultiplier;
		tab.SetCadency(true);
	}
	
	/// <summary>
	/// Damage goes to at most the first two AutoFire children.
	/// </summary>
	protected void ExecuteDamageUpgrade()
	{
		autoFire[0].UpgradeDamage(damage);
		if (autoFire.Length > 1)
			autoFire[1].UpgradeDamage(damage);
		tab.SetDamage(true);
	}
	
	protected virtual void UpdateFrequencyUpgrade()
	{
		UpgradesStatus[1] = States.Buyed;
		GameMaster.RegisterPoints(-prices[1]);
		ExecuteFrequencyUpgrade ();
	}
	
	protected virtual void UpdateDamageUpgrade()
	{
		UpgradesStatus[0] = States.Buyed;
		GameMaster.RegisterPoints(-prices[0]);
		ExecuteDamageUpgrade();
	}
	
	public virtual void UpdateDoubleCanonUpgrade()
	{
		Debug.Log("No");
	}
	
}
