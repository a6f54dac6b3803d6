// Stand-in for PlayerPrefsX, the array helper script among the game's assets: arrays kept as PlayerPrefs strings
// ("1,0,1"). It is compiled into the game assembly, so PlayerPrefs here is the game's own class (PlayerPrefsData.cs),
// which records every key it writes.
using System;
using System.Linq;

public static class PlayerPrefsX
{
	// A missing key gives an array of the given size filled with the default.
	public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
	{
		if (!PlayerPrefs.HasKey(key))
			return Enumerable.Repeat(defaultValue, defaultSize).ToArray();
		return Procitaj(key).Select(s => s == "1").ToArray();
	}

	public static void SetBoolArray(string key, bool[] boolArray)
	{
		PlayerPrefs.SetString(key, string.Join(",", boolArray.Select(b => b ? "1" : "0")));
	}

	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		if (!PlayerPrefs.HasKey(key))
			return Enumerable.Repeat(defaultValue, defaultSize).ToArray();
		return Procitaj(key).Select(int.Parse).ToArray();
	}

	public static void SetIntArray(string key, int[] intArray)
	{
		PlayerPrefs.SetString(key, string.Join(",", intArray));
	}

	static string[] Procitaj(string key) => PlayerPrefs.GetString(key).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
}
