/*
 * Relays share-code requests from the code dialogs to FirebaseSve and handles the replies through
 * MyCode, ValidCode and InvalidCode. Awake keeps one static instance for the dialogs to reach. A
 * valid code stores a reward flag, unlocks items and closes the dialogs.
 */
using UnityEngine;

public class CodeSystemKontroler : MonoBehaviour 
{
	public static CodeSystemKontroler _instanca;


	public CodeShareIngEnterCode enterCodeDijalog;

	public CodeShareIngCMyCode myCodeDijalog;

	public DressCharacter dressLogic;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	public KontrolaAnimacija kontrolaAnimacija;

	public GameObject dressUpSoba;


	public CodeSystemKontroler()
	{
	}

	void Awake()
	{
		// The first instance keeps the static reference, and any later copy destroys its whole
		// GameObject.
		if(_instanca == null)
		{
			_instanca = this;
		}
		else
		{
			Destroy(gameObject);
		}
	}
	

	#region Api 
	
	public void GetMyCode()
	{
		// With no FirebaseSve instance the request is dropped and no result method runs.
		if(FirebaseSve._instanca != null)
		{			
			FirebaseSve._instanca.GetMyCode();
		}
	}
	
	public void MyCode(string arg)
	{
		myCodeDijalog.CodeFromFirebase(arg);
	}
	
	public void CheckCode(string arg)
	{
		if(FirebaseSve._instanca != null)
		{			
			FirebaseSve._instanca.CheckCode(arg);
		}
	}
	
	public void ValidCode(string arg)
	{
		// This key makes the locked dialog hide its enter-code button on later opens.
		PlayerPrefs.SetString("PokupioNagradaZaChestCode", "sss");

		Debug.Log("Ispravan kod obavi kupovinu");

		//Iskljuciti sve dugmice
		KontrolerSpecDugmici._instanca.UgasiObaDugmeta();

		//Otljulacati svasta
		dressLogic.UnlockItemsChestCode();
		dressLogic.SetNewElementsBadgeMainInterface();
		
		//Ugasiti sve dijaloge
		if(Konstante.kodSistemDijalogIzDressUp)
		{
			// The flag is cleared before closing, so the next valid code takes the other branch
			// unless it is set again.
			Konstante.kodSistemDijalogIzDressUp = false;

			if(dressUpSoba.activeInHierarchy)
			{
				dressUpSoba.GetComponent<DressUpSoba>().PodesiStanjeOtkljucavanja();
			}			
			
			kontrolaAnimacija.PustiIdleDressUpIzSobe();			
			
			enterCodeDijalog.gameObject.SetActive(false);					
		}
		else
		{
			kontrolaProtoka.UgasiSveDijaloge();
		}
	}
		
	public void InvalidCode(string arg)
	{
		enterCodeDijalog.IncorrectCode(arg);
	}
	
	
	
	#endregion
}
