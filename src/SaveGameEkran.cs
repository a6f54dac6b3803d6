/*
 * Lists saved games and writes the current progress to a slot. OnEnable asks SaveLoadControll for
 * an autosave, then counts the files playerInfo1.dat, playerInfo2.dat and so on until the first
 * missing number. It stores the count in PlayerPrefs and fills the slots from per-slot PlayerPrefs
 * keys. Filled slots are overwritten only after a confirmation dialog, through OverWrajtuj, while
 * empty slots save at once. Both paths record the formatted time in the static vremeCuvanja before
 * calling SaveGame. A press and release must hit the same object, and a slider drag cancels the
 * click.
 */
using UnityEngine;
using System.Collections;

public class SaveGameEkran : MonoBehaviour {
	
	public Camera HudCamera;
	string rez2dKamera;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public GameObject[] Slotovi;
	public static string vremeCuvanja = " ";
	bool blokirajSlajder;
	/// <summary>
	/// English month names, indexed by the DateTime month minus 1.
	/// </summary>
	string[] meseci = new string[]{ "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December"};
	//////////////////## PREKO KOJE PROMENLJIVE RADI CUVANJE PUTA
	//CUvanje svakog pojedinacno je povezano preko ovog broja
	int brojFajlova = 1;
	int brojNadjenih;
	bool aktivanSlajder;
	/// <summary>
	/// 1-based slot chosen by the last save or overwrite button; OverWrajtuj uses it after the
	/// dialog.
	/// </summary>
	int kojiSlot;
	
	void OnEnable () {
		Konstante.dialogActive = true;
		brojFajlova = 1;
		brojNadjenih = 0;
		if (SaveLoadControll.control != null) SaveLoadControll.control.AutoSave();
		
		// Counting stops at the first gap, so with files 1, 2 and 4 only 2 slots are listed.
		while(System.IO.File.Exists(Application.persistentDataPath + "/playerInfo" + brojFajlova.ToString()+ ".dat"))
		{
			brojFajlova++;
			brojNadjenih++;
		}
		Debug.Log("Broj nadjenih fajlova je " + brojNadjenih);
		PlayerPrefs.SetInt("brojSacuvanihProgresa",brojNadjenih);
		
		// Each call fills the labels of slot i only; the last call, with the full count, decides
		// which slots show as filled.
		for (int i = 0; i <= brojNadjenih; i++) {
			PodesiSlotove(i);
		}
	}
	
	void OnDisable () {
		Konstante.dialogActive = false;
	}
	
	public void PodesiSlotove(int brojSlotova){
		Debug.Log("Broj Slotova je " + brojSlotova);
		
		//**Prvo provari koliko treba da bude otvoreno **
		//**i automatski podesi sve**
		for (int i = 0; i < Slotovi.Length; i++) {
			// Slots below the count show as filled. Others are marked empty only when the count is
			// under 10; from 10 on, slots past the count keep the state they had.
			if(i < brojSlotova){
				Slotovi[i].GetComponent<poljeSlot>().PodesiStanjeSlota(true);
			}
			else if(brojSlotova < 10){
				Slotovi[i].GetComponent<poljeSlot>().PodesiStanjeSlota(false);
			}
		}
		
		if (brojSlotova <= 4) {
			blokirajSlajder = true;
		}
		else{
			blokirajSlajder = false;
		}
		
		//+++++ OVO JE PROVERA DA LI UOPSTE TREBA DA SE UCITAVA NESTO!!! +++++
		if (brojSlotova > 0) {
			// Call 0 has nothing to fill; otherwise the labels come from PlayerPrefs keys ending
			// in the slot number.
			PodesiImenaUredjaja("ime", brojSlotova , PlayerPrefs.GetString("imeUredjaja" + brojSlotova.ToString()));
			
			PodesiImenaUredjaja("vreme", brojSlotova , PlayerPrefs.GetString("VremeCuvanja" + brojSlotova.ToString()));
			
			PodesiImenaUredjaja("leveli", brojSlotova , PlayerPrefs.GetString("TrenutniLevelZaLoadSave" + brojSlotova.ToString()));
			
			PodesiImenaUredjaja("koini", brojSlotova , PlayerPrefs.GetString("brojKoinaZaLoadSave" + brojSlotova.ToString()));
			
			PodesiImenaUredjaja("dijamanti", brojSlotova , PlayerPrefs.GetString("brojDijamanataZaLoadSave" + brojSlotova.ToString()));
		}
		
	}
	
