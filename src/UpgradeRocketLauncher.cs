/*
 * Rocket-launcher tower upgrades, with combustion bullets in slot 2 and no double-cannon slot. The
 * fire-rate upgrade is overridden so that it divides the attack frequency instead of multiplying
 * it.
 */
using UnityEngine;

public class UpgradeRocketLauncher : Upgrade
{

    public override void ExecuteBuyedUpgrades()
    {
        if (upgradesStatus[0] == States.Buyed)
            ExecuteDamageUpgrade();

        if (upgradesStatus[1] == States.Buyed)
            ExecuteFrequencyUpgrade();

        if (upgradesStatus[2] == States.Buyed)
            ExecuteUpgradeBurner();
    }

    /// <summary>
    /// Combustion reaches at most two AutoFire children and turns on the combustion animation.
    /// </summary>
    private void ExecuteUpgradeBurner()
    {
        autoFire[0].UpgradeCombustionBullet();
        if (autoFire.Length > 1)
            autoFire[1].UpgradeCombustionBullet();
        (tab as RocketLauncherAnimation).SetCombustion(true);
    }
	
    #region Desbloquear Upgrades
        public void UpdateBurnerUpgrade() 
		{
			UpgradesStatus[2] = States.Buyed;
			GameMaster.RegisterPoints(-prices[2]);
			ExecuteUpgradeBurner();
		}
    #endregion

    /// <summary>
    /// Every pos other than 0 and 1 buys the burner.
    /// </summary>
    public override void BuyUpgrade(int pos)
    {
        if (pos == 0)
            UpdateDamageUpgrade();
        else if (pos == 1)
            UpdateFrequencyUpgrade();
        else UpdateBurnerUpgrade();
    }

    protected override void UpdateFrequencyUpgrade()
    {
        UpgradesStatus[1] = States.Buyed;
		GameMaster.RegisterPoints(-prices[1]);
        ExecuteFrequencyUpgrade();
    }
    protected override void ExecuteFrequencyUpgrade()
    {			
		attack.IsSingle = false;
		//El Misil es el unico que su frecuencia se reduce
		attack.Frequency = attack.Frequency / frequencyMultiplier;
		tab.SetCadency(true);

    }
}
