/*
 * Serializable holder for a single integer tower position.
 */
using UnityEngine;

[System.Serializable]
public class DataStorage {

	public int posCurrentTower;
}
