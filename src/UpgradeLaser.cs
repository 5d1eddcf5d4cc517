/*
 * Laser tower upgrades, adding unstoppable bullets in slot 2 and the double cannon in slot 3 to
 * the base damage and fire-rate slots. BuyUpgrade charges for and applies one slot, while
 * ExecuteBuyedUpgrades reapplies all bought slots in order from 0 to 3.
 */
using UnityEngine;

public class UpgradeLaser : Upgrade {

    public override void ExecuteBuyedUpgrades()
    {
        if (upgradesStatus[0] == States.Buyed)
            ExecuteDamageUpgrade();

        if (upgradesStatus[1] == States.Buyed)
            ExecuteFrequencyUpgrade();

        if (upgradesStatus[2] == States.Buyed)
            ExecuteUnstopableUpgrade();

        if (upgradesStatus[3] == States.Buyed)
            ExecuteDoubleCanonUpgrade();
    }

    #region Logica Upgrades
    
    private void ExecuteDoubleCanonUpgrade()
    {
        (tab as SingleTowerBase).SetDoubleCannon(true);
    }
    
    /// <summary>
    /// Only the first two AutoFire children are upgraded, and the animation is cast to
    /// LaserAnimation to show the unstoppable state.
    /// </summary>
    private void ExecuteUnstopableUpgrade()
    {
        autoFire[0].UpgradeUnstopableBullet();
        if (autoFire.Length > 1)
            autoFire[1].UpgradeUnstopableBullet();
        (tab as LaserAnimation).InUnStoppable = true;        
    }

    #endregion

    #region Desbloquear Upgrades

    public override void UpdateDoubleCanonUpgrade()
    {
        UpgradesStatus[3] = States.Buyed;
		GameMaster.RegisterPoints(-prices[3]);
        ExecuteDoubleCanonUpgrade();
    }
	
    public void UpdateUnstopableUpgrade() 
	{
		UpgradesStatus[2] = States.Buyed;
		GameMaster.RegisterPoints(-prices[2]);
		ExecuteUnstopableUpgrade();
	}

    #endregion

    /// <summary>
    /// Any pos other than 0, 1 or 2 buys the double cannon.
    /// </summary>
    public override void BuyUpgrade(int pos)
    {
        if (pos == 0)
            UpdateDamageUpgrade();
        else if (pos == 1)
            UpdateFrequencyUpgrade();
        else if (pos == 2)
            UpdateUnstopableUpgrade();
        else UpdateDoubleCanonUpgrade();
    }
}