	/// <summary>
	/// redBroj is 1-based and maps to Slotovi[redBroj-1], which needs a poljeSlot component; an
	/// unknown staPodesavam does nothing.
	/// </summary>
	public void PodesiImenaUredjaja(string staPodesavam, int redBroj, string vrednost){
		
		Debug.Log(staPodesavam + " rb " + redBroj + " vreme " + vrednost);
		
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
	/// True marks the drag at once, while false clears it after 0.1 seconds. Restarting the
	/// coroutine lets only the latest pending clear run, so a release just after a drag is not
	/// taken as a click.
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
				// A release that ends a drag only resets the pressed button, with no click.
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
	
	/// <summary>
	/// Dugme names are filled slots and go through the overwrite dialog, while EmptyDugme names are
	/// empty slots and save at once. The shop buttons set shopIzSaveEkrana before closing all
	/// dialogs.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta){
		if (imeObjekta == "LoadDugme") {
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtoka.UpaliLoadGameEkran();
		}
		else if (imeObjekta == "CloseDuggme") {
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtoka.UpaliSettings();
		}
		else if (imeObjekta == "CoinsHolderDugme") {
			Konstante.shopIzSaveEkrana = true;
			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
			kontrolaProtoka.UpaliShopZaCoins();
		}
		else if (imeObjekta == "DiamondsHolderDugme") {
			Konstante.shopIzSaveEkrana = true;
			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
			kontrolaProtoka.UpaliShopZaDijamante();
		}
		//SLAVE DUGMICI
		//Ovde se razlikuju snimi u nove i overwrajtuj
		//za Overwrajtuj
		else if (imeObjekta == "Dugme2") {
			Debug.Log(imeObjekta);
			OverWriteProgress(2);
		}
		else if (imeObjekta == "Dugme3") {
			Debug.Log(imeObjekta);
			OverWriteProgress(3);
		}
		else if (imeObjekta == "Dugme4") {
			Debug.Log(imeObjekta);
			OverWriteProgress(4);
		}
		else if (imeObjekta == "Dugme5") {
			Debug.Log(imeObjekta);
			OverWriteProgress(5);
		}
		else if (imeObjekta == "Dugme6") {
			Debug.Log(imeObjekta);
			OverWriteProgress(6);
		}
		else if (imeObjekta == "Dugme7") {
			Debug.Log(imeObjekta);
			OverWriteProgress(7);
		}
		else if (imeObjekta == "Dugme8") {
			Debug.Log(imeObjekta);
			OverWriteProgress(8);
		}
		else if (imeObjekta == "Dugme9") {
			Debug.Log(imeObjekta);
			OverWriteProgress(9);
		}
		else if (imeObjekta == "Dugme10") {
			Debug.Log(imeObjekta);
			OverWriteProgress(10);
		}
		//za Snimanje novih jer je prazno
		else if (imeObjekta == "EmptyDugme2") {
			Debug.Log(imeObjekta);
			SnimiProgress(2);
		}
		else if (imeObjekta == "EmptyDugme3") {
			Debug.Log(imeObjekta);
			SnimiProgress(3);
		}
		else if (imeObjekta == "EmptyDugme4") {
			Debug.Log(imeObjekta);
			SnimiProgress(4);
		}
		else if (imeObjekta == "EmptyDugme5") {
			Debug.Log(imeObjekta);
			SnimiProgress(5);
		}
		else if (imeObjekta == "EmptyDugme6") {
			Debug.Log(imeObjekta);
			SnimiProgress(6);
		}
		else if (imeObjekta == "EmptyDugme7") {
			Debug.Log(imeObjekta);
			SnimiProgress(7);
		}
		else if (imeObjekta == "EmptyDugme8") {
			Debug.Log(imeObjekta);
			SnimiProgress(8);
		}
		else if (imeObjekta == "EmptyDugme9") {
			Debug.Log(imeObjekta);
			SnimiProgress(9);
		}
		else if (imeObjekta == "EmptyDugme10") {
			Debug.Log(imeObjekta);
			SnimiProgress(10);
		}
	}
	
