/*
 * Event data carrying the previously current tower and the new one, raised through
 * UpgradePanelManager.TowerChanged.
 */
using UnityEngine;
using System;

public class TowerChangeEventArg : EventArgs {
	
	public readonly GameObject lastTower;
	public readonly GameObject newTower;
	public TowerChangeEventArg(GameObject lastTower, GameObject newTower) 
	{
		this.lastTower = lastTower;
		this.newTower = newTower;
	}
}
