// Stand-in for PlayerPrefsX, the outside PlayerPrefs helper: our own code, written from the game's calls.
// An array is kept as one PlayerPrefs string under the same key, so PlayerPrefs.HasKey(key) sees it.
using UnityEngine;

public static class PlayerPrefsX
{
	const char separator = '\n';

	public static void SetStringArray (string key, string[] value)
	{
		PlayerPrefs.SetString (key, string.Join (separator, value));
	}

	public static string[] GetStringArray (string key)
	{
		return PlayerPrefs.HasKey (key) ? PlayerPrefs.GetString (key).Split (separator) : new string[0];
	}
}
