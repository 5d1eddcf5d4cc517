/*
 * Activates the nuclear cooldown object whenever GameMaster.CooldownTime is anything other than 1.
 */
using UnityEngine;

public class CheckCooldown : MonoBehaviour {
	
	public GameObject nuclearCooldown;
	
	void Start () {
		
		if(GameMaster.CooldownTime != 1)
			nuclearCooldown.SetActive(true);
		
	}
	
}
