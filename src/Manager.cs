/*
 * Example singleton component with one public string, set up through the Singleton base's OnAwake.
 */
using UnityEngine;

//This script should only every exist as a single instance.
public class Manager: Singleton<Manager>
{
	
	//You could have it stand alone, or inherit from Singleton<T> with the T being content.
	//Make sure not to use a constructor though, as it doesn't work with Singletons.
	 
	//Example Global Variable inside the Class
	public string myGlobalVar = "whatever";

	/// <summary>
	/// The protected constructor keeps other code from creating it with new.
	/// </summary>
	protected Manager()
	{
	}

    #region Unity methods
    void Awake()
    {
        OnAwake();
    }
    #endregion
}
