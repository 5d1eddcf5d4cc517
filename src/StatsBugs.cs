/*
 * Shows either the discovered sprite or the hidden sprite for one bug, chosen when the object is
 * enabled. LoadData sets Discovered, so a change appears only on the next enable.
 */
using UnityEngine;

public class StatsBugs : MonoBehaviour
{
    public string identifier;
    public UI2DSprite spriteEnable;
    public UI2DSprite spriteDisable;
    public bool discovered;

    void OnEnable()
    {
        spriteEnable.gameObject.SetActive(discovered);
        spriteDisable.gameObject.SetActive(!discovered);
    }

    // Use this for initialization
    void Start()
    {

    }

    public bool Discovered
    {
        get
        {
            return discovered;
        }
        set
        {
            discovered = value;
        }

    }


}
