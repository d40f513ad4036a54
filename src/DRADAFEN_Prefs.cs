/*
 * Reads and writes PlayerPrefs ints, and saves them to storage after every write.
 */
using UnityEngine;

public class DRADAFEN_Prefs
{
	public int GetInt(string key, int defaultValue = 0)
	{
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	public void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
		PlayerPrefs.Save();
	}
}
