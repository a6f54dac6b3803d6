/*
 * Singleton component that saves and restores game progress as a BinaryFormatter snapshot, either
 * to numbered slot files playerInfoN.dat in persistentDataPath or as a byte array for cloud
 * storage. Saving first writes the prefs index to LISTA entries, then walks them, sorts each key
 * by type code into parallel key/value lists and adds level, coins, diamonds, device name and a
 * formatted time. Loading switches to scene 9, waits, wipes all prefs, writes the stored keys back
 * and then loads scene 1. PodesiLoadSaveEkranNaPocetku reads slot files back to copy their summary
 * fields into prefs for the save screen. Every deserialization goes through a binder that admits
 * only the snapshot type and its three list types.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine.UI;

public class SaveLoadControll : MonoBehaviour 
{
	/// <summary>
	/// Each kljuceviX[i] pairs with vrednostiX[i]. The broj fields are copied from the key-list
	/// counts on save and bound the restore loops on load.
	/// </summary>
	[System.Serializable]
	private class PlayerPrefsData 
	{	
		public string DeviceID;
		public string vremeFajla;
		public int lvl_igraca;
		public int brojKoina;
		public int brojDijamanata;
		public int brojStringova;
		public int brojIntova;
		public int brojFloatova;
		public List<string> kljuceviString=new List<string>();
		public List<string> vrednostiString=new List<string>();
		public List<string> kljuceviInt=new List<string>();
		public List<int> vrednostiInt=new List<int>();
		public List<string> kljuceviFloat=new List<string>();
		public List<float> vrednostiFloat=new List<float>();

	}

	// dozvoljava samo tipove koji cine sacuvani progres
	private sealed class PlayerPrefsDataBinder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			// An unknown name makes Type.GetType return null, which matches none of the four types
			// and so also throws, aborting Deserialize.
			Type tip = Type.GetType(typeName + ", " + assemblyName);
			if(tip == typeof(PlayerPrefsData) || tip == typeof(List<string>) || tip == typeof(List<int>) || tip == typeof(List<float>))
				return tip;
			throw new SerializationException("Nedozvoljen tip: " + typeName);
		}
	}

	/// <summary>
	/// Set by the first Awake and kept across scene loads.
	/// </summary>
	public static SaveLoadControll control = null;
	private PlayerPrefsData loadovani_podaci;
	/// <summary>
	/// Slot number used as the key suffix in Zapamti_U_Player_PrefsNaPocetku. It is set by SaveGame
	/// and overwritten by each existing slot that PodesiLoadSaveEkranNaPocetku visits.
	/// </summary>
	public static int brojZaUcitavanjeVremenaFajla;
	/// <summary>
	/// Indexed with DateTime.Month - 1, so month 1 maps to element 0.
	/// </summary>
	private string[] meseci={"January", "February", "March", "April", "May", "June", "July","August", "September", "October", "November", "December"};
	string fileName=string.Empty;
	
	void Awake () {
		// The first instance survives scene loads and any later copy is destroyed. Destroy is
		// deferred to the end of the frame, so a duplicate still runs UcitajListu below.
		if (control == null) 
		{
			DontDestroyOnLoad(gameObject);
			control = this;
		}
		else if(control != this)
		{
			Destroy(gameObject);
		}
		PlayerPrefs.UcitajListu();
	}
	void OnApplicationPause(bool paused)
	{
		// Pausing persists the index to LISTA entries and resuming rebuilds it from them, so the
		// list and the stored entries stay in step across backgrounding.
		if(paused)
		{
		PlayerPrefs.SacuvajCeluListu();
		}
		else
		{
		PlayerPrefs.UcitajListu();
		}
	
	}
	void OnApplicationQuit()
	{
	PlayerPrefs.SacuvajCeluListu();
	}
	void Update () 
	{	
	}

private bool DaLiDaSkipujeKljuc(string kljuc){
	// These two keys are left out of every snapshot and so are never restored. Every other key is
	// logged as it is checked.
	if(kljuc == "StaroVremeIzlaz" || kljuc == "Sesija" )
		return true;

Debug.Log(kljuc);

	return false;
}







	public void AutoSave()
	{
		// Autosave always overwrites slot 1.
		SaveGame(1);
	}
/// <summary>
/// Builds "Month day+suffix, year @ time". Day 22 gives 22 % 10 == 2, not 12, so "22nd". Days 11,
/// 12 and 13 fall through to "th". The time part uses ToLongTimeString, so its format follows the
/// current culture.
/// </summary>
private string VratiFormatiranoVreme()
{

string pomString=string.Empty;
    pomString=pomString+meseci[DateTime.Now.Month -1];
    pomString=pomString+" ";
    int danBroj=DateTime.Now.Day;
    pomString=pomString+danBroj;
    if(danBroj%10==1 && danBroj!=11)
    pomString=pomString+"st, ";
    else if(danBroj%10==2 && danBroj!=12)
    pomString=pomString+"nd, ";
    else if(danBroj%10==3 && danBroj!=13)
    pomString=pomString+"rd, ";
    else 
    pomString=pomString+"th, ";
    pomString=pomString+DateTime.Now.Year;
    pomString=pomString+" @ ";
    pomString=pomString+DateTime.Now.ToLongTimeString();
	return pomString;
}
	public void SaveGame(int brojka)	// brojka je broj progresa koji se snima
	{

		   // Energy is saved before the index is written so its prefs keys are current.
		   // SacuvajCeluListu then runs before the loop below, so keys added since the last load
		   // are already in LISTA entries.
		   if(GameObject.Find("KontrolaEnergija")!=null)   
   			GameObject.Find("KontrolaEnergija").GetComponent<KontrolaEnergija>().SacuvajEnergijeIvremeIzlaz();	

	brojZaUcitavanjeVremenaFajla=brojka;
	PlayerPrefs.SacuvajCeluListu();

//ime i putanja na kojoj se sacuvava fajl	
		string destination = Application.persistentDataPath + "/playerInfo"+brojka.ToString()+".dat";
		BinaryFormatter bf = new BinaryFormatter();
		// File.Create replaces any existing file for this slot.
		FileStream file = File.Create(destination);
	//ono sto se salje kao parametar je klasa u kojoj se cuvaju podaci u ovom slucaju PlayerPrefsData
		PlayerPrefsData data = new PlayerPrefsData();
		data.DeviceID = SystemInfo.deviceName; data.vremeFajla = VratiFormatiranoVreme();
		data.lvl_igraca = Konstante.level; data.brojKoina = Konstante.brojKoina; data.brojDijamanata = Konstante.brojDijamanata;
		int i = 0;
		Debug.Log("pocinje cuvanje fajla");
		// Same entry format and stop-at-first-gap rule as PlayerPrefs.UcitajListu, but read
		// straight from prefs. A type code other than 1, 2 or 3 drops the key.
		while(PlayerPrefs.HasKey("LISTA"+i.ToString()))
		{
			string s = UnityEngine.PlayerPrefs.GetString("LISTA"+i.ToString());
			string[] separators = new string[] { "###" };
			string[] cuteString = s.Split(separators, StringSplitOptions.None);
			PrefsPodatak neki=new PrefsPodatak();
			neki.tip=int.Parse(cuteString[1]);
			neki.key=cuteString[0];
			i++;
			
			if(DaLiDaSkipujeKljuc(neki.key))
			{
			}
			else
			{
				
				
			if(neki.tip == 1)
			{
				data.kljuceviFloat.Add(neki.key);
				data.vrednostiFloat.Add(PlayerPrefs.GetFloat(neki.key));
			}
			else if(neki.tip == 2)
			{
				data.kljuceviInt.Add(neki.key);
				data.vrednostiInt.Add(PlayerPrefs.GetInt(neki.key));
			}
			else if(neki.tip == 3)
			{
				data.kljuceviString.Add(neki.key);
				data.vrednostiString.Add(PlayerPrefs.GetString(neki.key));
			}
			}
		}
		
		// The counts equal the list lengths, which the load loops rely on to stay in range.
		data.brojStringova=data.kljuceviString.Count;
		data.brojIntova=data.kljuceviInt.Count;
		data.brojFloatova=data.kljuceviFloat.Count;
		
		bf.Serialize(file, data);
		file.Close();	
		Debug.Log("sacuvao fajl");
		PodesiLoadSaveEkranNaPocetku(10); // oznake svih slotova (ekran ima 10), ne samo do upravo snimljenog
		
		}
	
	/// <summary>
	/// Writes only when the file does not exist yet; an existing MyFile.txt is left unchanged and
	/// the new text is dropped.
	/// </summary>
	private void SnimiStringUFajl(string arg)
	{
		fileName=Application.persistentDataPath+"/MyFile.txt";
	    if (File.Exists(fileName))
		{
		    Debug.Log(fileName + " already exists.");
		    return;
		}
		
		StreamWriter sr = File.CreateText(fileName);
		sr.WriteLine (arg);
		sr.Close();
	}
	
	public void LoadGame(int brojka)// brojka je broj progresa koji se cita
	{
	// The coroutine keeps running after the scene change because this object is kept by
	// DontDestroyOnLoad.
	Application.LoadLevel(9);// posalje se scean ucitavanje prvog ekrana
	StartCoroutine("SacekajIUcitaj",brojka);// posalje se scene za koordinatnim sistemom
	}
	/// <summary>
	/// Waits 0.2 s after the scene request. If the slot file is missing, prefs are left as they are
	/// but the scene still moves on to scene 1.
	/// </summary>
	IEnumerator SacekajIUcitaj(int brojka)//procitaj iz fajla
	{
yield return new WaitForSeconds(0.2f);
 
if(File.Exists(Application.persistentDataPath + "/playerInfo"+brojka.ToString()+".dat"))
	{
//prvo ceo player pref cisti
	PlayerPrefs.DeleteAll();
		//uzima se putanja fajla
		string destination = Application.persistentDataPath + "/playerInfo"+brojka.ToString()+".dat";
		BinaryFormatter bf = new BinaryFormatter();
		bf.Binder = new PlayerPrefsDataBinder();
		//otvara se fajl iz putanje
		FileStream file = File.Open(Application.persistentDataPath + "/playerInfo"+brojka.ToString()+".dat", FileMode.Open);
		//ono sto se cuva u fajl je klasa a u ovom slucaju PlayerPrefsData sto se vidi u parametrima
		loadovani_podaci = new PlayerPrefsData();
		// The binder rejects anything but the snapshot types, so a foreign or altered file throws
		// here and the restore stops before any key is written.
		loadovani_podaci = (PlayerPrefsData)bf.Deserialize(file);
		file.Close();

		// DeleteAll clears Unity's store but not the wrapper's index, so the setters below add
		// only keys the index does not already hold.
		for(int i=0; i< loadovani_podaci.brojFloatova; i++)
		{
			PlayerPrefs.DeleteKey(loadovani_podaci.kljuceviFloat[i]);
			PlayerPrefs.SetFloat(loadovani_podaci.kljuceviFloat[i],loadovani_podaci.vrednostiFloat[i]);
		}
		
		for(int i=0; i< loadovani_podaci.brojIntova; i++)
		{
			PlayerPrefs.DeleteKey(loadovani_podaci.kljuceviInt[i]);
			PlayerPrefs.SetInt(loadovani_podaci.kljuceviInt[i],loadovani_podaci.vrednostiInt[i]);
		}

		for(int i=0; i< loadovani_podaci.brojStringova; i++)
		{
			PlayerPrefs.DeleteKey(loadovani_podaci.kljuceviString[i]);
			PlayerPrefs.SetString(loadovani_podaci.kljuceviString[i],loadovani_podaci.vrednostiString[i]);
		}
	}

		yield return new WaitForSeconds(0.2f);
		// Stamps the current time as a DateTime.ToBinary value in string form. This runs after the
		// restore, so it replaces any restored value for this key.
		PlayerPrefs.SetString("StaroVremeDnevniZadatak",DateTime.Now.ToBinary().ToString());
		ScrollSnapRect.neRadiPrviPut=false;
MedjuScenaLoader.sceneForLoadMedjuscena=2;
UnityEngine.Application.LoadLevel(1);// posalje se medjuscena za koordinatnim sistemom
	}
	
	
	/////////////////////////////////////////////////////////////
	// za google play je
	public void SetPlayerData(byte[] array)
    {
		//pretvara se iz niza byte u playerdata
        var bf = new BinaryFormatter();
        // Cloud bytes pass through the same type binder as slot files.
        bf.Binder = new PlayerPrefsDataBinder();
        // The array is copied into the stream, which is then rewound so Deserialize starts reading
        // at byte 0.
        var ms = new MemoryStream();
        ms.Write(array, 0, array.Length);
        ms.Seek(0, SeekOrigin.Begin);
		loadovani_podaci = new PlayerPrefsData();
		loadovani_podaci=(PlayerPrefsData)bf.Deserialize(ms);
		LoadGameFromGoogle();// sve sto je ispod
	}
	/// <summary>
	/// Requires loadovani_podaci to be set already, as SetPlayerData does. Compared with the file
	/// path, this restore has no per-key DeleteKey, no StaroVremeDnevniZadatak stamp and no
	/// ScrollSnapRect reset.
	/// </summary>
	public void LoadGameFromGoogle()
	{
	Application.LoadLevel(9);// posalje se scean ucitavanje prvog ekrana
	StartCoroutine("SacekajIUcitajSaGooglePlay");// posalje se scene za koordinatnim sistemom
	}
	IEnumerator SacekajIUcitajSaGooglePlay()//procitaj iz fajla
	{
yield return new WaitForSeconds(0.2f);
//prvo ceo player pref cisti
	PlayerPrefs.DeleteAll();
		
		for(int i=0; i< loadovani_podaci.brojFloatova; i++)
		{
			PlayerPrefs.SetFloat(loadovani_podaci.kljuceviFloat[i],loadovani_podaci.vrednostiFloat[i]);
		}
		
		for(int i=0; i< loadovani_podaci.brojIntova; i++)
		{
			PlayerPrefs.SetInt(loadovani_podaci.kljuceviInt[i],loadovani_podaci.vrednostiInt[i]);
		}

		for(int i=0; i< loadovani_podaci.brojStringova; i++)
		{
			PlayerPrefs.SetString(loadovani_podaci.kljuceviString[i],loadovani_podaci.vrednostiString[i]);
		}

yield return new WaitForSeconds(0.2f);
MedjuScenaLoader.sceneForLoadMedjuscena=2;
UnityEngine.Application.LoadLevel(1);// posalje se medjuscena za koordinatnim sistemom
	}
	
	// sve iz playerpreffs u fajl da bi se prebacilo u google cloud
	public byte[] GetPlayerData()
	{
		   // Collects keys exactly as SaveGame does, but into memory. The level, coins, diamonds,
		   // device and time fields are not filled, so they keep their defaults (0 or null) in the
		   // cloud snapshot.
		   if(GameObject.Find("KontrolaEnergija")!=null)   
   			GameObject.Find("KontrolaEnergija").GetComponent<KontrolaEnergija>().SacuvajEnergijeIvremeIzlaz();	
    	PlayerPrefs.SacuvajCeluListu();
		
		
		BinaryFormatter bf = new BinaryFormatter();
		MemoryStream file = new MemoryStream();
		PlayerPrefsData data = new PlayerPrefsData();
		int i = 0;
		Debug.Log("pocinje cuvanje fajla");
		while(PlayerPrefs.HasKey("LISTA"+i.ToString()))
		{
			string s = UnityEngine.PlayerPrefs.GetString("LISTA"+i.ToString());
			string[] separators = new string[] { "###" };
			string[] cuteString = s.Split(separators, StringSplitOptions.None);
			PrefsPodatak neki=new PrefsPodatak();
			neki.tip=int.Parse(cuteString[1]);
			neki.key=cuteString[0];
			i++;
			if(DaLiDaSkipujeKljuc(neki.key))
			{
				
			}
			else
			{
				
			if(neki.tip == 1)
			{
				data.kljuceviFloat.Add(neki.key);
				data.vrednostiFloat.Add(PlayerPrefs.GetFloat(neki.key));
			}
			else if(neki.tip == 2)
			{
				data.kljuceviInt.Add(neki.key);
				data.vrednostiInt.Add(PlayerPrefs.GetInt(neki.key));
			}
			else if(neki.tip == 3)
			{
				data.kljuceviString.Add(neki.key);
				data.vrednostiString.Add(PlayerPrefs.GetString(neki.key));
			}
				
			}//else
		}
		data.brojStringova=data.kljuceviString.Count;
		data.brojIntova=data.kljuceviInt.Count;
		data.brojFloatova=data.kljuceviFloat.Count;

		bf.Serialize(file, data);
		// ToArray returns everything written to the stream, regardless of the current position.
		return file.ToArray();
	}
	
	
	//////////////////////////////////////////////////////////////
	//pomocne funkcije za podesavanje textova u fajlu u load (podaci o sesivi)
public void CallBackSnimljenFajlOsvezi(string arg)
{
// Refreshes the slot labels up to the slot number last saved or visited.
PodesiLoadSaveEkranNaPocetku(brojZaUcitavanjeVremenaFajla);
}
	public void PodesiLoadSaveEkranNaPocetku(int arg)
	{
// prvo izbroji koliko ima sacuvanih progresa na pocetku
int pomZaBrojac=1;
int brojacSacuvanih=0;

// Counts only consecutive slots starting at 1: with files 1, 2 and 4 the count is 2, because the
// missing file 3 ends the loop.
while(File.Exists(Application.persistentDataPath + "/playerInfo"+pomZaBrojac.ToString()+".dat"))
{
pomZaBrojac++;
brojacSacuvanih++;
}
Debug.Log("Broj nadjenih fajlova je "+brojacSacuvanih);
PlayerPrefs.SetInt("brojSacuvanihProgresa", brojacSacuvanih);

string pomFileString=string.Empty;


int i = 1;
	// Visits slots 1 to arg. Each existing file replaces loadovani_podaci and
	// brojZaUcitavanjeVremenaFajla before its summary is stored, so both end up at the last
	// existing slot not above arg.
	while(i <= arg)
	{	// proveri koji progresi postoje
		if(File.Exists(Application.persistentDataPath + "/playerInfo"+i.ToString()+".dat"))
		{
		
pomFileString= Application.persistentDataPath + "/playerInfo"+i.ToString()+".dat";
brojZaUcitavanjeVremenaFajla=i;
		BinaryFormatter bf = new BinaryFormatter();
		bf.Binder = new PlayerPrefsDataBinder();
		FileStream file = File.Open(Application.persistentDataPath + "/playerInfo"+i.ToString()+".dat", FileMode.Open);
		loadovani_podaci = (PlayerPrefsData)bf.Deserialize(file);
		file.Close();
Zapamti_U_Player_PrefsNaPocetku();
		}
		i++;
	}
	}
	public void Zapamti_U_Player_PrefsNaPocetku()
	{
		
// These summary keys go through the wrapper's setters, so they are added to the index and are
// included in the next snapshot.
PlayerPrefs.SetString("TrenutniLevelZaLoadSave"+brojZaUcitavanjeVremenaFajla.ToString(), loadovani_podaci.lvl_igraca.ToString());
PlayerPrefs.SetString("brojKoinaZaLoadSave"+brojZaUcitavanjeVremenaFajla.ToString(), loadovani_podaci.brojKoina.ToString());
PlayerPrefs.SetString("brojDijamanataZaLoadSave"+brojZaUcitavanjeVremenaFajla.ToString(), loadovani_podaci.brojDijamanata.ToString());

PlayerPrefs.SetString("VremeCuvanja"+brojZaUcitavanjeVremenaFajla.ToString(), loadovani_podaci.vremeFajla);
PlayerPrefs.SetString("imeUredjaja"+brojZaUcitavanjeVremenaFajla.ToString(), loadovani_podaci.DeviceID);

Debug.Log("TrenutniLevelZaLoadSave "+loadovani_podaci.lvl_igraca.ToString());
Debug.Log("brojKoinaZaLoadSave "+loadovani_podaci.brojKoina.ToString());
Debug.Log("brojDijamanataZaLoadSave "+loadovani_podaci.brojDijamanata.ToString());
Debug.Log("VremeCuvanja "+loadovani_podaci.vremeFajla);
Debug.Log("imeUredjaja "+loadovani_podaci.DeviceID);
// The screen refresh runs once per slot copied, and only while that object is present.
if (GameObject.Find ("40.SaveGameEkran") != null)
			GameObject.Find ("40.SaveGameEkran").GetComponent<SaveGameEkran> ().OsveziEkran ();

	}
}
