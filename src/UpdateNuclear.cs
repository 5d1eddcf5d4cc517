/*
 * Toggles the nuclear button between two sprites by the parity of a counter; DefaultSprite makes
 * the counter even and shows the first sprite.
 */
using UnityEngine;

public class UpdateNuclear : MonoBehaviour {
    public Sprite[] spriteNames;
    private int currentSprite;
    public GameObject nuclear;
    public void ChangeSprite()
    {
        nuclear.GetComponent<UI2DSprite>().sprite2D = spriteNames[(++currentSprite) % 2];
        if (currentSprite == 2)
        {
            currentSprite = 0;
        }

    }
    public void DefaultSprite()
    {
        if (currentSprite % 2 != 0)
        {
            currentSprite++;
        }
        nuclear.GetComponent<UI2DSprite>().sprite2D = spriteNames[0];
    }
}
