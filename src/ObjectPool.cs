/*
 * Keeps a set of ready-made, inactive copies of each prefab and hands them out instead of
 * creating and destroying objects. Pool must run once first: it builds the lists, the
 * name-to-index map and the "DynamicObjects" parent, and it fills GameMaster's tower and mine
 * arrays from tagged copies. Spawn then activates the first idle copy of a prefab, or a new copy
 * when none is idle, and Destroy only deactivates an object so it can be used again.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPool : MonoBehaviour {
    public static ObjectPool objectPool;
    public Dictionary<string, int> prefabsPos;
    public GameObject[] objectPrefabs;  //Prefabs Array
    public int[] amountObjects;        //Amount of instances from each elements in the ObjectPrefabs array
    public List<GameObject>[] objectPooled;       //List that contains all instances from each element
    protected GameObject containerObjects;
   
    /// <summary>
    /// Finds the scene's ObjectPool on first use. Spawn, Destroy and the getters read the
    /// objectPool field directly, so they work only after Pool has gone through this getter.
    /// </summary>
    private static ObjectPool Instance
    {
        get
        {
            if (objectPool == null)
                objectPool = (ObjectPool)FindObjectOfType(typeof(ObjectPool));

            return objectPool;
        }
    }   

    public static void Pool()
    {
        int countTowers = 0, countMines = 0, prefabIndex = 0;

		Instance.prefabsPos = new Dictionary<string, int>();
		Instance.containerObjects = new GameObject("DynamicObjects");
		Instance.objectPooled = new List<GameObject>[Instance.objectPrefabs.Length];

        foreach (GameObject prefab in Instance.objectPrefabs)
        {
            Instance.objectPooled[prefabIndex] = new List<GameObject>();

            // Prefab names are the lookup keys, so two prefabs with the same name make
            // Dictionary.Add throw.
            Instance.prefabsPos.Add(prefab.name, prefabIndex);
            // amountObjects is read with the same index as objectPrefabs, so it needs one entry
            // for each prefab.
            for (int i = 0; i < Instance.amountObjects[prefabIndex]; i++)
            {
                GameObject go = Instantiate(prefab) as GameObject;
                // Setting the copy's name back to the prefab's name removes Unity's "(Clone)"
                // suffix, so the name matches the prefabsPos keys.
                go.name = prefab.name;
                go.SetActive(false);
                              
                go.transform.parent = Instance.containerObjects.transform;
                Instance.objectPooled[prefabIndex].Add(go);

                // Towers and mines are numbered in creation order, so their slots follow the order
                // of the prefabs and their counts.
                if (go.tag == "Player")
                {
                    GameMaster.PooledTowers[countTowers++] = go;
                }
                else if (go.tag == "Mine")
                {
                    GameMaster.Mines[countMines++] = go;
                }       
            }
            prefabIndex++;
        }
    }


    public static GameObject Spawn(GameObject prefab)
    {
        int pos = objectPool.prefabsPos[prefab.name];
        GameObject go = getNextObjectInactive(pos);
        go.SetActive(true);
        return go;
    }

    public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        int pos = objectPool.prefabsPos[prefab.name];
        GameObject go = getNextObjectInactive(pos);
        go.transform.position = position;
        go.transform.rotation = rotation;
        go.SetActive(true);
        return go;
    }

    public static void Destroy(GameObject objectToDestroy)
    {
        // Does nothing if no pool has been set up. Otherwise the object is only deactivated and
        // keeps its transform and parent.
        if (objectPool)
        {
            objectToDestroy.SetActive(false);
        }
    }

	public static Dictionary<string, int> PrefabsPos{
		get{return objectPool.prefabsPos;}
	}
	// Get the next object that can be used
	public static GameObject getNextObjectInactive(int pos)
	{
		List<GameObject> listGO = objectPool.objectPooled[pos];
		// Scans from the start, so the earliest idle copy is reused first. When every copy is
		// active, a new inactive copy joins the pool.
		for(int i = 0; i < listGO.Count; i++)
		{
			if(!listGO[i].activeSelf)
			{
				return listGO[i];
			}
		}
		GameObject go = Instantiate(objectPool.objectPrefabs[pos]) as GameObject;
		go.name = objectPool.objectPrefabs[pos].name;
		go.SetActive(false);
		go.transform.parent = objectPool.containerObjects.transform;
		listGO.Add(go);
		return go;
	}


}
