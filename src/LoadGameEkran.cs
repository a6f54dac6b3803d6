/*
 * Lists saved games so the player can pick one to load. OnEnable counts the save files
 * playerInfo1.dat, playerInfo2.dat and so on in the persistent data folder, stopping at the first
 * missing number. It stores the count in PlayerPrefs and fills the slots from per-slot PlayerPrefs
 * keys. A click counts only when press and release hit the same object and no slider drag is
 * active. Load buttons store the slot and open a confirmation dialog, and the parameterless public
 * UcitajProgress then loads that stored slot.
 */
using UnityEngine;
using System.Collections;

public class LoadGameEkran : MonoBehaviour {

	public Camera HudCamera;
	string rez2dKamera;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public GameObject[] Slotovi;
	/// <summary>
	/// Number of consecutive save files found, counting from 1.
	/// </summary>
	int brojNadjenih;
	/// <summary>
	/// True while the slot list is being dragged; it suppresses button presses and clicks.
	/// </summary>
	bool aktivanSlajder;
	
	int izabraniSlot;

	//////////////////## PREKO KOJE PROMENLJIVE RADI CUVANJE PUTA
	//CUvanje svakog pojedinacno je povezano preko ovog broja
	int brojFajlova = 1;
	
	void OnEnable () {
		Konstante.dialogActive = true;
		brojFajlova = 1;
		brojNadjenih = 0;
		
		// Counting stops at the first gap: with files 1, 2 and 4 it finds 2, so file 4 gets no
		// slot.
		while(System.IO.File.Exists(Application.persistentDataPath + "/playerInfo" + brojFajlova.ToString()+ ".dat"))
		{
			brojFajlova++;
			brojNadjenih++;
		}
		Debug.Log("Broj nadjenih fajlova je " + brojNadjenih);
		PlayerPrefs.SetInt("brojSacuvanihProgresa",brojNadjenih);
		
		// Calls PodesiSlotove for 0 up to the count, so with 3 files the calls are 0, 1, 2, 3.
		// Each call fills the labels of slot i only, and the last call leaves the first
		// brojNadjenih slots active.
		for (int i = 0; i <= brojNadjenih; i++) {
			PodesiSlotove(i);
		}
	}
	
	void OnDisable () {
		Konstante.dialogActive = false;
	}
	
	public void PodesiSlotove(int brojSlotova){
		//**Prvo provari koliko treba da bude otvoreno **
		//**i automatski podesi sve**
		for (int i = 0; i < Slotovi.Length; i++) {
			// Slot index i is shown when i is below the count; the count is 1-based while the
			// array is 0-based.
			if(i < brojSlotova){
				Slotovi[i].SetActive(true);
			}
			else{
				Slotovi[i].SetActive(false);
			}
		}
		
		//+++++ OVO JE PROVERA DA LI UOPSTE TREBA DA SE UCITAVA NESTO!!! +++++
		if (brojSlotova > 0) {
			// Call 0 has no slot to fill; otherwise the labels come from PlayerPrefs keys ending
			// in the slot number.
			PodesiImenaUredjaja("ime", brojSlotova , PlayerPrefs.GetString("imeUredjaja" + brojSlotova.ToString()));
			
			PodesiImenaUredjaja("vreme", brojSlotova , PlayerPrefs.GetString("VremeCuvanja" + brojSlotova.ToString()));
			
			PodesiImenaUredjaja("leveli", brojSlotova , PlayerPrefs.GetString("TrenutniLevelZaLoadSave" + brojSlotova.ToString()));
			
			PodesiImenaUredjaja("koini", brojSlotova , PlayerPrefs.GetString("brojKoinaZaLoadSave" + brojSlotova.ToString()));
			
			PodesiImenaUredjaja("dijamanti", brojSlotova , PlayerPrefs.GetString("brojDijamanataZaLoadSave" + brojSlotova.ToString()));
		}
		
	}
	
	/// <summary>
	/// redBroj is 1-based and maps to Slotovi[redBroj-1], which must carry a poljeSlot component;
	/// an unknown staPodesavam changes nothing.
	/// </summary>
	public void PodesiImenaUredjaja(string staPodesavam, int redBroj, string vrednost){
		
		Debug.Log(staPodesavam + " " + redBroj + " " + vrednost);
		
		//##IME UREDJAJA
		if (staPodesavam == "ime") {
			Slotovi[redBroj-1].GetComponent<poljeSlot>().DeviceName(vrednost);
		}
		
		//##LEVEL
		if (staPodesavam == "leveli") {
			Slotovi[redBroj-1].GetComponent<poljeSlot>().LevelText(vrednost);
		}
		
		//##KOINI
		if (staPodesavam == "koini") {
			Slotovi[redBroj-1].GetComponent<poljeSlot>().CoinsText(vrednost);
		}
		
		//##DIJAMANTI
		if (staPodesavam == "dijamanti") {
			Slotovi[redBroj-1].GetComponent<poljeSlot>().DiamondsText(vrednost);
		}
		
		//##VREME
		if (staPodesavam == "vreme") {
			Slotovi[redBroj-1].GetComponent<poljeSlot>().DateText(vrednost);
		}
		
	}

	
	/// <summary>
	/// True marks a drag at once, while false clears it only after 0.1 seconds. Restarting the
	/// coroutine lets only the latest pending clear run, so a release just after the drag does not
	/// count as a click.
	/// </summary>
	public void AktivanSlajder(bool arg){
		//sam slajder je true
		if (arg) {
			aktivanSlajder = arg;
		}
		//sam slajder je false
		else
		{
			StopCoroutine("OdblokirajKlik");
			StartCoroutine("OdblokirajKlik");
		}
	}
	
