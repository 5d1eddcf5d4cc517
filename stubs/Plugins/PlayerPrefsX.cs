// Stand-in for the PlayerPrefsX script of the Unity community wiki: bool, string and Vector3 arrays kept in one PlayerPrefs string each.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

// Bools are one '0' or '1' each; strings and vectors end with ';' each, with '\' and ';' escaped by '\'.
public static class PlayerPrefsX
{
	/// <summary>
	/// Saves each array under one PlayerPrefs key and reads it back: Set returns true, Get gives an
	/// empty array for a missing key, and a Vector3 becomes one string item x,y,z in
	/// invariant-culture round-trip numbers.
	/// </summary>
	public static bool SetBoolArray(string key, bool[] values)
	{
		char[] chars = new char[values.Length];
		for (int i = 0; i < values.Length; i++)
		{
			chars[i] = values[i] ? '1' : '0';
		}
		PlayerPrefs.SetString(key, new string(chars));
		return true;
	}

	public static bool[] GetBoolArray(string key)
	{
		string text = PlayerPrefs.GetString(key, "");
		bool[] values = new bool[text.Length];
		for (int i = 0; i < text.Length; i++)
		{
			values[i] = text[i] == '1';
		}
		return values;
	}

	public static bool SetStringArray(string key, string[] values)
	{
		StringBuilder text = new StringBuilder();
		foreach (string value in values)
		{
			text.Append((value ?? "").Replace("\\", "\\\\").Replace(";", "\\;")).Append(';');
		}
		PlayerPrefs.SetString(key, text.ToString());
		return true;
	}

	public static string[] GetStringArray(string key)
	{
		string text = PlayerPrefs.GetString(key, "");
		List<string> values = new List<string>();
		StringBuilder item = new StringBuilder();
		for (int i = 0; i < text.Length; i++)
		{
			if (text[i] == '\\' && i + 1 < text.Length)
			{
				item.Append(text[++i]);
			}
			else if (text[i] == ';')
			{
				values.Add(item.ToString());
				item.Length = 0;
			}
			else
			{
				item.Append(text[i]);
			}
		}
		return values.ToArray();
	}

	public static bool SetVector3Array(string key, Vector3[] values)
	{
		string[] items = new string[values.Length];
		for (int i = 0; i < values.Length; i++)
		{
			items[i] = Number(values[i].x) + "," + Number(values[i].y) + "," + Number(values[i].z);
		}
		return SetStringArray(key, items);
	}

	public static Vector3[] GetVector3Array(string key)
	{
		string[] items = GetStringArray(key);
		Vector3[] values = new Vector3[items.Length];
		for (int i = 0; i < items.Length; i++)
		{
			string[] parts = items[i].Split(',');
			values[i] = new Vector3(Parse(parts[0]), Parse(parts[1]), Parse(parts[2]));
		}
		return values;
	}

	private static string Number(float value)
	{
		return value.ToString("R", CultureInfo.InvariantCulture);
	}

	private static float Parse(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}
}
