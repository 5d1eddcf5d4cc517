/*
 * Lists one wave's enemy prefabs in the order Spawn sends them out.
 */
using UnityEngine;

public class Wave : MonoBehaviour
{
    public GameObject[] enemies;
    
    // Use this for initialization
    
    void Start()
    {
               
    }

    // Update is called once per frame
    void Update()
    {
        
    }

}
