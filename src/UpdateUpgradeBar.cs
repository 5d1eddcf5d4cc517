/*
 * Holds two upgrade bars, cadency and damage, each drawn as a background and a foreground sprite.
 * Every property setter stores the value and copies it into its sprite's fill, and Start pushes
 * the inspector values in, so the sprites show the stored numbers.
 */
using UnityEngine;

public class UpdateUpgradeBar : MonoBehaviour {

    public UISprite cadencyBackgroundSprite;
    public UISprite cadencyForegroundSprite;
    /// <summary>
    /// The background value is the one UpgradeModifier raises to preview an upgrade; the foreground
    /// value is the one kept after buying.
    /// </summary>
    public float cadencyBackgroundValue;
    public float cadencyForegroundValue;

    public UISprite damageBackgroundSprite;
    public UISprite damageForegroundSprite;
    public float damageBackgroundValue;
    public float damageForegroundValue;
        
    public float CadencyBackgroundValue
    {
        get
        {
            return cadencyBackgroundValue;
        }
        set
        {
            cadencyBackgroundValue = value;
            cadencyBackgroundSprite.fillAmount = value;
        }
    }

    public float CadencyForegroundValue
    {
        get
        {
            return cadencyForegroundValue;
        }
        set
        {
            cadencyForegroundValue = value;
            cadencyForegroundSprite.fillAmount = value;
        }
    }

    public float DamageBackgroundValue
    {
        get
        {
            return damageBackgroundValue;
        }
        set
        {
            damageBackgroundValue = value;
            damageBackgroundSprite.fillAmount = value;
        }
    }

    public float DamageForegroundValue
    {
        get
        {
            return damageForegroundValue;
        }
        set
        {
            damageForegroundValue = value;
            damageForegroundSprite.fillAmount = value;
        }
    }

    void Start()
    {                
        // The fills are assigned directly because values set in the inspector never pass through
        // the setters.
        cadencyBackgroundSprite.fillAmount = CadencyBackgroundValue;
        cadencyForegroundSprite.fillAmount = CadencyForegroundValue;
        damageBackgroundSprite.fillAmount = DamageBackgroundValue;
        damageForegroundSprite.fillAmount = DamageForegroundValue;
    }
}