	/// <summary>
	/// Stores the slot and only opens the confirmation dialog; the save happens when OverWrajtuj is
	/// called.
	/// </summary>
	void OverWriteProgress(int arg){
		kojiSlot = arg;
		kontrolaProtoka.OverwriteDijalog();
	}
	
	/// <summary>
	/// Saves over kojiSlot through SaveLoadControll on the Komunikacija object, and does nothing if
	/// that object is missing.
	/// </summary>
	public void OverWrajtuj(){
		vremeCuvanja = VratiFormatiranoVreme();
		if (GameObject.Find("Komunikacija") != null) {
			GameObject.Find("Komunikacija").GetComponent<SaveLoadControll>().SaveGame(kojiSlot);
		}
	}
	
	void SnimiProgress(int arg){
		kojiSlot = arg;
		vremeCuvanja = VratiFormatiranoVreme();
		//menja se broj sacuvanih progresa tu
		//PRVI SLOT JE 1 a sledeci vrede samo za +1
		PlayerPrefs.SetInt("brojSacuvanihProgresa",kojiSlot);
		if (GameObject.Find("Komunikacija") != null) {
			GameObject.Find("Komunikacija").GetComponent<SaveLoadControll>().SaveGame(kojiSlot);
		}
	}
	
	/// <summary>
	/// Rebuilds the slots from the stored count, running PodesiSlotove from 0 up to it just as
	/// OnEnable does.
	/// </summary>
	public void OsveziEkran(){
		for (int i = 0; i <= PlayerPrefs.GetInt("brojSacuvanihProgresa"); i++) {
			PodesiSlotove(i);
		}
	}
	
	string vratiImeUredjaja(){
		return SystemInfo.deviceName;
	}
	string vratiLevel(){
		return Konstante.level.ToString();
	}
	string vratiBrojKoina(){
		return Konstante.brojKoina.ToString();
	}
	string vratiBrojDijamanata(){
		return Konstante.brojDijamanata.ToString();
	}

	/// <summary>
	/// Builds "&lt;month&gt; &lt;day&gt;&lt;suffix&gt;, &lt;year&gt; @ &lt;long time&gt;". Days 11
	/// to 13 take "th"; otherwise the last digit picks the suffix, so 1 gives "1st", 22 gives
	/// "22nd", 23 gives "23rd", 12 gives "12th" and 30 gives "30th". The time part follows the
	/// current culture.
	/// </summary>
	string VratiFormatiranoVreme(){
		string vremeFormat = string.Empty;
		vremeFormat+= meseci[System.DateTime.Now.Month-1];
		vremeFormat+= " ";
		int a = System.DateTime.Now.Day;
		vremeFormat+=a.ToString();
		bool tinejdz = a >= 11 && a <= 13;
		if (a % 10 == 1 && !tinejdz) {
			vremeFormat+= "st, ";
		} else if(a % 10 == 2 && !tinejdz)
		{
			vremeFormat+= "nd, ";
		}
		else if(a % 10 == 3 && !tinejdz)
		{
			vremeFormat+= "rd, ";
		}
		else
		{
			vremeFormat+= "th, ";
		}

		vremeFormat+=System.DateTime.Now.Year.ToString();
		vremeFormat+= " @ ";
		vremeFormat+=System.DateTime.Now.ToLongTimeString();
		return vremeFormat;
	}
	
	/// <summary>
	/// With on equal to 0, it saves the pressed name in pom and presses its Animator; otherwise it
	/// releases the object saved in pom, so the same object is reset.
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
	/// Name of the first collider hit within 30 units along the HUD camera ray, or an empty string.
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
