/*
 * Base of the project's single-instance components: Instance is the registered one, else the
 * scene's, else a new GameObject holding one. OnAwake registers the calling object.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = (T)FindObjectOfType(typeof(T));
				if (instance == null)
				{
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return instance;
		}
	}

	protected void OnAwake()
	{
		instance = this as T;
	}
}
