// Stand-in for NGUI's Localization: the scene's language holder, its language kept in PlayerPrefs "Language".
using UnityEngine;

public class Localization : MonoBehaviour
{
	private static Localization mInstance;
	private string mLanguage;

	public static Localization instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = (Localization)FindObjectOfType(typeof(Localization));
			}
			return mInstance;
		}
	}

	// Read from PlayerPrefs once, then kept, so that it survives PlayerPrefs.DeleteAll.
	public string currentLanguage
	{
		get
		{
			if (mLanguage == null)
			{
				mLanguage = PlayerPrefs.GetString("Language", "English");
			}
			return mLanguage;
		}
		set
		{
			mLanguage = value;
			PlayerPrefs.SetString("Language", value);
		}
	}
}
