/*
 * Runs a food shop screen. On enable it loads per-category bought counts from PlayerPrefsX, marks
 * categories as locked by comparing their unlock level with Konstante.level, resets every item's
 * price and quantity, and opens the drinks category. Update raycasts from HudCamera on mouse press
 * and again on release, and counts a click only when both hit the same name. KlikNa2DObjekat then
 * dispatches on that name to switch category, change a quantity or buy. A purchase charges coins
 * or diamonds through CoinsKontroler, or asks Komunikacija for a video ad, then spawns falling
 * copies of the item and adds to the count array of the active category. The counts are written
 * back to PlayerPrefsX on disable.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FoodShop : MonoBehaviour {

	/// <summary>
	/// Used to return to the previous room, to open the coin shop and to show the not-enough-coins
	/// or not-enough-diamonds dialogs.
	/// </summary>
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public CoinsKontroler kontrolaNovcica;
	/// <summary>
	/// Parent for the spawned copies of bought food.
	/// </summary>
	public Transform holderZaKupljenuHranu;
	public Camera HudCamera;
	/// <summary>
	/// Name hit on mouse press, compared on release so a click needs press and release on the same
	/// name.
	/// </summary>
	private string rez2dKamera;

	/// <summary>
	/// One entry per category. Its index is the same as trenutniEkran and as the position in
	/// imenaEkrana: 0 drinks, 1 fruits, 2 veggies, 3 healthy/meals, 4 fast food, 5 sweets.
	/// </summary>
	public TipHrane[] tipHrane;

	/// <summary>
	/// How an item is paid for. KupiHranu acts on Novcic, Dijamanti and Video, and does nothing for
	/// Zakljucana.
	/// </summary>
	public enum TipKupovineHrane{
		Novcic,
		Dijamanti,
		Video,
		Zakljucana
	}


	public Animator korpaAnim;
	public Animator ekranAnim;
	/// <summary>
	/// Set by Exit so Update ignores input while the closing animation plays. It is cleared again
	/// on enable and on disable.
	/// </summary>
	private bool blokirajKlik = false;
	public Text imeKategorije;

	public xmlParserKojiVracaTekst xmlParser;

//---serilizacija---

	private int[] kolicinaNamirnicaDrinks = new int[8] ;
	/// <summary>
	/// Each array holds how many of each item in a category were bought, indexed by the item's
	/// position in podHrane. There are eight slots per category, so an item index above 7 would
	/// throw.
	/// </summary>
	private int[] kolicinaNamirnicaFastFood = new int[8] ;
	private int[] kolicinaNamirnicaFruits = new int[8] ;
	private int[] kolicinaNamirnicaMeals = new int[8] ;
	private int[] kolicinaNamirnicaSweets = new int[8] ;
	private int[] kolicinaNamirnicaVeggies = new int[8] ;
	private int[] kolicinaNamirnicaPotions = new int[3] ;


	/// <summary>
	/// Object under the pointer at press time; its Animator is released on mouse up even if the
	/// pointer has moved away.
	/// </summary>
	private GameObject objekatZaAnim;

	/// <summary>
	/// Item index stored before a video ad starts. OdgledaoVideoZaHranu reads it when the ad
	/// reports back.
	/// </summary>
	private int trenutnaHranaZaVideo;

//-----------------

	void Start () {
	
	}

	/// <summary>
	/// The order matters. Lock flags must be set before UpaliTipHraneRandom, because
	/// SetujAktivnuHranu reads zakljucanaHrana for the lock notice and the title.
	/// </summary>
	void OnEnable(){
		AnimirajEkran(true);
		blokirajKlik = false;
		kolicinaNamirnicaDrinks =  PlayerPrefsX.GetIntArray("kolicinaNamirnicaDrinks", 0, 8);
		kolicinaNamirnicaFastFood = PlayerPrefsX.GetIntArray("kolicinaNamirnicaFastFood", 0, 8);
		kolicinaNamirnicaFruits =  PlayerPrefsX.GetIntArray("kolicinaNamirnicaFruits", 0, 8);
		kolicinaNamirnicaMeals =  PlayerPrefsX.GetIntArray("kolicinaNamirnicaMeals", 0, 8);
		kolicinaNamirnicaSweets =  PlayerPrefsX.GetIntArray("kolicinaNamirnicaSweets", 0, 8);
		kolicinaNamirnicaVeggies =  PlayerPrefsX.GetIntArray("kolicinaNamirnicaVeggies", 0, 8);
		kolicinaNamirnicaPotions =  PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions",0,3);

		if(KontrolaZvuka.kontrolaZvuka != null){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(28); //shop kupovina
		}
		PodesiKojeSuHraneZakljcane();
		PodesiCeneHrana();
		UpaliTipHraneRandom("random");

	}

	/// <summary>
	/// Purchases made while the shop is open persist only through this save.
	/// </summary>
	void OnDisable(){
		//serijalizacija

		PlayerPrefsX.SetIntArray("kolicinaNamirnicaDrinks", kolicinaNamirnicaDrinks);
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaFastFood", kolicinaNamirnicaFastFood);
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaFruits", kolicinaNamirnicaFruits);
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaMeals", kolicinaNamirnicaMeals);
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaSweets", kolicinaNamirnicaSweets);
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaVeggies", kolicinaNamirnicaVeggies);
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);

		blokirajKlik = false;
	}

	void AnimirajEkran(bool stanje){
		ekranAnim.SetBool("foodShopStanje", stanje);
	}
		

	/// <summary>
	/// Blocks input, plays the closing animation and restarts Izlaz, so repeated exits do not queue
	/// several room switches.
	/// </summary>
	void Exit(){
		blokirajKlik = true;
		AnimirajEkran(false);
		StopCoroutine("Izlaz");
		StartCoroutine("Izlaz");
	}

	/// <summary>
	/// The 0.55 s wait lets the closing animation play before the previous room is switched on.
	/// </summary>
	IEnumerator Izlaz(){
		yield return new WaitForSeconds(0.55f);
		kontrolaProtoka.UpaliPrethodnuSobu();
	}

	/// <summary>
	/// Adds to the array of whichever category flag SetujAktivnuHranu set. Example: with the fruits
	/// flag set, kojaHrana 2 and kolicina 3, kolicinaNamirnicaFruits[2] grows by 3. If no flag is
	/// set, nothing is counted but the basket still animates.
	/// </summary>
	void KupioHranu(int kojaHrana, int kolicina){

		if(aktivnaHranaDrinks){
			kolicinaNamirnicaDrinks[kojaHrana] += kolicina;
		}else if(aktivnaHranaFastFood){
			kolicinaNamirnicaFastFood[kojaHrana] += kolicina;
		}else if(aktivnaHranaFrutis){
			kolicinaNamirnicaFruits[kojaHrana] += kolicina;
		}else if(aktivnaHranaMeals){
			kolicinaNamirnicaMeals[kojaHrana] += kolicina;
		}else if(aktivnaHranaSweet){
			kolicinaNamirnicaSweets[kojaHrana] += kolicina;
		}else if(aktivnaHranaVeggies){
			kolicinaNamirnicaVeggies[kojaHrana] += kolicina;
		}


		AnimrijaKorpu(true);
	}


	/// <summary>
	/// A category is locked when its unlock level is above Konstante.level. With unlock level 5, it
	/// is locked at level 4 and open at level 5. A category with an empty podHrane keeps its
	/// previous flag.
	/// </summary>
	void PodesiKojeSuHraneZakljcane(){

		for(int i=0;i < tipHrane.Length; i++){
			for(int j=0; j < tipHrane[i].podHrane.Length; j++){
				
				if(tipHrane[i].zakljucanaHranaDoNivoa > Konstante.level){
					tipHrane[i].zakljucanaHrana = true;
				}else{
					tipHrane[i].zakljucanaHrana = false;
				}

			}
		}

	}

	/// <summary>
	/// A locked category shows its lock notice and leaves the item buttons as they are. Otherwise
	/// the notice is hidden and each Novcic or Video item's button is switched to that payment
	/// mode; Dijamanti items get no TurnOnButton call here.
	/// </summary>
	void PodesiNacineNaKojiSeKupujeHrana(int kojiEkran){
		for(int i=0;i < tipHrane[kojiEkran].podHrane.Length; i++){
			if(tipHrane[kojiEkran].zakljucanaHrana){
				tipHrane[kojiEkran].notifZakljucanaHrana.SetActive(true);
			}else{
				tipHrane[kojiEkran].notifZakljucanaHrana.SetActive(false);
				if(tipHrane[kojiEkran].podHrane[i].tipOtkljucavanja == TipKupovineHrane.Novcic){
					tipHrane[kojiEkran].podHrane[i].holderPoljaHrane.GetComponent<SetUpFoodButton>().TurnOnButton(TipKupovineHrane.Novcic);
				}else if(tipHrane[kojiEkran].podHrane[i].tipOtkljucavanja == TipKupovineHrane.Video){
					tipHrane[kojiEkran].podHrane[i].holderPoljaHrane.GetComponent<SetUpFoodButton>().TurnOnButton(TipKupovineHrane.Video);
				}
			}
		}

	}

	/// <summary>
	/// Deactivates every header button first, so exactly one stays active.
	/// </summary>
	void PodesiStanjeDugmeta(int kojiEkran){
		for(int i=0; i < tipHrane.Length; i++){
			tipHrane[i].holderButtons.GetComponent<SetUpHeaderButton>().SetActiveButton(false); //sva dugmad postavljam na nonkativno
		}
		tipHrane[kojiEkran].holderButtons.GetComponent<SetUpHeaderButton>().SetActiveButton(true); // samo dugme na aktivnom ekranu postavljam na aktivno
	}



	/// <summary>
	/// Resets every item to quantity 1 at its base price, both on its button and in the temp fields
	/// that KupiHranu reads. It runs on each enable, so chosen quantities do not survive reopening
	/// the shop.
	/// </summary>
	void PodesiCeneHrana(){

		for(int i=0;i < tipHrane.Length; i++){
			for(int j=0; j < tipHrane[i].podHrane.Length; j++){
				tipHrane[i].podHrane[j].holderPoljaHrane.GetComponent<SetUpFoodButton>().PodesiCenu(tipHrane[i].podHrane[j].cenaHrane);
				tipHrane[i].podHrane[j].holderPoljaHrane.GetComponent<SetUpFoodButton>().ResetujSveKolicine();

				tipHrane[i].podHrane[j].tempKolicinaHrane = 1;
				tipHrane[i].podHrane[j].tempCenaHrane = tipHrane[i].podHrane[j].cenaHrane;
			}
		}
	}

		
	void Update () {

		if(blokirajKlik)return;
		

		// While Konstante.Chartboost is set, Escape asks Komunikacija to hide that overlay instead
		// of leaving. Otherwise it leaves, unless a dialog is active.
		if(Input.GetKeyUp(KeyCode.Escape)){
			if (Konstante.Chartboost) {
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else if(!Konstante.dialogActive){
				Exit();
			}

		}

		// NOVO
		if(Input.GetMouseButtonDown(0))
		{
			
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			objekatZaAnim = RaycastFunct2DCameraGameObject (Input.mousePosition);
			AnimacijaDugmetaNovo(objekatZaAnim, 0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			
			string rezUp = RaycastFunct2DCamera(Input.mousePosition);
			// If nothing is hit on press and release, both names are empty and match.
			// KlikNa2DObjekat then gets an empty name, which matches no branch.
			if(rez2dKamera == rezUp)
			{
				
				KlikNa2DObjekat(rezUp);
			}
			AnimacijaDugmetaNovo(objekatZaAnim, 1);
		}
	}



	public void KlikNa2DObjekat(string imeObjekta){
		Debug.Log("klik na " + imeObjekta);
		if(imeObjekta == "xDugmeFoodShop"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			Exit();

		}else if(imeObjekta == "BlokadaZaKlik"){
			Exit();

		}else if(imeObjekta == "StrelicaLevoDugme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(2);
			// Wraps backwards, for example from 0 to tipHrane.Length - 1.
			trenutniEkran --;

			if(trenutniEkran < 0){
				trenutniEkran = tipHrane.Length - 1;
			}
			SetujAktivnuHranu(imenaEkrana[trenutniEkran]);

		}else if(imeObjekta == "StrelicaDesnoDugme"){
			if(KontrolaZvuka.kontrolaZvuka != null){
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(2);
			}
			// Wraps forwards, for example with six categories from 5 to 6, then to 0.
			trenutniEkran ++;

			if(trenutniEkran == tipHrane.Length){
				trenutniEkran = 0;
			}
			SetujAktivnuHranu(imenaEkrana[trenutniEkran]);

		}else if(imeObjekta == "DrinksDugme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			SetujAktivnuHranu(imeObjekta);

		}else if(imeObjekta == "FastFoodDugme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			SetujAktivnuHranu(imeObjekta);

		}else if(imeObjekta == "FruitsDugme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			SetujAktivnuHranu(imeObjekta);

		}else if(imeObjekta == "HealthyDugme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			SetujAktivnuHranu(imeObjekta);
			
		}else if(imeObjekta == "SweetsDugme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			SetujAktivnuHranu(imeObjekta);
			
		}else if(imeObjekta == "VeggiesDugme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			SetujAktivnuHranu(imeObjekta);
			
		}else if(imeObjekta.Contains("PlusDugme")){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			// Substring(9) skips the nine letters of "PlusDugme", so "PlusDugme3" gives item 3.
			// The suffix must be digits, or int.Parse throws. "MinusDugme" is 10 letters and
			// "KupiHranuDugme" is 14.
			int kolicinaZaPoveacanje = int.Parse(imeObjekta.Substring(9));
			PovecajKolicinuHrane(kolicinaZaPoveacanje);
		}else if(imeObjekta.Contains("MinusDugme")){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			int kolicinaZaSmanjenje = int.Parse(imeObjekta.Substring(10));
			SmanjiKolicinuHrane(kolicinaZaSmanjenje);
		}else if(imeObjekta.Contains("KupiHranuDugme")){
			int koljiTipHrane = int.Parse(imeObjekta.Substring(14));
			KupiHranu(koljiTipHrane);
		}else if(imeObjekta == "CoinsHolderDuggme"){
			// Sets Konstante.shopIzFrizidera before handing control to the coin shop, as the
			// not-enough dialogs in KupiHranu also do.
			Konstante.shopIzFrizidera = true;
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(28); //shop kupovina
			kontrolaProtoka.UpaliShopZaCoins();
		}else if(imeObjekta == "Katanac"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(1);
		}


	}

	/// <summary>
	/// Buys item kojaHrana in the current category, using the quantity and total price set by
	/// PovecajKolicinuHrane and SmanjiKolicinuHrane. A locked category only plays a sound.
	/// </summary>
	void KupiHranu(int kojaHrana){
		int potrebnaCena = 0;
		int kolikoOduzestiUvecati = 0;

			if(tipHrane[trenutniEkran].zakljucanaHrana){
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(1);
				Debug.Log("Hrana je zakljucana, ne moze da kupi");
				return;
			}
			potrebnaCena = tipHrane[trenutniEkran].podHrane[kojaHrana].tempCenaHrane;
			kolikoOduzestiUvecati = tipHrane[trenutniEkran].podHrane[kojaHrana].tempKolicinaHrane;
			if(tipHrane[trenutniEkran].podHrane[kojaHrana].tipOtkljucavanja == TipKupovineHrane.Novcic){
				// Example: cenaHrane 10 and quantity 3 give potrebnaCena 30. If this returns true,
				// three copies are spawned and the count grows by 3.
				if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoinaIKupi(potrebnaCena)){
					KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(3);
					InstancirajHranu(kojaHrana, kolikoOduzestiUvecati);
					KupioHranu(kojaHrana,kolikoOduzestiUvecati);
				}else{
					Konstante.shopIzFrizidera = true;
					KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(1);
					kontrolaProtoka.UpaliNotEnoughCoinsDijalog();
				}
			}else if(tipHrane[trenutniEkran].podHrane[kojaHrana].tipOtkljucavanja == TipKupovineHrane.Dijamanti){
				if(kontrolaNovcica.ProveriDaLiImaDovoljnoDijamanataIKupi(potrebnaCena)){
					KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(3);
				InstancirajHranu(kojaHrana, kolikoOduzestiUvecati);
				KupioHranu(kojaHrana,kolikoOduzestiUvecati);
			}else{
				Konstante.shopIzFrizidera = true;
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(1);
				kontrolaProtoka.UpaliNotEnoughDiamondsDijalog();
				}
			}else if(tipHrane[trenutniEkran].podHrane[kojaHrana].tipOtkljucavanja == TipKupovineHrane.Video){
				// A video always grants one unit, whatever quantity was chosen. If no Komunikacija
				// object exists, the item is granted at once. If Konstante.imaVideoReklame is
				// false, nothing happens.
				if(Konstante.imaVideoReklame){
					trenutnaHranaZaVideo = kojaHrana;
					if(GameObject.Find("Komunikacija") != null){
						GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("hrana");
                }else{
                    Debug.Log("Ne moze da pusti video, nije aktivna komunikacija");
                    OdgledaoVideoZaHranu();
                }
				}else{
					Debug.Log ("Nema video reklame");
				}
			}
	}

	/// <summary>
	/// Restarting VratiKorpu keeps the basket raised for 2 s after the latest purchase.
	/// </summary>
	void AnimrijaKorpu(bool stanje){
		korpaAnim.SetBool("korpaStanje", stanje);
		StopCoroutine("VratiKorpu");
		StartCoroutine("VratiKorpu");
	}

	IEnumerator VratiKorpu(){
		yield return new WaitForSeconds(2f);
		korpaAnim.SetBool("korpaStanje", false);
	}

	/// <summary>
	/// Public so the ad callback can call it. It reads trenutniEkran and the category flags as they
	/// are when it runs, then resets the stored index to 0.
	/// </summary>
	public void OdgledaoVideoZaHranu(){
		Debug.Log ("OdgledaoVideoZaHranu");
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(3);
		InstancirajHranu(trenutnaHranaZaVideo, 1);
		KupioHranu(trenutnaHranaZaVideo,1);
		trenutnaHranaZaVideo = 0;
	}
		
	void InstancirajHranu(int kojaHrana, int kolicinaHrane){
		StartCoroutine(InstancirajViseHrani(kojaHrana, kolicinaHrane));
	}

	/// <summary>
	/// Spawns kolicina copies of the pozicijaZaIskakanje object itself, at its position and 0.1 s
	/// apart. Each copy gets a PadajHrano component, is reparented under the holder, moved to first
	/// sibling and reset to unit scale. trenutniEkran is read again on each pass.
	/// </summary>
	IEnumerator InstancirajViseHrani (int kojaHrana, int kolicina){

		for(int i=0;i < kolicina;i++){
			GameObject zaInstanciranje = tipHrane[trenutniEkran].podHrane[kojaHrana].pozicijaZaIskakanje.gameObject;
			GameObject pomGame = (GameObject)Instantiate(zaInstanciranje , tipHrane[trenutniEkran].podHrane[kojaHrana].pozicijaZaIskakanje.position , Quaternion.identity);
			pomGame.AddComponent<PadajHrano>();
			pomGame.transform.parent = holderZaKupljenuHranu;
			pomGame.transform.SetAsFirstSibling();
			pomGame.transform.localScale = Vector3.one;
			yield return new WaitForSeconds(0.1f);
		}

	}



	/// <summary>
	/// No upper limit. Example: with cenaHrane 15, quantity 1 becomes 2 and the shown and stored
	/// price becomes 30.
	/// </summary>
	void PovecajKolicinuHrane (int tip){
	
		if(tipHrane[trenutniEkran].zakljucanaHrana){
			Debug.Log("Hrana je zakljucana, ne moze da kupi");
			return;
		}

		int kolicina = tipHrane[trenutniEkran].podHrane[tip].tempKolicinaHrane;
		kolicina ++;
		tipHrane[trenutniEkran].podHrane[tip].tempKolicinaHrane = kolicina;

		tipHrane[trenutniEkran].podHrane[tip].holderPoljaHrane.GetComponent<SetUpFoodButton>().PodesiKolicinu(kolicina);

		int novaCena = kolicina * tipHrane[trenutniEkran].podHrane[tip].cenaHrane;
		tipHrane[trenutniEkran].podHrane[tip].tempCenaHrane = novaCena;

		tipHrane[trenutniEkran].podHrane[tip].holderPoljaHrane.GetComponent<SetUpFoodButton>().PodesiCenu(novaCena);




	}

	/// <summary>
	/// Quantity never goes below 1. From 1 it drops to 0, is clamped back to 1, and the price stays
	/// at cenaHrane.
	/// </summary>
	void SmanjiKolicinuHrane (int tip){
		if(tipHrane[trenutniEkran].zakljucanaHrana){
			Debug.Log("Hrana je zakljucana, ne moze da kupi");
			return;
		}

		int kolicina = tipHrane[trenutniEkran].podHrane[tip].tempKolicinaHrane;
		kolicina --;
		tipHrane[trenutniEkran].podHrane[tip].tempKolicinaHrane = kolicina;

		if(kolicina < 1){
			tipHrane[trenutniEkran].podHrane[tip].tempKolicinaHrane = 1;
			kolicina = 1;
		}


		tipHrane[trenutniEkran].podHrane[tip].holderPoljaHrane.GetComponent<SetUpFoodButton>().PodesiKolicinu(kolicina);

		int novaCena = kolicina * tipHrane[trenutniEkran].podHrane[tip].cenaHrane;
		tipHrane[trenutniEkran].podHrane[tip].tempCenaHrane = novaCena;

		tipHrane[trenutniEkran].podHrane[tip].holderPoljaHrane.GetComponent<SetUpFoodButton>().PodesiCenu(novaCena);
	}





	/// <summary>
	/// Only the argument "random" does anything, and it opens the category at imenaEkrana[0].
	/// </summary>
	public void UpaliTipHraneRandom(string arg){
		if(arg == "random"){
			int rndEkran = Random.Range(0,6);

			SetujAktivnuHranu(imenaEkrana[0]);

		}
	}



	/// <summary>
	/// Stays -1 until SetujAktivnuHranu first runs; OnEnable makes sure that happens.
	/// </summary>
	private int trenutniEkran = -1;
	/// <summary>
	/// This order defines the index mapping used by the arrows and by SetujAktivnuHranu.
	/// "HealthyDugme" maps to the meals flag and index 3.
	/// </summary>
	private string[] imenaEkrana = new string[]{"DrinksDugme", "FruitsDugme","VeggiesDugme","HealthyDugme", "FastFoodDugme","SweetsDugme" };
	void UpaliTipHrane(int arg){
	
		for(int i = 0 ; i < tipHrane.Length ; i++){
			tipHrane[i].ekraniSaHranama.SetActive (false);
		}
		tipHrane[arg].ekraniSaHranama.SetActive(true);
	}
	bool aktivnaHranaDrinks = false;
	bool aktivnaHranaFastFood = false;
	bool aktivnaHranaFrutis = false;
	bool aktivnaHranaMeals = false;
	bool aktivnaHranaSweet = false;
	bool aktivnaHranaVeggies = false;

	/// <summary>
	/// Clears every flag, then sets the flag and index for the name given. An unknown name leaves
	/// all flags cleared and trenutniEkran unchanged. It then shows that screen, the header button
	/// and the buy modes. A locked title is text 15 followed by the unlock level, for example level
	/// 7 gives that text plus " 7".
	/// </summary>
	void SetujAktivnuHranu(string arg){

		aktivnaHranaDrinks = false;
		aktivnaHranaFastFood = false;
		aktivnaHranaFrutis = false;
		aktivnaHranaMeals = false;
		aktivnaHranaSweet = false;
		aktivnaHranaVeggies = false;

		if(arg == imenaEkrana[0]){
			//DRINKS
			aktivnaHranaDrinks = true;
			trenutniEkran = 0;
		}else if(arg == imenaEkrana[4]){
			//FASTFOOD

			aktivnaHranaFastFood = true;
			trenutniEkran = 4;
		}else if(arg == imenaEkrana[1]){
			//FRUTIS
			aktivnaHranaFrutis = true;
			trenutniEkran = 1;
		}else if(arg == imenaEkrana[3]){
			//MEALS
			aktivnaHranaMeals = true;
			trenutniEkran = 3;
		}else if(arg == imenaEkrana[5]){
			//SWEET
			aktivnaHranaSweet = true;
			trenutniEkran = 5;
		}else if(arg == imenaEkrana[2]){
			//VEGGIES
			aktivnaHranaVeggies = true;
			trenutniEkran = 2;
		}
		UpaliTipHrane(trenutniEkran);
		PodesiStanjeDugmeta(trenutniEkran);

		PodesiNacineNaKojiSeKupujeHrana(trenutniEkran);

		if(tipHrane[trenutniEkran].zakljucanaHrana == false){

			imeKategorije.text = xmlParser.VratiMiTekstInterfejs(tipHrane[trenutniEkran].xmlIndexImenaKategorije);

		}else{
			

				string pom = xmlParser.VratiMiTekstInterfejs(15);

				pom += " "+(tipHrane[trenutniEkran].zakljucanaHranaDoNivoa).ToString();

				imeKategorije.text = pom;

		}


	}

    /// <summary>
    /// Energy of item arg in category tip, read directly from the Inspector data.
    /// </summary>
    public int VratiEnergijuTrenutneHrane(int tip, int arg){

        int rez = tipHrane[tip].podHrane[arg].energijaHrane;

        return rez;
    }

    public TypeOfDressElement ReturnGlobalType(int category){
       
        return TypeOfDressElement.Food;
    }

    /// <summary>
    /// Lists the categories that unlock exactly at this level, skipping unlock levels of 1 or less.
    /// Level 3 lists the categories with zakljucanaHranaDoNivoa 3; level 1 always gives an empty
    /// list. Each entry is typed Food and uses the category's name index.
    /// </summary>
    public System.Collections.Generic.List<LevelElement> ReturnElementsOnLevel(int level){
        System.Collections.Generic.List<LevelElement> dressElement = new System.Collections.Generic.List<LevelElement>();
      
        for (int i = 0; i < tipHrane.Length; i++) {
            if (tipHrane[i].zakljucanaHranaDoNivoa == level && tipHrane [i].zakljucanaHranaDoNivoa > 1) {
                LevelElement temp = new LevelElement ();
                temp.level = level;
                temp.nameOfElementIndex = tipHrane [i].xmlIndexImenaKategorije;
                temp.sizeOfName = 1f;
                temp.typeOfElement = ReturnGlobalType(i);
                dressElement.Add (temp);
            }
        }


        return dressElement;
    }
	string pom = string.Empty;
	/// <summary>
	/// On press it stores the name in pom; on release it looks the object up again by that stored
	/// name.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on){
		if(on == 0){
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}

		}else{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}

	// NOVO
	void AnimacijaDugmetaNovo(GameObject gobj, int on){
		// 0 presses the button animation and any other value releases it. A null object or one
		// without an Animator is ignored.
		if(on == 0){

			if(gobj != null && gobj.GetComponent<Animator>() != null){
				gobj.GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}

		}else{
			if( gobj != null && gobj.GetComponent<Animator>() != null){
				gobj.GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}



	string RaycastFunct2DCamera(Vector3 tach){
		
		RaycastHit hit;
		// Casts up to 30 units and returns the name of the first collider hit, or an empty string.
		// Physics.Raycast finds only 3D colliders.
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

		if(Physics.Raycast(ray, out hit, 30f))
		{
			return hit.transform.name;
		}

		return string.Empty;
	}


	// NOVO
	GameObject RaycastFunct2DCameraGameObject(Vector3 tach){

		// Same ray as RaycastFunct2DCamera, but returns the hit object, or null.
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

		if(Physics.Raycast(ray, out hit, 30f))
		{
			return 	hit.transform.gameObject;
		}

		return null;
	}




	[System.Serializable]
	public class TipHrane{

		public string vrstaHrane;
		public GameObject ekraniSaHranama;
		public Transform holderButtons;

		public bool zakljucanaHrana;
		/// <summary>
		/// Level at which the category unlocks, compared with Konstante.level.
		/// </summary>
		public int zakljucanaHranaDoNivoa;
		public int xmlIndexImenaKategorije;
		public GameObject notifZakljucanaHrana;
		public PodesavanjaHrane[] podHrane;


	}

	[System.Serializable]
	public class PodesavanjaHrane{
		public string imeHrane;

		public TipKupovineHrane tipOtkljucavanja; // za koju valutu je zakljucana hrana
		public int cenaHrane;
		public int energijaHrane;

		public Transform holderPoljaHrane;
		public Transform pozicijaZaIskakanje;

		/// <summary>
		/// Chosen quantity and its total price, which equals quantity times cenaHrane. KupiHranu
		/// reads these, and PodesiCeneHrana resets them.
		/// </summary>
		public int tempKolicinaHrane = 1;
		public int tempCenaHrane = 1;

	}
		
}

/// <summary>
/// A value type, so changing a copy, for example one read from a list, leaves the stored one as it
/// was.
/// </summary>
public struct JednaHrana{
	public int tipHrane; // 1 je za drink, 2 je za voce i tako
	public int redniBrojHrane; //neutralni broj da bi se znalo koja hrana je iz tog tipa
	public int kolicinaHrane; // koja kolicina
	public int idHrane; // ovaj id pomaze energyBar, konkretno setovanje slicica

	/// <summary>
	/// Compares only category and item number, ignoring the amount and the id.
	/// </summary>
	public bool JednakiSu (JednaHrana pom2){
		if(this.tipHrane == pom2.tipHrane && this.redniBrojHrane == pom2.redniBrojHrane){

			return true;
		}
		return false;
	}

	public void SmanjiKolicinuZaJedan(){
		// Has no lower bound, so the amount can go negative.
		kolicinaHrane --;
	}


}
