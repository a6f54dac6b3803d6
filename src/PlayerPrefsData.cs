/*
 * Wraps UnityEngine.PlayerPrefs in a static class of the same name that also keeps an in-memory
 * index of every key written through its setters, along with a type code for each key. The index
 * is listaItemaPrefs. It is persisted as prefs entries "LISTA0", "LISTA1", … each holding
 * "key###type". UcitajListu rebuilds the index from those entries and SacuvajCeluListu writes it
 * back. The getters, HasKey and the delete calls go straight to Unity and never touch the index,
 * and Save only flushes Unity's store.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using UnityEngine;

[Serializable]
public class PrefsPodatak
{
	public string key;
	/// <summary>
	/// These codes are what SaveLoadControll branches on when it sorts keys into float, int and
	/// string lists; any other value is skipped there.
	/// </summary>
	public int tip; // 1 float, 2 int, 3 string
}
public class PlayerPrefs : MonoBehaviour 
{
/// <summary>
/// List position is the LISTA number the entry is saved under, so removing or reordering entries
/// changes which key each LISTA slot holds.
/// </summary>
public static List<PrefsPodatak> listaItemaPrefs=new List<PrefsPodatak>();
public static void UcitajListu()
{
	// Clearing first means repeated loads (for example on every resume) replace the index instead
	// of appending duplicates.
	listaItemaPrefs.RemoveRange(0, listaItemaPrefs.Count);	
	int i=0;
	// Stops at the first missing index: with LISTA0 and LISTA1 present and LISTA2 absent, exactly
	// two entries load, even if LISTA3 exists. An entry without "###" or with a non-numeric type
	// makes the indexing or int.Parse throw.
	while(HasKey("LISTA"+i.ToString()))
	 {
	 	string s = UnityEngine.PlayerPrefs.GetString("LISTA"+i.ToString());
		string[] separators = new string[] { "###" };
		string[] cuteString = s.Split(separators, StringSplitOptions.None);
		PrefsPodatak neki=new PrefsPodatak();
		neki.tip=int.Parse(cuteString[1]);
		neki.key=cuteString[0];
		listaItemaPrefs.Add(neki);
	 i++;
	 }
 
}
/// <summary>
/// Writes entries 0 to Count-1 only; LISTA entries above Count left from an earlier, longer list
/// stay in prefs. It does not call Save, so the disk flush happens whenever Unity or Save does it.
/// </summary>
public static void SacuvajCeluListu()
{
		for(int i=0; i< listaItemaPrefs.Count; i++)
		{
		UnityEngine.PlayerPrefs.SetString(("LISTA"+i.ToString()), (listaItemaPrefs[i].key+"###"+listaItemaPrefs[i].tip).ToString());
		}

}
public static void Save()
{
	UnityEngine.PlayerPrefs.Save();
}
/// <summary>
/// Linear scan over the whole list, so each setter costs O(n) in the number of indexed keys.
/// </summary>
public static bool ProveriKljuc(string kljuc)
{
	bool ima=false;
	for(int i=0; i< listaItemaPrefs.Count; i++)
	{
		if(listaItemaPrefs[i].key == kljuc)
		{
			ima=true;
		}
	}
	return ima;
}

public static void SetFloat(string key, float value)
{
	PrefsPodatak neki=new PrefsPodatak();
	neki.tip=1;
	neki.key=key;
	// A key already in the index keeps its first type code; setting it later with another type
	// updates Unity's value but not the recorded type.
	if(!ProveriKljuc(key))
	{
	listaItemaPrefs.Add(neki);
	}
	UnityEngine.PlayerPrefs.SetFloat(key, value);
}
public static void SetInt(string key, int value)
{
PrefsPodatak neki=new PrefsPodatak();
	neki.tip=2;
	neki.key=key;
	if(!ProveriKljuc(key))
	{
	listaItemaPrefs.Add(neki);
	}
	UnityEngine.PlayerPrefs.SetInt(key, value);
}
public static void SetString(string key, string value)
{
PrefsPodatak neki=new PrefsPodatak();
	neki.tip=3;
	neki.key=key;
	if(!ProveriKljuc(key))
	{
	listaItemaPrefs.Add(neki);
	}
	UnityEngine.PlayerPrefs.SetString(key, value);
}
public static void StampajListu()
{
	Debug.LogWarning("PocetakListe");
		for(int i=0; i< listaItemaPrefs.Count; i++)
		{
	Debug.LogWarning("Lista: "+listaItemaPrefs[i].key+" ---- "+	listaItemaPrefs[i].tip);
		}
	Debug.LogWarning("KrajListe");
}
/// <summary>
/// Reads bypass the index, so keys written directly through UnityEngine.PlayerPrefs can still be
/// read here.
/// </summary>
public static float GetFloat(string key)
{
	return UnityEngine.PlayerPrefs.GetFloat(key);
}
public static int GetInt(string key)
{
	return UnityEngine.PlayerPrefs.GetInt(key);
}
public static string GetString(string key)
{
	return UnityEngine.PlayerPrefs.GetString(key);
}
public static float GetFloat(string key, float value)
{
	return UnityEngine.PlayerPrefs.GetFloat(key, value);
	
}
public static int GetInt(string key, int value)
{
return UnityEngine.PlayerPrefs.GetInt(key, value);
}
public static string GetString(string key, string value)
{
return UnityEngine.PlayerPrefs.GetString(key,value);
}
public static bool HasKey(string key)
{
return UnityEngine.PlayerPrefs.HasKey(key);
}
/// <summary>
/// Neither delete call removes entries from listaItemaPrefs, so after DeleteAll the index can still
/// list keys that no longer exist.
/// </summary>
public static void DeleteKey(string key)
{
UnityEngine.PlayerPrefs.DeleteKey(key);
}
public static void DeleteAll()
{
UnityEngine.PlayerPrefs.DeleteAll();
}
}