	IEnumerator OdblokirajKlik()
	{
		yield return new WaitForSeconds(0.1f);
		aktivanSlajder = false;
	}
	
	string pom = string.Empty;
	void Update () {
		
		if (Input.GetMouseButtonDown(0)) {
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			if (!aktivanSlajder) {
				AnimacijaDugmeta(rez2dKamera, 0);
			}
		}
		else if (Input.GetMouseButtonUp(0)) {
			string rez = RaycastFunct2DCamera(Input.mousePosition);
			
			//ovaj bool je true kada se slajdujemo
			if (aktivanSlajder) {
				// A release that ends a drag only resets the button animation and clears the flag,
				// with no click.
				aktivanSlajder = false;
				AnimacijaDugmeta(rez2dKamera, 1);
			}
			else {
				AnimacijaDugmeta(rez2dKamera, 1);
				if( rez2dKamera == rez ){
					KlikNa2DObjekat(rez);
				}
			}
		}
		
	}
	
	void KlikNa2DObjekat(string imeObjekta){
		if (imeObjekta == "SaveDugme") {
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtoka.UpaliSaveGameEkran();
		}
		else if (imeObjekta == "CloseDuggme") {
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtoka.UpaliSettings();
		}
		else if (imeObjekta == "CoinsHolderDugme") {
			Konstante.shopIzLoadEkrana = true;
			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
			kontrolaProtoka.UpaliShopZaCoins();
		}
		else if (imeObjekta == "DiamondsHolderDugme") {
			Konstante.shopIzLoadEkrana = true;
			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
			kontrolaProtoka.UpaliShopZaDijamante();
		}
		//LOAD DUGMICI
		else if (imeObjekta == "Dugme1") {
			Debug.Log(imeObjekta);
			UcitajProgress(1);
		}
		else if (imeObjekta == "Dugme2") {
			Debug.Log(imeObjekta);
			UcitajProgress(2);
		}
		else if (imeObjekta == "Dugme3") {
			Debug.Log(imeObjekta);
			UcitajProgress(3);
		}
		else if (imeObjekta == "Dugme4") {
			Debug.Log(imeObjekta);
			UcitajProgress(4);
		}
		else if (imeObjekta == "Dugme5") {
			Debug.Log(imeObjekta);
			UcitajProgress(5);
		}
		else if (imeObjekta == "Dugme6") {
			Debug.Log(imeObjekta);
			UcitajProgress(6);
		}
		else if (imeObjekta == "Dugme7") {
			Debug.Log(imeObjekta);
			UcitajProgress(7);
		}
		else if (imeObjekta == "Dugme8") {
			Debug.Log(imeObjekta);
			UcitajProgress(8);
		}
		else if (imeObjekta == "Dugme9") {
			Debug.Log(imeObjekta);
			UcitajProgress(9);
		}
		else if (imeObjekta == "Dugme10") {
			Debug.Log(imeObjekta);
			UcitajProgress(10);
		}
	}
	
	/// <summary>
	/// Loading takes two steps: this stores the chosen slot and opens the confirmation dialog. The
	/// public UcitajProgress then loads izabraniSlot through SaveLoadControll on the Komunikacija
	/// object, and does nothing when that object is missing.
	/// </summary>
	void UcitajProgress(int arg){
		izabraniSlot = arg;
		kontrolaProtoka.AreYouSureDijalog();
	}
	
	public void UcitajProgress(){
		if (GameObject.Find("Komunikacija") != null) {
			GameObject.Find("Komunikacija").GetComponent<SaveLoadControll>().LoadGame(izabraniSlot);
		}
	}
	
	
	/// <summary>
	/// With on equal to 0, it stores the name in pom and presses its Animator; otherwise it
	/// releases the object saved in pom.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on){
		if (on == 0) {
			pom =  arg;
			if (GameObject.Find(pom) != null && GameObject.Find (pom).GetComponent<Animator>()!=null) {
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}
		else{
			if (GameObject.Find(pom) != null && GameObject.Find (pom).GetComponent<Animator>()!=null) {
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	
	/// <summary>
	/// Name of the first object hit within 30 units along the HUD camera ray, or an empty string.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach) {
		Ray ray = HudCamera.ScreenPointToRay (tach+Vector3.forward*4.71f);
		RaycastHit hit;
		if (Physics.Raycast (ray, out hit, 30)) {
			return hit.transform.name;
		}
		return string.Empty;
	}
	
}
