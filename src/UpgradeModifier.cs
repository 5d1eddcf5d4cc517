/*
 * Previews and applies one upgrade on the shared bars: selecting shows the gain on the background
 * sprites, deselecting undoes it, and buying adds it to the foreground.
 */
using UnityEngine;

public class UpgradeModifier : MonoBehaviour {

    public UpdateUpgradeBar uub;
    public float amountCadency;
    public float amountDamage;
    private bool isBuyed;
    public int mulx2 = 1;

    public void OnSelect(bool isSelected)
    {
        if (!isBuyed && isSelected)
        {
            uub.CadencyBackgroundValue = uub.CadencyForegroundValue;
            uub.DamageBackgroundValue = uub.DamageForegroundValue;
            uub.CadencyBackgroundValue += amountCadency;
            // The damage gain is scaled by mulx2: foreground 0.3, amountDamage 0.1 and mulx2 2
            // preview 0.5.
            uub.DamageBackgroundValue += amountDamage * mulx2;
        }
        else
        {
            if (!isBuyed)
            {
                uub.CadencyBackgroundValue = uub.CadencyForegroundValue;
                uub.DamageBackgroundValue = uub.DamageForegroundValue;
            }                        
        }
    }

    public void OnBuy()
    {        
        // Once this is set, OnSelect leaves the bars alone.
        isBuyed = true;
        uub.CadencyForegroundValue += amountCadency;
        uub.DamageForegroundValue += amountDamage * mulx2;      
    }
}
