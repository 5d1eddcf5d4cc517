/*
 * Plasma tower upgrades, adding hemorrhage bullets in slot 2 and the double cannon in slot 3 to
 * the base damage and fire-rate slots. Buying charges the slot's price before applying it, while
 * ExecuteBuyedUpgrades reapplies bought slots without charging.
 */
using UnityEngine;

public class UpgradePlasma : Upgrade {
	
    public override void ExecuteBuyedUpgrades()
    {
        if (upgradesStatus[0] == States.Buyed)
            ExecuteDamageUpgrade();

        if (upgradesStatus[1] == States.Buyed)
            ExecuteFrequencyUpgrade();

        if (upgradesStatus[2] == States.Buyed)
            ExecuteBleedUpgrade();

        if (upgradesStatus[3] == States.Buyed)
            ExecuteDoubleCanonUpgrade();

    }

    #region Logica Upgrades

    /// <summary>
    /// Hemorrhage bullets go to at most the first two AutoFire children, and the animation, cast to
    /// PlasmaAnimation, is flagged to show the effect.
    /// </summary>
    private void ExecuteBleedUpgrade()
    {
        autoFire[0].UpgradeHemorrhageBullet();
        if (autoFire.Length > 1)
            autoFire[1].UpgradeHemorrhageBullet();
        (tab as PlasmaAnimation).InHemorrhage = true;
    }
    
    private void ExecuteDoubleCanonUpgrade()
    {
        (tab as SingleTowerBase).SetDoubleCannon(true);
    }

    #endregion

    #region Desbloquear Upgrades

    public void UpdateBleedUpgrade()
    {
        UpgradesStatus[2] = States.Buyed;
		GameMaster.RegisterPoints(-prices[2]);
        ExecuteBleedUpgrade();
    }
    
    
    public override void UpdateDoubleCanonUpgrade()
    {
        UpgradesStatus[3] = States.Buyed;
		GameMaster.RegisterPoints(-prices[3]);
        ExecuteDoubleCanonUpgrade();

    }

    #endregion


    /// <summary>
    /// Positions 3 and above all map to the double cannon.
    /// </summary>
    public override void BuyUpgrade(int pos)
    {
        if (pos == 0)
            UpdateDamageUpgrade();
        else if (pos == 1)
            UpdateFrequencyUpgrade();
        else if (pos == 2)
            UpdateBleedUpgrade(); 
        else UpdateDoubleCanonUpgrade();
    }
}
