/*
 * Swaps the mine button between two sprites on each toggle and forces the first sprite on reset.
 */
using UnityEngine;

public class UpdateMine : MonoBehaviour {
    public Sprite[] spriteNames;
    private int currentSprite;
    public GameObject mine;
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {

	}
    /// <summary>
    /// Odd counts show the second sprite: 0 becomes 1 (sprite 1), then 2 (sprite 0), which is reset
    /// to 0.
    /// </summary>
    public void ChangeSprite()
    {
        mine.GetComponent<UI2DSprite>().sprite2D = spriteNames[(++currentSprite)%2];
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
        mine.GetComponent<UI2DSprite>().sprite2D = spriteNames[0];
    }
}
