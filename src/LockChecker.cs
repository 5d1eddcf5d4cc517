/*
 * Hides this object if the pooled tower at index pos is bought, otherwise shows it.
 */
using UnityEngine;

public class LockChecker : MonoBehaviour {

	/// <summary>
	/// Index into GameMaster.PooledTowers, so it must be in range there.
	/// </summary>
	public int pos;
	
	void Awake () {
		
		// Checked only in Awake, so a later purchase won't hide it.
		if(GameMaster.PooledTowers[pos].GetComponent<TowerState>().state == States.Buyed)
		gameObject.SetActive(false);
		else
		gameObject.SetActive(true);
		
	}
	
}
