/*
 * Machine-gun tower upgrades, where slots 0 and 1 are the base damage and fire-rate upgrades and
 * slot 2 is the double cannon, with no special-bullet slot.
 */
using UnityEngine;

public class UpgradeMachineGun : Upgrade
{

    public override void ExecuteBuyedUpgrades()
    {
        if (upgradesStatus[0] == States.Buyed)
            ExecuteDamageUpgrade();

        if (upgradesStatus[1] == States.Buyed)
            ExecuteFrequencyUpgrade();

        if (upgradesStatus[2] == States.Buyed)
            ExecuteDoubleCanonUpgrade();

    }

    #region Logica Upgrades
    
    /// <summary>
    /// RemoveDamage is called on the first AutoFire only, before the second cannon is enabled.
    /// </summary>
    private void ExecuteDoubleCanonUpgrade()
    {
        autoFire[0].RemoveDamage();
        (tab as SingleTowerBase).SetDoubleCannon(true);
    }
    #endregion
    #region Desbloquear Upgrades
    public override void UpdateDoubleCanonUpgrade()
    { 
        UpgradesStatus[2] = States.Buyed;
		GameMaster.RegisterPoints(-prices[2]);
        ExecuteDoubleCanonUpgrade();
    }

    #endregion

    /// <summary>
    /// Any pos above 1 buys the double cannon.
    /// </summary>
    public override void BuyUpgrade(int pos)
    { 
        if (pos == 0)
            UpdateDamageUpgrade();
        else if (pos == 1)
            UpdateFrequencyUpgrade();
        else UpdateDoubleCanonUpgrade();
    }
}
