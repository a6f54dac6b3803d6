/*
 * Drives a timed chain of magazine levels: each entry of podMagazina waits out its unlock time,
 * then unlocks, then is completed by a photo, after which Konstante.magazineLevel advances and the
 * next countdown starts. Progress lives in PlayerPrefs, mostly keyed by level number: remaining
 * seconds, an unlock flag, a photo flag, the exit time used to subtract offline seconds, and a
 * list-ordered array of unseen flags. Awake restores flags, Start or an app resume runs
 * ProveriIUkljuciTajmer, the repeating TajmerMagazini ticks once per second into OtkljucajMagazin,
 * and SlikaoSe moves on to the next level. Purchase helpers read the item indices of the entry at
 * magazineLevel - 1, the one just photographed, and hand them to DressCharacter. The gallery
 * methods fill nine per-collection holders with covers, frames and a reward slot kept as each
 * holder's last child.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using Malee;

/// <summary>
/// Keeps the current level in the static Konstante.magazineLevel, which other classes share. It
/// also sets the Konstante flags omoguciSlikanjeZaMagazin, nemaViseMagazina and promenioOutFit; of
/// these, this class reads back only nemaViseMagazina.
/// </summary>
public class MagazinesKontroler : MonoBehaviour
{

	/// <summary>
	/// One magazine as set in the inspector: its unlock wait, its cover texture, the wardrobe item
	/// it offers per category, its bundle price, its collection and its frame style. Only
	/// noviMagazin is changed at runtime by this class.
	/// </summary>
	[System.Serializable]
	public class PodesavanjaMagazina
	{
		public string imeMagazina;    // Za slucaj da nesto treba da se menja za odredjen magazin po imenu
		/// <summary>
		/// Seconds to wait before this entry unlocks. It is the default remaining time when nothing
		/// is saved for the level, and the denominator of the progress bar once the countdown
		/// starts.
		/// </summary>
		public float vremeOtkljcuvanja;  // Vreme otkljucavanja novog magazina
		/// <summary>
		/// Appended to pathToResourcesMagazines and loaded with Resources.Load as a Texture2D for
		/// the photo room cover and the gallery slot.
		/// </summary>
		public string imeTekstureMagazina;    // Bice prikazan kada se otkljuca magazin

		/// <summary>
		/// Gate for the category 0 button shown after the photo: the button appears only when this
		/// is true and ociIndex is not -1. The same pairing holds for dobijaKrzno with category 1,
		/// dobijaKostim 2, dobijaOutFit 3, dobijaNaocare 4, dobijaFrizuru 5 and dobijaCipele 7.
		/// </summary>
		public bool dobijaOci;
		/// <summary>
		/// Item index for category 0 passed to DressCharacter; -1 means the entry offers nothing in
		/// that category, so the bundle purchase and the button setup skip it.
		/// </summary>
		[HeaderAttribute ("----------------------")]
		public int ociIndex = -1;

		public bool dobijaKrzno;
		/// <summary>
		/// Item index for category 1; -1 means none.
		/// </summary>
		[HeaderAttribute ("----------------------")]
		public int krznoIndex = -1;

		public bool dobijaKostim;
		/// <summary>
		/// Item index for category 2; -1 means none.
		/// </summary>
		[HeaderAttribute ("----------------------")]
		public int kostimIndex = -1;

		public bool dobijaOutFit;
		/// <summary>
		/// Item index for category 3; -1 means none.
		/// </summary>
		[HeaderAttribute ("----------------------")]
		public int outFitIndex = -1;

		public bool dobijaNaocare;
		/// <summary>
		/// Item index for category 4; -1 means none.
		/// </summary>
		[HeaderAttribute ("----------------------")] 
		public int naocareIndex = -1;
    
		public bool dobijaFrizuru;
        /// <summary>
        /// Item index for category 5. KupiSveIteme and PodesiDugmicePosleSlikanja skip both -1 and
        /// -100 here.
        /// </summary>
        [HeaderAttribute ("----------------------")] 
		public int frizuraIndex = -1;

        /// <summary>
        /// Item index for category 7; -1 and -100 are skipped the same way as for category 5. No
        /// entry field feeds category 6.
        /// </summary>
        [HeaderAttribute ("----------------------")] 
		public int cipelaIndex;   
		public bool dobijaCipele;
        
        /// <summary>
        /// Price shown on BuyFullLookDuggme for buying the whole look; -1 keeps that button hidden.
        /// </summary>
        [HeaderAttribute ("----------------------")] 
        [HeaderAttribute ("CenaSaPopustom")] 
		public int cenaSaPopustom;

        /// <summary>
        /// Set true when the magazine is photographed and cleared when its collection is viewed. It
        /// is saved as part of a bool array on exit and restored in Awake, and
        /// PrebojMagazineKojiNisuVidjeni counts it for the badge.
        /// </summary>
        [HeaderAttribute ("----------------------")] 
        public bool noviMagazin;

        /// <summary>
        /// Collection of the entry; picks which holder shows its cover and which completion count
        /// it adds to.
        /// </summary>
        public VrstaMagazina vrstaMag;

        /// <summary>
        /// Frame style; Golden, Platinium and Special switch on child 1, 2 and 3 of the entry's
        /// gallery slot.
        /// </summary>
        public TipRama tipRama;
	}


	/// <summary>
	/// Concrete subclass so the inspector can serialize Malee's generic ReorderableArray; it is
	/// indexed and sized like an array through Length.
	/// </summary>
	[System.Serializable]
	public class PodesavanjaMagazinaFinal : ReorderableArray<PodesavanjaMagazina>{

	}

    /// <summary>
    /// Declaration order matters: each value's position, 0 to 8, is the category number used by
    /// SetujVidjeneMagazinePoKategoriji, VratiIndeksKolekcijePrvogNovogMagazina,
    /// PokupiNagraduZaKoleckiju and the reward table.
    /// </summary>
    public enum VrstaMagazina{Diva, Elegance, Paris, Summer, Spring, Party, Romance, RedCarpet, BeautyCat}

    public enum TipRama{Golden, Platinium, Special}
     
	/// <summary>
	/// Ordered list of all magazines, where the index is the level. Konstante.magazineLevel
	/// therefore both counts photographed magazines and points at the one being unlocked.
	/// Reordering the list changes which saved PlayerPrefs keys belong to which entry.
	/// </summary>
	[Reorderable]
	public PodesavanjaMagazinaFinal podMagazina;

	/// <summary>
	/// Carries out purchases, price and button-type lookups, and the photo-shoot outfit, given the
	/// category and item index stored in an entry.
	/// </summary>
	public DressCharacter dressLogic;
    /// <summary>
    /// Credited with the diamonds of a completed collection's reward.
    /// </summary>
    public CoinsKontroler kontrolerNovcica;
    /// <summary>
    /// Opens the completion dialog, the collection dialog and the first-time dialog after the
    /// purchase buttons.
    /// </summary>
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public KontrolaAnimacija animacije;

	/// <summary>
	/// Concatenated with imeTekstureMagazina with no separator added, so the trailing slash is
	/// needed.
	/// </summary>
	private string pathToResourcesMagazines = "Magazini/";    // Putanja do texture slika za magazine

	/// <summary>
	/// Seconds until the current level unlocks. It is saved under "PreostaloVreme" plus the level
	/// on exit, reduced by offline seconds on load, decremented each tick, and set to 0 on unlock.
	/// </summary>
	private float preostaloVreme;  // Vreme koje je ostalo do otkljucavanja magazina

	/// <summary>
	/// Countdown text written each tick as MM:SS, or HH:MM:SS from one hour up.
	/// </summary>
	public Text tajmerTXT;
    /// <summary>
    /// Current skip price in diamonds, rewritten each tick.
    /// </summary>
    public Text priceDiamondsText;
	/// <summary>
	/// Turned on by OtkljucajMagazin and by ProveriIUkljuciTajmer when the level is unlocked but
	/// not photographed; turned off by SlikaoSe and by each state check.
	/// </summary>
	public GameObject notif;       // Odnosi se na magazin koji cekaju da se slikaju

    /// <summary>
    /// Shown on the first unlock only, guarded by the RukaOtkljucanMagazinTut key; Start and
    /// PrebojMagazineKojiNisuVidjeni hide it.
    /// </summary>
    public GameObject rukaMagazin; // Ruka koja se pojavi kada se magazin otkljuca prvi put

	/// <summary>
	/// OtkljucajMagazin refreshes this room's state only when the room is visible and no purchase
	/// button is showing.
	/// </summary>
	public PhotoSesionSoba fotoSoba;
    /// <summary>
    /// Progress bar that receives values from 0 to 100: a live value each tick, 100 once unlocked,
    /// and 0 when a check resets it or no levels remain.
    /// </summary>
    public DugmeSoba fotoSobaBar;

	/// <summary>
	/// Receives the cover of the magazine just photographed in SlikaoSe.
	/// </summary>
	public RawImage magazinMat;  // Prikazuje se u foto sobi

	/// <summary>
	/// Denominator of the progress value; only ProveriIUkljuciTajmer sets it, right before it
	/// starts the repeating timer.
	/// </summary>
	float fullTimeforUnlock;    // Vreme do otkljucavanja magazina
	// Za tajmer
	float hour = 00;
	float min = 0;
	float sec = 0;

	// Ostalo
	public GameObject KrznaDuggme;
	public GameObject OutFitiDuggme;
	public GameObject KapeKoseDuggme;
	public GameObject OciDuggme;
	public GameObject KostimiDuggme;
	public GameObject NaocareDuggme;
    public GameObject CipeleDuggme;
    public GameObject BuyFullLookDuggme;

    /// <summary>
    /// Badge whose first child holds the unseen count; it is active only when at least one entry
    /// has noviMagazin set.
    /// </summary>
    public GameObject notifNevidjeniMag;   // Broj novih magazina koji nisu vidjeni, za sve kolekcije zajedno

    /// <summary>
    /// Set true in Start. Until then OnApplicationPause ignores pause and resume, so no state check
    /// runs before Start has checked the level bound.
    /// </summary>
    private bool pauza;

    /// <summary>
    /// Activated when the diamonds of a completed collection are paid out.
    /// </summary>
    public GameObject animacijaDijamanata;

    // Za svaku kolekciju odradjujemo broj novih magazina koji nisu vidjeni
    
    // DIVA
    [HeaderAttribute ("----------------------")]
    public Transform magazinHolderDiva;
    /// <summary>
    /// Set true by PodesiKojeKolekcijeSuIspunjene once every Diva entry lies below magazineLevel;
    /// nothing in this class sets it back to false. Each holder's children are cover slots in the
    /// list order of that collection's entries, and the last child is kept for the collection
    /// reward. The other eight holder and flag pairs below work the same way.
    /// </summary>
    public bool ispunjenaDivaKolekcija;

    [HeaderAttribute ("----------------------")]
    public Transform magazinHolderElegance;
    public bool ispunjenaEleganceKolekcija;

     [HeaderAttribute ("----------------------")]
    public Transform magazinHolderParis;
    public bool ispunjenaParisKolekcija;

    [HeaderAttribute ("----------------------")]
    public Transform magazinHolderSummer;
    public bool ispunjenaSummerKolekcija;

    [HeaderAttribute ("----------------------")]
    public Transform magazinHolderSpring;
    public bool ispunjenaSpringKolekcija;

    [HeaderAttribute ("----------------------")]
    public Transform magazinHolderParty;
    public bool ispunjenaPartyKolekcija;

    [HeaderAttribute ("----------------------")]
    public Transform magazinHolderRomance;
    public bool ispunjenaRomanceKolekcija;

    [HeaderAttribute ("----------------------")]
    public Transform magazinHolderRedCarpet;
    public bool ispunjenaRedCarpetKolekcija;

    [HeaderAttribute ("----------------------")]
    public Transform magazinHolderBeatyCat;
    public bool ispunjenaBeautyCatKolekcija;

    /// <summary>
    /// Diamond reward per collection, indexed by VrstaMagazina position: Diva gets 50 and BeautyCat
    /// 130. The same table feeds both the payout and the "+N" labels.
    /// </summary>
    int [] reward = new int[]{50, 60, 70, 80, 90, 100, 110, 120, 130};

    /// <summary>
    /// Restores unseen flags and reads the saved level. Photographing is disabled until
    /// ProveriIUkljuciTajmer or OtkljucajMagazin decides the level is unlocked.
    /// </summary>
    void Awake ()
	{

		// Applies saved noviMagazin flags over the inspector values; see PodesiStanjaMagazina for
		// how false and missing entries are handled.
		PodesiStanjaMagazina(); // Zapamtio sam aktivnost novih magazina kada korisnik udje u aplikaciju i kasnije ih podesavam

		Konstante.omoguciSlikanjeZaMagazin = false;
		// Defaults to 0 on a fresh install, which is the first entry of podMagazina.
		Konstante.magazineLevel = PlayerPrefs.GetInt ("MagazinLevel", 0);

		// Proveri da li si na novom bilkdu i da li si otkljucao neki magazin, 
		if (!PlayerPrefs.HasKey ("podesiMagazineZaUpdate")) {
			// One-time migration. The first run without this key marks every level below the saved
			// level as both unlocked and photographed, so ProveriIUkljuciTajmer treats them as
			// done. Only the presence of a key is checked later, never the stored string. Example:
			// a saved level of 3 writes the flags for levels 0, 1 and 2.
			PlayerPrefs.SetString ("podesiMagazineZaUpdate", "sss");
			// odi kroz magazine do kojih si dosao
			for (int i = 0; i < Konstante.magazineLevel; i++) {
				PlayerPrefs.SetString ("OtkljucanMagazin" + i.ToString (), "sss");
				PlayerPrefs.SetString ("SlikaoSeZaMagazin" + i.ToString (), "sss");
			}
		}
     }

	/// <summary>
	/// Also runs when the object is disabled or the scene unloads, so the exit time and remaining
	/// seconds are saved then as well.
	/// </summary>
	void OnDisable ()
	{
		ZapamtiStanjeTajmeraNaIzlazu ();
	}

	/// <summary>
	/// Zapamti vreme kada je korisnik napustio aplikaciju
	/// </summary>
	void ZapamtiStanjeTajmeraNaIzlazu (){   // Kada korisnik napusti aplikaciju

        // Saves every entry's noviMagazin as one bool array.
        ZapamtiStanjeMagazina();  // Zapamtio sam do koje grupe magazina je stao, koje prikazati

		// Stored as DateTime.ToBinary text, which ProveriVremeVanAplikacije parses back and
		// subtracts from now. Together with the remaining seconds saved under the current level,
		// this lets the countdown keep running while the app is closed.
		PlayerPrefs.SetString ("StaroVremeIzlazMagazini", System.DateTime.Now.ToBinary ().ToString ());

		// Zapamti stanje u kom je tajmer bio
		PlayerPrefs.SetFloat ("PreostaloVreme" + Konstante.magazineLevel.ToString (), preostaloVreme);
	}

	/// <summary>
	/// Hides the tutorial hand, enables pause handling and recomputes completed collections. It
	/// then either flags that no levels remain or resumes the timer. The bound check must come
	/// first, because ProveriIUkljuciTajmer indexes podMagazina at the current level: with 5
	/// entries, level 5 takes the first branch.
	/// </summary>
	void Start ()
	{

		rukaMagazin.SetActive (false);
        pauza = true;
        PodesiKojeKolekcijeSuIspunjene();

		if (Konstante.magazineLevel > podMagazina.Length - 1) {    // Nema vise magazina za otkljucavanje
			Debug.Log ("Nema vise magazina");
			fotoSobaBar.PodesiProgress (0);
			Konstante.nemaViseMagazina = true;
		} else {   // Proveravam da li je aktivan tajmer i da li ide paljenje neckog magazina
			ProveriIUkljuciTajmer ();
		}

	}

	/// <summary>
	/// Razlika izmedju vremena u aplikaciji i van aplikacije
	/// </summary>
	private void ProveriVremeVanAplikacije (){

		// Subtracts the whole seconds elapsed since the saved exit time from preostaloVreme, so
		// the result can drop below zero. The caller treats any value of 0 or less as time already
		// run out.
		DateTime datTimeNow = DateTime.Now;
		// With no saved exit time the default is now, which gives an offline span of 0. Example:
		// an exit saved at 10:00:00 and a load at 10:05:30 remove 330 seconds.
		long ctr = Convert.ToInt64 (PlayerPrefs.GetString ("StaroVremeIzlazMagazini", DateTime.Now.ToBinary ().ToString ()));

		DateTime oldDate = DateTime.FromBinary (ctr);

		TimeSpan timeOffline = datTimeNow.Subtract (oldDate);

		// The cast truncates the fractional second. A clock set backwards gives a negative span,
		// which adds time.
		int timeOfflineSec = (int)timeOffline.TotalSeconds;

		Debug.Log ("ProveriVremeVanAplikacije Magazini: " + timeOfflineSec);

		preostaloVreme = preostaloVreme - timeOfflineSec;

	}

	// Proverava da li je tajmer aktivan i koliko je vremena ostalo za otkljucavanje
	private void ProveriIUkljuciTajmer (){

        // Resets the room to the locked state first; the branches below turn the bar, notification
        // and photo permission back on when the level is already unlocked.
        fotoSobaBar.PodesiProgress(0);
		notif.SetActive (false);
		Konstante.omoguciSlikanjeZaMagazin = false;

		// Stops any running countdown before a new one may start, so repeated calls, for example
		// on every resume, never stack two ticks per second.
		CancelInvoke ("TajmerMagazini");     // Pauziraj tajmer

		// magazineLevel must be a valid index here, and every caller checks the bound first.
		// Without a saved value, the entry's full unlock time is used.
		preostaloVreme = PlayerPrefs.GetFloat ("PreostaloVreme" + Konstante.magazineLevel.ToString (), podMagazina[Konstante.magazineLevel].vremeOtkljcuvanja);
		// Must follow the load above, since it subtracts from the loaded value.
		ProveriVremeVanAplikacije ();   // Koliko je vremena proslo van aplikacije

		Debug.Log ("Preostalo vreme za magazin : " + Konstante.magazineLevel + " je: " + preostaloVreme);

		// First branch: time ran out and the level is not yet marked unlocked, so it unlocks now.
		// Second branch: neither unlocked nor photographed, so the countdown starts with its first
		// tick one second from now. Third branch: unlocked but not photographed, so the photo is
		// offered again. A level marked both unlocked and photographed matches none of the three
		// and keeps the reset state.
		if (preostaloVreme <= 0 && !PlayerPrefs.HasKey ("OtkljucanMagazin" + Konstante.magazineLevel.ToString ())) {    // Ovde se odradjuje proveravanje da li si otkljucao novi magazin posle izlaska iz aplikacije
			OtkljucajMagazin ();
		} 
		else if (!PlayerPrefs.HasKey ("OtkljucanMagazin" + Konstante.magazineLevel.ToString ()) && !PlayerPrefs.HasKey ("SlikaoSeZaMagazin" + Konstante.magazineLevel.ToString ())) {    // Ovde paly tajmer za  AKTIVAN magazin
			Debug.Log ("Palim tajmer za magazin: " + Konstante.magazineLevel);

			// Uses the full configured time rather than the remaining time, so after a restart the
			// bar still shows progress measured from the start of the level.
			fullTimeforUnlock = podMagazina[Konstante.magazineLevel].vremeOtkljcuvanja;   

			InvokeRepeating ("TajmerMagazini", 1.0f, 1.0f);    // Pali tajmer
		}
		else if (!PlayerPrefs.HasKey ("SlikaoSeZaMagazin" + Konstante.magazineLevel.ToString ())) {
			// Magazin je otkljucan, ali korisnik se nije slikao za obecan magazin
			// Ako si se slikao, onda si automatski prosao nivo, pa nece se desiti ova metoda
			fotoSobaBar.PodesiProgress (100);
			Konstante.omoguciSlikanjeZaMagazin = true;
			notif.SetActive (true);

			Debug.Log ("Jos uvek se nije slikao u magazinu: " + Konstante.magazineLevel);
		}

	}

	/// <summary>
	/// Ovo pokaleij ako se slikao
	/// </summary>
	public void SlikaoSe (){

		// Completes the current level after the photo. It shows the level's cover, marks it
		// unseen, records the photo, advances and saves the level, and refreshes collection
		// completion and the unseen badge. It then either stops at the end of the list or starts
		// the next countdown.
		Debug.Log ("Slikao se za magazin: " + Konstante.magazineLevel);

		// Loaded before the level is incremented, so it is the cover of the magazine just
		// photographed.
		magazinMat.texture = Resources.Load (pathToResourcesMagazines + podMagazina[Konstante.magazineLevel].imeTekstureMagazina) as Texture2D;

        // Marked unseen so the gallery badge counts it until its collection is opened.
        podMagazina[Konstante.magazineLevel].noviMagazin = true;  
        
		notif.SetActive (false);

		// Written before the increment, so the flag belongs to the photographed level.
		PlayerPrefs.SetString ("SlikaoSeZaMagazin" + Konstante.magazineLevel.ToString (), "sss");

		Konstante.magazineLevel++;
		PlayerPrefs.SetInt ("MagazinLevel",Konstante.magazineLevel);

        // Must follow the increment, since it counts entries below magazineLevel.
        PodesiKojeKolekcijeSuIspunjene();
		PrebojMagazineKojiNisuVidjeni();

		// Example: with 9 entries, photographing level 8 raises the level to 9, which is past the
		// last index. No countdown starts, and the return also skips the analytics event below.
		if (Konstante.magazineLevel > podMagazina.Length - 1) {    // Nema vise magazina za otkljucavanje
			Debug.Log ("Nema vise magazina");
			fotoSobaBar.PodesiProgress (0);
			Konstante.nemaViseMagazina = true;
			return;
		} 
		else {

            // Sets the next level's full time and saves it together with the current exit time, so
            // ProveriIUkljuciTajmer reads it back with almost no offline seconds subtracted.
            preostaloVreme = podMagazina[Konstante.magazineLevel].vremeOtkljcuvanja;

			ZapamtiStanjeTajmeraNaIzlazu ();

			Debug.Log ("Vreme otkljucavanje sledeceg magazina: " + Konstante.magazineLevel +" : "+ preostaloVreme);

			ProveriIUkljuciTajmer ();
		}

		// Ovo je za KPI, da li se korisnici slikaju, da li su zainteresovani i jel svako sledeci sve manje i manje se slika?
		if(GameObject.Find("Komunikacija")!= null){
			// The event name carries the already incremented level. The object is looked up by
			// name, and the event is skipped when it is absent.
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().LogujFlurryDogadjaj ("photoshooting_magazine_" + Konstante.magazineLevel.ToString ());
		}
		 
	}


	/// <summary>
	/// Ovo se zove kada se magazin otvori po prvi put
	/// </summary>
	public void OtkljucajMagazin (){

		// Saving 0 and the unlock flag makes a later load take the third branch of
		// ProveriIUkljuciTajmer, even if the app closes right after. Besides the timer and the
		// state check, this method is public, so other classes may call it too.
		PlayerPrefs.SetFloat ("PreostaloVreme" + Konstante.magazineLevel.ToString (), 0);
		PlayerPrefs.SetString ("OtkljucanMagazin" + Konstante.magazineLevel.ToString (), "sss");

		// Allows the photo and shows the waiting notification at once, even when the photo room is
		// not open.
		Konstante.omoguciSlikanjeZaMagazin = true;
		notif.SetActive (true);

		CancelInvoke ("TajmerMagazini");     // Zaustavi tajmer, on se zove u svakoj sekundi, samo u slucaju da ode mimo tajmera
		preostaloVreme = 0;
		fotoSobaBar.PodesiProgress (100);

		// The room is refreshed only when it is visible, no purchase button is showing and its
		// tajmer3DStolica object is active; otherwise its state is left untouched here.
		if (fotoSoba.gameObject.activeInHierarchy && !SobaPodesenaZaKupovinu() && fotoSoba.tajmer3DStolica.activeInHierarchy)
			fotoSoba.PodesiStanjeSobe ();    // Ako ne1 gleda u ekran, uradice se ovaj regulisanje kad se vrati

        // The hand hint appears on the first unlock only, and the key is written immediately.
        if(!PlayerPrefs.HasKey("RukaOtkljucanMagazinTut")){  
            rukaMagazin.SetActive(true);
            PlayerPrefs.SetString("RukaOtkljucanMagazinTut", "sss");
        }
        

		Debug.Log ("OtkljucanMagazin: " + Konstante.magazineLevel);
	}

    void Update () {}

	/// <summary>
	/// Tajmer za magazine
	/// </summary>
	void TajmerMagazini (){

		// Runs once per second through InvokeRepeating. Unlock fires only when the value drops
		// below zero, so a level loaded with 60 seconds unlocks on the 61st tick.
		preostaloVreme--;

		// Ako je isteklo vreme magazina zove se OtkljucajMagazin, 
		if (preostaloVreme < 0) {
			preostaloVreme = 0;    // Preusmeri vreme tako da ne ode u negativne vrednosti

			// OtkljucajMagazin also cancels the invoke and zeroes the time, and the formatting
			// below still runs this tick, showing 00:00 and a full bar.
			OtkljucajMagazin ();

			CancelInvoke ("TajmerMagazini");     // Zaustavi tajmer

		}

		// Example: 3725 seconds gives 1 hour, 2 minutes and 5 seconds, shown as 01:02:05; 125
		// seconds has no hour and shows 02:05.
		int intPreostaloVreme = Mathf.CeilToInt(preostaloVreme);

		hour = (intPreostaloVreme/3600);
		min = (intPreostaloVreme/60)%60;
		sec = intPreostaloVreme%60;

		// The hour part appears only from 3600 seconds up.
		if (hour >= 1) {
			tajmerTXT.text = string.Format ("{0:00}:{1:00}:{2:00}", hour, min, sec);
		} else {
			tajmerTXT.text = string.Format ("{0:00}:{1:00}", min, sec);
		}
       
        // Fraction of time still left, so the progress is its complement: 300 seconds left of 1200
        // gives 0.25 and a bar value of 75.
        float f = preostaloVreme / fullTimeforUnlock;     
		fotoSobaBar.PodesiProgress ((1 - f) * 100);    

        // The cast truncates: 1500 seconds gives 2.5 + 1, shown as 3, and anything under 600
        // seconds costs 1.
        int trenutnaCenaMagazin = (int)((preostaloVreme/600)+1);  // Za svakih 10 minuta preostalog vremena cena raste za jedan dijamant
         
        priceDiamondsText.text = trenutnaCenaMagazin.ToString();
            
	}

	/// <summary>
	/// Vraca vreme do otkljucavanja magazina, ako je vrednost -1 magazini se ne mogu otkljucati vise
	/// </summary>
	/// <returns>The time to unlock magazin.</returns>
	public float VratiVremeDoOtkljucavanjaMagazina (){
		// -1 means every magazine is done; otherwise it returns the live countdown value, which is
		// 0 once the level unlocks.
		if (!Konstante.nemaViseMagazina) {
			return preostaloVreme;
		} else {
			return -1;
		}
	}

	/// <summary>
	/// Kupi sve iteme na magazinu, uzima podatke iz podesavanja magazina
	/// </summary>
	public void KupiSveIteme(){
        
        // Reads the entry at magazineLevel - 1, the magazine just photographed, so at least one
        // level must be completed. Each local feeds the category in its BuyItem call below:
        // category 0 gets ociIndex, 1 krznoIndex, 2 kostimIndex, 3 outFitIndex, 4 naocareIndex, 5
        // frizuraIndex and 7 cipelaIndex. The price and button methods use the same mapping.
        int outFitIndeks = podMagazina[Konstante.magazineLevel - 1].ociIndex;
		int ociIndeks = podMagazina[Konstante.magazineLevel - 1].krznoIndex;
		int krznoIndeks = podMagazina[Konstante.magazineLevel - 1].kostimIndex;
		int kostimIndeks = podMagazina[Konstante.magazineLevel - 1].outFitIndex;
        int naocareIndeks = podMagazina[Konstante.magazineLevel - 1].naocareIndex;
        int frizuraIndeks = podMagazina[Konstante.magazineLevel - 1].frizuraIndex;
        int cipelaIndeks = podMagazina[Konstante.magazineLevel - 1].cipelaIndex;
        
        // -1 marks a category the entry does not offer, and no purchase is made for it. Only the
        // index is checked here, not the dobija flags.
        if (outFitIndeks != -1)
            dressLogic.BuyItem (0, outFitIndeks);

		if (ociIndeks != -1)
			dressLogic.BuyItem (1, ociIndeks);

		if (krznoIndeks != -1)
			dressLogic.BuyItem (2, krznoIndeks);

		if (kostimIndeks != -1)
			dressLogic.BuyItem (3, kostimIndeks);
        
        if (naocareIndeks != -1)
            dressLogic.BuyItem (4, naocareIndeks);

        // Hair and shoes also skip -100.
        if (frizuraIndeks != -1 && frizuraIndeks != -100)
            dressLogic.BuyItem (5, frizuraIndeks);

        if (cipelaIndeks != -1 && cipelaIndeks != -100)
            dressLogic.BuyItem (7, cipelaIndeks);
        
		// Podesio da se dugmad iskljuce
		BuyFullLookDuggme.SetActive (false);
		// Every purchase button is hidden once the whole look is bought.
		OciDuggme.SetActive (false);
		KrznaDuggme.SetActive (false);
		KostimiDuggme.SetActive (false);
		OutFitiDuggme.SetActive (false); 
		NaocareDuggme.SetActive (false);
		KapeKoseDuggme.SetActive (false);
        CipeleDuggme.SetActive (false);

        // Only sets the flag; other code reads it to learn that the outfit changed.
        Konstante.promenioOutFit = true;
	}

	/// <summary>
	/// Koji je pojedinacni item kupljen, kategorija je koja kategorija je u pitanju
	/// </summary>
	/// <param name="kategorija">Kategorija.</param>
	public void KupiItem(int kategorija){

		// Buys one item of the just-photographed magazine by category number and hides that
		// category's button. Numbers other than 0 to 5 and 7 buy nothing, but the bundle check
		// below and the flag still run.
		int outFitIndeks = podMagazina[Konstante.magazineLevel - 1].ociIndex;
		int ociIndeks = podMagazina[Konstante.magazineLevel - 1].krznoIndex;
		int krznoIndeks = podMagazina[Konstante.magazineLevel - 1].kostimIndex;
		int kostimIndeks = podMagazina[Konstante.magazineLevel - 1].outFitIndex;
        int naocareIndeks = podMagazina[Konstante.magazineLevel - 1].naocareIndex;
        int frizuraIndeks = podMagazina[Konstante.magazineLevel - 1].frizuraIndex;
        int cipelaIndeks = podMagazina[Konstante.magazineLevel - 1].cipelaIndex;
        
		if (kategorija == 0) {
			dressLogic.BuyItem (kategorija, outFitIndeks);
			OciDuggme.SetActive (false);
		} else if (kategorija == 1) {
			dressLogic.BuyItem (kategorija, ociIndeks);
			KrznaDuggme.SetActive (false);
		} else if (kategorija == 2) {
			dressLogic.BuyItem (kategorija, krznoIndeks);
			KostimiDuggme.SetActive (false);
		} else if (kategorija == 3) {
			dressLogic.BuyItem (kategorija, kostimIndeks);
			OutFitiDuggme.SetActive (false);
		} else if (kategorija == 4) {
            dressLogic.BuyItem (kategorija, naocareIndeks);
            NaocareDuggme.SetActive (false);
        } else if (kategorija == 5) {
            dressLogic.BuyItem (kategorija, frizuraIndeks);
            KapeKoseDuggme.SetActive (false);
        } else if (kategorija == 7) {
            dressLogic.BuyItem (kategorija, cipelaIndeks);
            CipeleDuggme.SetActive (false);
        }
        
		// The bundle button disappears once no single-item button is left.
		// DaLiJeAktivnoBiloKojeDugmeZaItem leaves BuyFullLookDuggme out of its test, and
		// activeInHierarchy also reads false when a parent object is inactive.
		if (!DaLiJeAktivnoBiloKojeDugmeZaItem ()) {
			BuyFullLookDuggme.SetActive (false);
		}
        
        Konstante.promenioOutFit = true;
      
    }

	/// <summary>
	/// Kada se otvori kamera, default se uzimaju itemi da se ne bi videli prethodno postavljeni
	/// </summary>
	public void PodesiGarderobuZaTrenutniMagazin (){   // Samo za OtvoriKameru

		// Dresses the character for the level currently being unlocked, not for the one already
		// photographed. It therefore indexes podMagazina at magazineLevel itself, and the bound
		// check must come first.
		if (Konstante.magazineLevel > podMagazina.Length - 1) {    // Nema vise magazina za otkljucavanje
			Debug.Log ("Nema vise magazina");
			Konstante.nemaViseMagazina = true;
		} else {
			// Setovao sam first da se sva dugmad ugase, kako bi se izabrala samo jedna, posto se ovde biraju default iteme

			OciDuggme.SetActive (false);
			// All purchase buttons are hidden so none from the previous photo stays visible while
			// the default items are worn.
			KrznaDuggme.SetActive (false);
			KostimiDuggme.SetActive (false);
			OutFitiDuggme.SetActive (false);
			NaocareDuggme.SetActive (false);
			KapeKoseDuggme.SetActive (false);
            CipeleDuggme.SetActive (false);
			BuyFullLookDuggme.SetActive (false);
        
			// Passed to PodesiGarderobuZaFotoSobu in field order oci, krzno, kostim, outFit,
			// naocare, frizura, cipela, with -1 and -100 passed through unchanged.
			int outFitIndeks = podMagazina[Konstante.magazineLevel].ociIndex;
			int ociIndeks = podMagazina[Konstante.magazineLevel].krznoIndex;
			int krznoIndeks = podMagazina[Konstante.magazineLevel].kostimIndex;
			int kostimIndeks = podMagazina[Konstante.magazineLevel].outFitIndex;
            int naocareIndeks = podMagazina[Konstante.magazineLevel].naocareIndex;
            int frizuraIndeks = podMagazina[Konstante.magazineLevel].frizuraIndex;
            int cipelaIndeks = podMagazina[Konstante.magazineLevel].cipelaIndex;

			dressLogic.PodesiGarderobuZaFotoSobu (outFitIndeks, ociIndeks, krznoIndeks, kostimIndeks,
			                                      naocareIndeks, frizuraIndeks, cipelaIndeks);

		}
	}
    
    
    /// <summary>
    /// Vraca cenu elementa koji je trazen
    /// </summary>
    /// <returns>The price for item.</returns>
    /// <param name="kategorija">Kategorija.</param>
    public int VratiCenuElementa(int kategorija){

        // Same category mapping as KupiItem, but with local names that match their fields. Prices
        // come from DressCharacter for the magazine at magazineLevel - 1.
        int ociIndeks = podMagazina[Konstante.magazineLevel - 1].ociIndex;
        int krznoIndeks = podMagazina[Konstante.magazineLevel - 1].krznoIndex;
        int kostimIndeks = podMagazina[Konstante.magazineLevel - 1].kostimIndex;
        int outFitIndeks = podMagazina[Konstante.magazineLevel - 1].outFitIndex;
        int naocareIndeks = podMagazina[Konstante.magazineLevel - 1].naocareIndex;
        int frizuraIndeks = podMagazina[Konstante.magazineLevel - 1].frizuraIndex;
        int cipelaIndeks = podMagazina[Konstante.magazineLevel - 1].cipelaIndex;

        if(kategorija == 0){
            return dressLogic.ReturnPriceForItem(kategorija, ociIndeks);
        }
        else if(kategorija == 1){
            return dressLogic.ReturnPriceForItem(kategorija, krznoIndeks);
        }
        else if(kategorija == 2){
            return dressLogic.ReturnPriceForItem(kategorija, kostimIndeks);
        }
        else if(kategorija == 3){
            return dressLogic.ReturnPriceForItem(kategorija, outFitIndeks);
        }
        else if(kategorija == 4){
            return dressLogic.ReturnPriceForItem(kategorija, naocareIndeks);
        }
        else if(kategorija == 5)   {
            return dressLogic.ReturnPriceForItem(kategorija, frizuraIndeks);
        }
        else if(kategorija == 7)    {
            return dressLogic.ReturnPriceForItem(kategorija, cipelaIndeks);
        }
        // Category 6 and any unknown number cost 0.
        return 0;
    }


	/// <summary>
	/// Vracenu cenu elementa sa POPUSTOM
	/// </summary>
	/// <returns>The price for item.</returns>
	public int VratiCenuElementaSaPopustom(){
		// Nema potrebe da se pretrazuju preko nacina kupovine, ovde je dovoljno samo
		// proveriti preko MagazinesKontroler, da li se dobija pojedinacni item ili pun set

        return podMagazina [Konstante.magazineLevel - 1].cenaSaPopustom;
	}

	/// <summary>
	/// Vraca nacin kupoivne, da li je reklama ili obican item
	/// </summary>
	/// <returns>The nacin kupovine.</returns>
	/// <param name="kategorija">Kategorija.</param>
	public int VratiNacinKupovine(int kategorija){

		// Same lookup as VratiCenuElementa, but it asks DressCharacter for the button type, the
		// value PodesiDugmicePosleSlikanja hands to UpaliDugme.
		int ociIndeks = podMagazina[Konstante.magazineLevel - 1].ociIndex;
		int krznoIndeks = podMagazina[Konstante.magazineLevel - 1].krznoIndex;
		int kostimIndeks = podMagazina[Konstante.magazineLevel - 1].kostimIndex;
		int outFitIndeks = podMagazina[Konstante.magazineLevel - 1].outFitIndex;
		int naocareIndeks = podMagazina[Konstante.magazineLevel - 1].naocareIndex;
		int frizuraIndeks = podMagazina[Konstante.magazineLevel - 1].frizuraIndex;
        int cipelaIndeks = podMagazina[Konstante.magazineLevel - 1].cipelaIndex;

		if(kategorija == 0){
			return dressLogic.ReturnButtonType(kategorija, ociIndeks);
		}
		else if(kategorija == 1){
			return dressLogic.ReturnButtonType(kategorija, krznoIndeks);
		}
		else if(kategorija == 2){
			return dressLogic.ReturnButtonType(kategorija, kostimIndeks);
		}
		else if(kategorija == 3){
			return dressLogic.ReturnButtonType(kategorija, outFitIndeks);
		}
		else if(kategorija == 4){
			return dressLogic.ReturnButtonType(kategorija, naocareIndeks);
		}
		else if(kategorija == 5){
			return dressLogic.ReturnButtonType(kategorija, frizuraIndeks);
		}
        else if(kategorija == 7){
            return dressLogic.ReturnButtonType(kategorija, cipelaIndeks);
        }
		// Unknown categories return 0.
		return 0;
	}

	/// <summary>
	/// Kad se korisnik slika prilagodjavaju se texture kupnje dugmica u foto sobi 
	/// </summary>
	public void PodesiDugmicePosleSlikanja (){

		// The guard allows magazineLevel to equal Length: after the last photo the level is one
		// past the end, and the photographed entry is Length - 1. The method still needs a level
		// of at least 1.
		if (Konstante.magazineLevel > podMagazina.Length) {    // Nema magazina za koji se slikao (slikani je magazineLevel - 1)
			Debug.Log ("Nema vise magazina");
			Konstante.nemaViseMagazina = true;
		} else {

			Debug.Log ("PodesiDugmicePosleSlikanja: " + Konstante.magazineLevel);

			// Same mapping as the buy methods: OciDuggme uses ociIndex for category 0, KrznaDuggme
			// krznoIndex for 1, KostimiDuggme kostimIndex for 2, OutFitiDuggme outFitIndex for 3,
			// NaocareDuggme naocareIndex for 4, KapeKoseDuggme frizuraIndex for 5 and CipeleDuggme
			// cipelaIndex for 7.
			int outFitIndeks = podMagazina[Konstante.magazineLevel - 1].ociIndex;
			int ociIndeks = podMagazina[Konstante.magazineLevel - 1].krznoIndex;
			int krznoIndeks = podMagazina[Konstante.magazineLevel - 1].kostimIndex;
			int kostimIndeks = podMagazina[Konstante.magazineLevel - 1].outFitIndex;
			int naocareIndeks = podMagazina[Konstante.magazineLevel - 1].naocareIndex;
			int frizuraIndeks = podMagazina[Konstante.magazineLevel - 1].frizuraIndex;
            int cipelaIndeks = podMagazina[Konstante.magazineLevel - 1].cipelaIndex;

			// Everything is hidden first, and the offered buttons then reappear one after another.
			OciDuggme.SetActive (false);
			KrznaDuggme.SetActive (false);
			KostimiDuggme.SetActive (false);
			OutFitiDuggme.SetActive (false);
			NaocareDuggme.SetActive (false);
			KapeKoseDuggme.SetActive (false);
			CipeleDuggme.SetActive (false);
			BuyFullLookDuggme.SetActive (false);
			// Podesavam da se kupovine za pojedinacni slucaj sa reklamom ili bez reklame aktiviraju
			 
			int brojacZvuk = 0;

			// A button is shown only when its index is set and the matching dobija flag is true.
			// Each button shown increments brojacZvuk, which gives it a delay of half a second per
			// position and selects its sound. Example: an entry offering only eyes and shoes shows
			// them after 0.5 and 1.0 seconds.
			if (outFitIndeks != -1 && podMagazina[Konstante.magazineLevel - 1].dobijaOci) {
				brojacZvuk++;
				StartCoroutine (UpaliObjekatSaKasnjenjem (OciDuggme, brojacZvuk * 0.5f, dressLogic.ReturnButtonType(0, outFitIndeks), brojacZvuk));
				// The price is written right away, even though the button becomes active only
				// after its delay.
				OciDuggme.GetComponent<stanjeDugmetaMagazin> ().PodesiCene (dressLogic.ReturnPriceForItem(0, outFitIndeks));
			}

			if (ociIndeks != -1 && podMagazina[Konstante.magazineLevel - 1].dobijaKrzno) {
				brojacZvuk++;
				StartCoroutine (UpaliObjekatSaKasnjenjem (KrznaDuggme, brojacZvuk * 0.5f, dressLogic.ReturnButtonType (1, ociIndeks), brojacZvuk));
				KrznaDuggme.GetComponent<stanjeDugmetaMagazin> ().PodesiCene (dressLogic.ReturnPriceForItem (1, ociIndeks));
			}

			if (krznoIndeks != -1 && podMagazina[Konstante.magazineLevel - 1].dobijaKostim) {
				brojacZvuk++;
				StartCoroutine (UpaliObjekatSaKasnjenjem (KostimiDuggme, brojacZvuk * 0.5f, dressLogic.ReturnButtonType (2, krznoIndeks), brojacZvuk));
				KostimiDuggme.GetComponent<stanjeDugmetaMagazin> ().PodesiCene (dressLogic.ReturnPriceForItem (2, krznoIndeks));
			}

			if (kostimIndeks != -1 && podMagazina[Konstante.magazineLevel - 1].dobijaOutFit) {
				brojacZvuk++;
				StartCoroutine (UpaliObjekatSaKasnjenjem (OutFitiDuggme, brojacZvuk * 0.5f, dressLogic.ReturnButtonType (3, kostimIndeks), brojacZvuk));
				OutFitiDuggme.GetComponent<stanjeDugmetaMagazin> ().PodesiCene (dressLogic.ReturnPriceForItem (3, kostimIndeks));
			}

			if (naocareIndeks != -1 && podMagazina[Konstante.magazineLevel - 1].dobijaNaocare) {
				brojacZvuk++;
				StartCoroutine (UpaliObjekatSaKasnjenjem (NaocareDuggme, brojacZvuk * 0.5f, dressLogic.ReturnButtonType (4, naocareIndeks), brojacZvuk));
				NaocareDuggme.GetComponent<stanjeDugmetaMagazin> ().PodesiCene (dressLogic.ReturnPriceForItem (4, naocareIndeks));
			}

			// Hair and shoes also treat -100 as absent.
			if (frizuraIndeks != -1 && frizuraIndeks != -100 && podMagazina[Konstante.magazineLevel - 1].dobijaFrizuru) {
				brojacZvuk++;
				StartCoroutine (UpaliObjekatSaKasnjenjem (KapeKoseDuggme, brojacZvuk * 0.5f, dressLogic.ReturnButtonType (5, frizuraIndeks), brojacZvuk));
				KapeKoseDuggme.GetComponent<stanjeDugmetaMagazin> ().PodesiCene (dressLogic.ReturnPriceForItem (5, frizuraIndeks));
			}


			if (cipelaIndeks != -1 && cipelaIndeks != -100 && podMagazina [Konstante.magazineLevel - 1].dobijaCipele) {
				brojacZvuk++;
				StartCoroutine (UpaliObjekatSaKasnjenjem (CipeleDuggme, brojacZvuk * 0.5f, dressLogic.ReturnButtonType (7, cipelaIndeks), brojacZvuk));
				CipeleDuggme.GetComponent<stanjeDugmetaMagazin> ().PodesiCene (dressLogic.ReturnPriceForItem (7, cipelaIndeks));

			}

			// A cenaSaPopustom of -1 means no bundle. The bundle takes the next delay slot, but it
			// gets button type 0 and a sound counter two lower: after three item buttons it waits
			// 2.0 seconds and uses counter 2.
			if (podMagazina [Konstante.magazineLevel - 1].cenaSaPopustom != -1) {
				brojacZvuk++;
				BuyFullLookDuggme.GetComponent<stanjeDugmetaMagazin> ().PodesiCene (podMagazina [Konstante.magazineLevel - 1].cenaSaPopustom);
				StartCoroutine (UpaliObjekatSaKasnjenjem (BuyFullLookDuggme, brojacZvuk * 0.5f, 0, brojacZvuk - 2));   
			}


			// First time only, the dialog is queued half a second after the last button. The key
			// is written inside the coroutine, so if the object is deactivated before the
			// coroutine fires, the dialog is queued again next time.
			if (!PlayerPrefs.HasKey ("PosleTapToConutuePrviPut")) {   // pri svako prikazivanju default

				brojacZvuk++;
				StartCoroutine ("PosleTapToContinueDijalog", brojacZvuk * 0.5f);    // Dijalog se pali posle svih dugmica
			}
		}
	}

	/// <summary>
	/// Waits the given seconds, then records the first-time key and asks KontrolaProtokaKrozEkrane
	/// to open the dialog.
	/// </summary>
	IEnumerator PosleTapToContinueDijalog(float time){

		yield return new WaitForSeconds (time);

		PlayerPrefs.SetString ("PosleTapToConutuePrviPut", "sss");
		kontrolaProtoka.PosleTapToContinueDijalog ();
	}

	// Pali odredjeno parce da se ne bi desio lag, da se upali sve u isto vreme
	IEnumerator UpaliObjekatSaKasnjenjem(GameObject objekat, float vreme, int kojeDeteUpaliti, int brojacZvuk){

		// Prepares the button's variant while it is still inactive, so it is already set up when
		// it appears after the delay.
		objekat.GetComponent<stanjeDugmetaMagazin> ().UpaliDugme (kojeDeteUpaliti);

		yield return new WaitForSeconds (vreme);

		objekat.SetActive (true);

		yield return new WaitForSeconds (0.3f);

		// The sound id cycles through four values starting at 107: counters 1 to 4 give 107 to
		// 110, and counter 5 wraps back to 107.
		KontrolaZvuka.kontrolaZvuka.PustiZvuk (107 + (brojacZvuk - 1) % 4);
	}

	/// <summary>
	/// Vraca standardnu garderobu u foto studio
	/// </summary>
	public void VratiStandardnuGarderobu (){
		// Asks DressCharacter to read its active wardrobe data again; this pairs with
		// PodesiGarderobuZaTrenutniMagazin, which dresses the character for the shot.
		dressLogic.GetActiveData();  // Preuzimanje stanja garderobe, ponovno, za slucaj ako si promenio zbog magazina
	}

    /// <summary>
    /// ZA sve GRUPE MAGAZINA, DA LI SU NOVI/IZMENJENI
    /// </summary>
    void ZapamtiStanjeMagazina () {

        // One flag per entry in list order, so reordering or resizing podMagazina shifts which
        // saved flag belongs to which magazine.
        bool[] ZaSacuvati = new bool[podMagazina.Length];

        for (int i = 0; i < podMagazina.Length; i++) {
            ZaSacuvati[i] = podMagazina[i].noviMagazin;
        } 
                                         
        PlayerPrefsX.SetBoolArray("stanjeMagazina", ZaSacuvati); 
   }


    /// <summary>
    /// Restores the unseen flags saved by ZapamtiStanjeMagazina. Only saved true values are
    /// applied, so a saved false leaves the inspector value as it is. Entries past the end of a
    /// shorter saved array are set to false.
    /// </summary>
    void PodesiStanjaMagazina () {

        bool[] SacuvanaStanjaMagazina = PlayerPrefsX.GetBoolArray("stanjeMagazina", false, podMagazina.Length);

        for (int i = 0; i < podMagazina.Length; i++) {

            if (i < SacuvanaStanjaMagazina.Length) {
                if (SacuvanaStanjaMagazina[i]) {
                    podMagazina[i].noviMagazin = SacuvanaStanjaMagazina[i];
                }
            } else {
                podMagazina[i].noviMagazin = false;
            }
        }  
    }
     
	/// <summary>
	/// Bojim sve magazine po kategorijama da li su vidjeni ili ne
	/// </summary>
	public void PrebojMagazineKojiNisuVidjeni (){

        // Counts entries with noviMagazin across all collections and shows the count on the badge,
        // or hides the badge at zero. It also hides the hand hint.
        int brojNevidjenih = 0;   
        for (int i = 0; i < podMagazina.Length; i++) {
            if (podMagazina[i].noviMagazin)
                brojNevidjenih++;
        }
          
        if (brojNevidjenih > 0) {
            notifNevidjeniMag.SetActive(true);
            // The count text lives on the badge's first child.
            notifNevidjeniMag.transform.GetChild (0).GetComponent<Text> ().text = brojNevidjenih.ToString();
        }else {
            notifNevidjeniMag.SetActive (false);
        }
    
		rukaMagazin.SetActive (false);
		Debug.Log ("PrebojMagazineKojiNisuVidjeni: " + brojNevidjenih);
	}
    

    /// <summary>
    /// Marks every entry of collection kategorija as seen, where 0 is Diva and 8 is BeautyCat in
    /// VrstaMagazina order. The first time a completed collection is opened, it also triggers the
    /// completion dialog. The badge is not recounted here; PrebojMagazineKojiNisuVidjeni does that.
    /// Values outside 0 to 8 do nothing.
    /// </summary>
    public void SetujVidjeneMagazinePoKategoriji(int kategorija) {

        if (kategorija == 0)  {    // DIVA

            for (int i = 0; i < podMagazina.Length; i++) { 
                if (podMagazina[i].vrstaMag == VrstaMagazina.Diva) {
                    podMagazina[i].noviMagazin = false;
                }
            }

            // Fires once per collection, only after PodesiKojeKolekcijeSuIspunjene has set the
            // flag, and guarded by its own PrviPutIspunjena key. The other eight branches repeat
            // this with their own collection, key and flag.
            if (!PlayerPrefs.HasKey ("PrviPutIspunjenaDiva") && ispunjenaDivaKolekcija) {    // Nagrada za DIVA   
                PlayerPrefs.SetString ("PrviPutIspunjenaDiva", "sss");
                kontrolaProtoka.OtkljucanaCelaKolekcija ();
            } 
        } 
        else if (kategorija == 1) {    // Elegance
            
            for (int i = 0; i < podMagazina.Length; i++) {
                if (podMagazina[i].vrstaMag == VrstaMagazina.Elegance) {
                    podMagazina[i].noviMagazin = false;
                }
            }

            if (!PlayerPrefs.HasKey ("PrviPutIspunjenaElegance") && ispunjenaEleganceKolekcija) {    // Nagrada za ELEGANCE   
                PlayerPrefs.SetString ("PrviPutIspunjenaElegance", "sss");
                kontrolaProtoka.OtkljucanaCelaKolekcija ();
            }
        }
        else if (kategorija == 2) {    // Paris
             
            for (int i = 0; i < podMagazina.Length; i++) {
                if (podMagazina[i].vrstaMag == VrstaMagazina.Paris) {
                    podMagazina[i].noviMagazin = false;
                }
            }

            if (!PlayerPrefs.HasKey ("PrviPutIspunjenaParis") && ispunjenaParisKolekcija) {    // Nagrada za PARIS   
                PlayerPrefs.SetString ("PrviPutIspunjenaParis", "sss");
                kontrolaProtoka.OtkljucanaCelaKolekcija ();
            }
        }
        else if (kategorija == 3) {      // Summer
             
            for (int i = 0; i < podMagazina.Length; i++) {
                if (podMagazina[i].vrstaMag == VrstaMagazina.Summer) {
                    podMagazina[i].noviMagazin = false;
                }
            }

            if (!PlayerPrefs.HasKey ("PrviPutIspunjenaSummer") && ispunjenaSummerKolekcija) {    // Nagrada za SUMMER   
                PlayerPrefs.SetString ("PrviPutIspunjenaSummer", "sss");
                kontrolaProtoka.OtkljucanaCelaKolekcija ();
            }
        }
        else if (kategorija == 4) {   // Spring

            for (int i = 0; i < podMagazina.Length; i++) {
                if (podMagazina[i].vrstaMag == VrstaMagazina.Spring) {
                    podMagazina[i].noviMagazin = false;
                }
            }

            if (!PlayerPrefs.HasKey ("PrviPutIspunjenaSpring") && ispunjenaSpringKolekcija) {    // Nagrada za SPRING   
                PlayerPrefs.SetString ("PrviPutIspunjenaSpring", "sss");
                kontrolaProtoka.OtkljucanaCelaKolekcija ();
            }
        }
        else if (kategorija == 5) {     // Party

            for (int i = 0; i < podMagazina.Length; i++) {
                if (podMagazina[i].vrstaMag == VrstaMagazina.Party) {
                    podMagazina[i].noviMagazin = false;
                }
            }

            if (!PlayerPrefs.HasKey ("PrviPutIspunjenaParty") && ispunjenaPartyKolekcija) {    // Nagrada za PARTY   
                PlayerPrefs.SetString ("PrviPutIspunjenaParty", "sss");
                kontrolaProtoka.OtkljucanaCelaKolekcija ();
            }
        }
        else if (kategorija == 6) {   // Romance

            for (int i = 0; i < podMagazina.Length; i++) {
                if (podMagazina[i].vrstaMag == VrstaMagazina.Romance) {
                    podMagazina[i].noviMagazin = false;
                }
            }

            if (!PlayerPrefs.HasKey ("PrviPutIspunjenaRomance") && ispunjenaRomanceKolekcija) {    // Nagrada za ROMANCE   
                PlayerPrefs.SetString ("PrviPutIspunjenaRomance", "sss");
                kontrolaProtoka.OtkljucanaCelaKolekcija ();
            }
        }
        else if (kategorija == 7) {     // RedCarpet

            for (int i = 0; i < podMagazina.Length; i++) {
                if (podMagazina[i].vrstaMag == VrstaMagazina.RedCarpet) {
                    podMagazina[i].noviMagazin = false;
                }
            }

            if (!PlayerPrefs.HasKey ("PrviPutIspunjenaRedCarpet") && ispunjenaRedCarpetKolekcija) {    // Nagrada za RED CARPET   
                PlayerPrefs.SetString ("PrviPutIspunjenaRedCarpet", "sss");
                kontrolaProtoka.OtkljucanaCelaKolekcija ();
            }
        }
        else if (kategorija == 8) {       // BeautyCat

            for (int i = 0; i < podMagazina.Length; i++) {
                if (podMagazina[i].vrstaMag == VrstaMagazina.BeautyCat) {
                    podMagazina[i].noviMagazin = false;
                }
            }

            if (!PlayerPrefs.HasKey ("PrviPutIspunjenaBeautyCat") && ispunjenaBeautyCatKolekcija) {    // Nagrada za BEAUTY CAT   
                PlayerPrefs.SetString ("PrviPutIspunjenaBeautyCat", "sss");
                kontrolaProtoka.OtkljucanaCelaKolekcija ();
            }
        }

    }

    /// <summary>
    /// Finds the first entry in list order still marked unseen and returns its collection number
    /// from 0 to 8, or -1 when nothing is unseen. Only one collection is reported, even when
    /// several hold unseen magazines.
    /// </summary>
    public int VratiIndeksKolekcijePrvogNovogMagazina(){
        int index = -1;  

        // Pretrazujem magazine koji su novi i samo za jednu kolekciju otvaram novi PANEL dijaloga
        for (int i = 0;i < podMagazina.Length; i++) {   
            if (podMagazina[i].noviMagazin) {
                index = i;
                break;
            }
        }

        if (index != -1) {
            // Follows VrstaMagazina declaration order, so the result matches the category numbers
            // of SetujVidjeneMagazinePoKategoriji and PokupiNagraduZaKoleckiju.
            if (podMagazina [index].vrstaMag == VrstaMagazina.Diva) {
                return 0;
            } else if (podMagazina [index].vrstaMag == VrstaMagazina.Elegance) {
                return 1;
            } else if (podMagazina [index].vrstaMag == VrstaMagazina.Paris) {
                return 2;
            } else if (podMagazina [index].vrstaMag == VrstaMagazina.Summer) {
                return 3;
            } else if (podMagazina [index].vrstaMag == VrstaMagazina.Spring) {
                return 4;
            } else if (podMagazina [index].vrstaMag == VrstaMagazina.Party) {
                return 5;
            } else if (podMagazina [index].vrstaMag == VrstaMagazina.Romance) {
                return 6;
            } else if (podMagazina [index].vrstaMag == VrstaMagazina.RedCarpet) {
                return 7;
            } else if (podMagazina [index].vrstaMag == VrstaMagazina.BeautyCat) {
                return 8;
            }
        }
        return -1;
    }

	/// <summary>
	/// Provera da li je aplikacija pauzirana
	/// </summary>
	void OnApplicationPause(bool paused)
	{
        // Ignored until Start has run. Pausing saves the exit time and remaining seconds. Resuming
        // reruns the full state check, which subtracts the paused seconds, but only while a level
        // remains, since the check indexes podMagazina at the current level.
        if(pauza){
            if (paused) {
                ZapamtiStanjeTajmeraNaIzlazu();
            } else {
                if (Konstante.magazineLevel <= podMagazina.Length - 1) {  // Ima jos magazina za otkljucavanje
                    ProveriIUkljuciTajmer();
                }
            }
        }
	}


    /// <summary>
    /// Same skip price formula as TajmerMagazini, computed from the live remaining time: 0 and 599
    /// seconds cost 1, and 600 costs 2.
    /// </summary>
    public int trenutnaCenaMagazina(){

        int cena = (int)((preostaloVreme / 600) + 1);
       
        return cena;
    }
    /// <summary>
    /// Counts, per collection, the entries below magazineLevel, which are the photographed ones. A
    /// collection's flag is set when that count equals the collection's total, and this method only
    /// ever sets flags to true. A collection with no entries has a total of 0 and counts as
    /// complete. Example: Paris with 3 entries is complete once all three lie below the level,
    /// wherever they sit in the list.
    /// </summary>
    public void PodesiKojeKolekcijeSuIspunjene() {

        int brojacliste0 = 0;
        int brojacliste1 = 0;
        int brojacliste2 = 0;
        int brojacliste3 = 0;
        int brojacliste4 = 0;
        int brojacliste5 = 0;
        int brojacliste6 = 0;
        int brojacliste7 = 0;
        int brojacliste8 = 0;

        for (int i = 0; i < Konstante.magazineLevel; i++) {
            if (podMagazina[i].vrstaMag == VrstaMagazina.Diva) {
                brojacliste0++;
            } else if (podMagazina[i].vrstaMag == VrstaMagazina.Elegance) {
                brojacliste1++;
            } else if (podMagazina[i].vrstaMag == VrstaMagazina.Paris) {
                brojacliste2++;
            } else if (podMagazina[i].vrstaMag == VrstaMagazina.Summer) {
                brojacliste3++;
            } else if (podMagazina[i].vrstaMag == VrstaMagazina.Spring) {
                brojacliste4++;
            } else if (podMagazina[i].vrstaMag == VrstaMagazina.Party) {
                brojacliste5++;
            } else if (podMagazina[i].vrstaMag == VrstaMagazina.Romance) {
                brojacliste6++;
            } else if (podMagazina[i].vrstaMag == VrstaMagazina.RedCarpet) {
                brojacliste7++;
            } else if (podMagazina[i].vrstaMag == VrstaMagazina.BeautyCat) {
                brojacliste8++;
            }
        }
         
        if (brojacliste0 == VratiUkupanBrojMagazinaZaKolekciju(VrstaMagazina.Diva)) {

            ispunjenaDivaKolekcija = true; 
        }
        if (brojacliste1 == VratiUkupanBrojMagazinaZaKolekciju(VrstaMagazina.Elegance)) {

            ispunjenaEleganceKolekcija = true;
        }
        if (brojacliste2 == VratiUkupanBrojMagazinaZaKolekciju(VrstaMagazina.Paris)) {

            ispunjenaParisKolekcija = true;
        }
        if (brojacliste3 == VratiUkupanBrojMagazinaZaKolekciju(VrstaMagazina.Summer)) {

            ispunjenaSummerKolekcija = true;
        }
        if (brojacliste4 == VratiUkupanBrojMagazinaZaKolekciju(VrstaMagazina.Spring)) {

            ispunjenaSpringKolekcija = true;
        }
        if (brojacliste5 == VratiUkupanBrojMagazinaZaKolekciju(VrstaMagazina.Party)) {

            ispunjenaPartyKolekcija = true;
        }
        if (brojacliste6 == VratiUkupanBrojMagazinaZaKolekciju(VrstaMagazina.Romance)) {

            ispunjenaRomanceKolekcija = true;
        }
        if (brojacliste7 == VratiUkupanBrojMagazinaZaKolekciju(VrstaMagazina.RedCarpet)) {

            ispunjenaRedCarpetKolekcija = true;
        }
        if (brojacliste8 == VratiUkupanBrojMagazinaZaKolekciju(VrstaMagazina.BeautyCat)) {

            ispunjenaBeautyCatKolekcija = true;
        }
    }

    /// <summary>
    /// Counts the entries of one collection across the whole list, photographed or not.
    /// </summary>
    int VratiUkupanBrojMagazinaZaKolekciju(VrstaMagazina vrsta){
        int brojac = 0;
        for (int i = 0; i < podMagazina.Length; i++) {
            if (podMagazina[i].vrstaMag == vrsta) {
                brojac++;
            }
        }
        return brojac;
    }


    /// <summary>
    /// indeksStrane follows VrstaMagazina order and picks reward[indeksStrane]. For a completed
    /// collection it records the payout key, adds the diamonds and starts the diamond animation.
    /// For an incomplete collection it only asks KontrolaProtokaKrozEkrane to show its dialog with
    /// that amount.
    /// </summary>
    public void PokupiNagraduZaKoleckiju(int indeksStrane) {
        
        if (indeksStrane == 0) {
            if (ispunjenaDivaKolekcija) {
                PlayerPrefs.SetString ("PokupioNagraduDiva", "sss");
                kontrolerNovcica.PovecajBrojDijamanata (reward [indeksStrane]);
                animacijaDijamanata.SetActive (true);
            } 
            else 
                kontrolaProtoka.CompleteThisDijalog (reward [indeksStrane]);
        } 
        else if (indeksStrane == 1)
        {
            if (ispunjenaEleganceKolekcija)
            {
                PlayerPrefs.SetString("PokupioNagraduElegance", "sss");
                kontrolerNovcica.PovecajBrojDijamanata(reward[indeksStrane]);
                animacijaDijamanata.SetActive(true);
            }
            else
                kontrolaProtoka.CompleteThisDijalog(reward[indeksStrane]);
        }
        else if (indeksStrane == 2)
        {
            if (ispunjenaParisKolekcija)
            {
                PlayerPrefs.SetString("PokupioNagraduParis", "sss");
                kontrolerNovcica.PovecajBrojDijamanata(reward[indeksStrane]);
                animacijaDijamanata.SetActive(true);
            }
            else
                kontrolaProtoka.CompleteThisDijalog(reward[indeksStrane]);
        }
        else if (indeksStrane == 3)
        {
            if (ispunjenaSummerKolekcija)
            {
                PlayerPrefs.SetString("PokupioNagraduSummer", "sss");
                kontrolerNovcica.PovecajBrojDijamanata(reward[indeksStrane]);
                animacijaDijamanata.SetActive(true);
            }
            else
                kontrolaProtoka.CompleteThisDijalog(reward[indeksStrane]);
        }
        else if (indeksStrane == 4)
        {
            if (ispunjenaSpringKolekcija)
            {
                PlayerPrefs.SetString("PokupioNagraduSpring", "sss");
                kontrolerNovcica.PovecajBrojDijamanata(reward[indeksStrane]);
                animacijaDijamanata.SetActive(true);
            }
            else
                kontrolaProtoka.CompleteThisDijalog(reward[indeksStrane]);
        }
        else if (indeksStrane == 5)
        {
            if (ispunjenaPartyKolekcija)
            {
                PlayerPrefs.SetString("PokupioNagraduParty", "sss");
                kontrolerNovcica.PovecajBrojDijamanata(reward[indeksStrane]);
                animacijaDijamanata.SetActive(true);
            }
            else
                kontrolaProtoka.CompleteThisDijalog(reward[indeksStrane]);
        }
        else if (indeksStrane == 6)
        {
            if (ispunjenaRomanceKolekcija)
            {
                PlayerPrefs.SetString("PokupioNagraduRomance", "sss");
                kontrolerNovcica.PovecajBrojDijamanata(reward[indeksStrane]);
                animacijaDijamanata.SetActive(true);
            }
            else
                kontrolaProtoka.CompleteThisDijalog(reward[indeksStrane]);
        }
        else if (indeksStrane == 7)
        {
            if (ispunjenaRedCarpetKolekcija)
            {
                PlayerPrefs.SetString("PokupioNagraduRedCarpet", "sss");
                kontrolerNovcica.PovecajBrojDijamanata(reward[indeksStrane]);
                animacijaDijamanata.SetActive(true);
            }
            else
                kontrolaProtoka.CompleteThisDijalog(reward[indeksStrane]);
        }
        else if (indeksStrane == 8)
        {
            if (ispunjenaBeautyCatKolekcija)
            {
                PlayerPrefs.SetString("PokupioNagraduBeautyCat", "sss");
                kontrolerNovcica.PovecajBrojDijamanata(reward[indeksStrane]);
                animacijaDijamanata.SetActive(true);
            }
            else
                kontrolaProtoka.CompleteThisDijalog(reward[indeksStrane]);
        }

        // The reward slots are refreshed 1.3 seconds later, even for an index outside 0 to 8.
        Invoke("PodesiRewardObjekte", 1.3f);
     }

    /// <summary>
    /// Each holder's last child is its reward slot, and that slot's child 1 carries an Animator.
    /// Each collection is in one of three states: complete and collected hides the slot, complete
    /// and uncollected shows it with the animation running, and incomplete shows it still. The nine
    /// blocks differ only in holder, flag and key.
    /// </summary>
    void PodesiRewardObjekte() {

        if (ispunjenaDivaKolekcija && PlayerPrefs.HasKey ("PokupioNagraduDiva")) {
            // The Animator is switched off before the slot is hidden.
            magazinHolderDiva.GetChild (magazinHolderDiva.childCount - 1).GetChild (1).GetComponent<Animator> ().enabled = false;
            magazinHolderDiva.GetChild (magazinHolderDiva.childCount - 1).gameObject.SetActive (false);
        } 
        else if (ispunjenaDivaKolekcija && !PlayerPrefs.HasKey ("PokupioNagraduDiva")) {
            magazinHolderDiva.GetChild (magazinHolderDiva.childCount - 1).GetChild (1).GetComponent<Animator> ().enabled = true;
            magazinHolderDiva.GetChild (magazinHolderDiva.childCount - 1).gameObject.SetActive (true);
        } else {
            
             magazinHolderDiva.GetChild(magazinHolderDiva.childCount - 1).gameObject.SetActive(true);
             magazinHolderDiva.GetChild(magazinHolderDiva.childCount - 1).GetChild(1).GetComponent<Animator>().enabled = false;
        }

        if (ispunjenaEleganceKolekcija && PlayerPrefs.HasKey ("PokupioNagraduElegance")) {
            magazinHolderElegance.GetChild (magazinHolderElegance.childCount - 1).GetChild (1).GetComponent<Animator> ().enabled = false;
            magazinHolderElegance.GetChild (magazinHolderElegance.childCount - 1).gameObject.SetActive (false);
        } 
        else if (ispunjenaEleganceKolekcija && !PlayerPrefs.HasKey ("PokupioNagraduElegance")) {
            magazinHolderElegance.GetChild (magazinHolderElegance.childCount - 1).GetChild (1).GetComponent<Animator> ().enabled = true;
            magazinHolderElegance.GetChild (magazinHolderElegance.childCount - 1).gameObject.SetActive (true);
        } else {

            magazinHolderElegance.GetChild(magazinHolderElegance.childCount - 1).gameObject.SetActive(true);
            magazinHolderElegance.GetChild(magazinHolderElegance.childCount - 1).GetChild(1).GetComponent<Animator>().enabled = false;
        }

        if (ispunjenaParisKolekcija && PlayerPrefs.HasKey ("PokupioNagraduParis")) {
            magazinHolderParis.GetChild (magazinHolderParis.childCount - 1).GetChild (1).GetComponent<Animator> ().enabled = false;
            magazinHolderParis.GetChild (magazinHolderParis.childCount - 1).gameObject.SetActive (false);
        } 
        else if (ispunjenaParisKolekcija && !PlayerPrefs.HasKey ("PokupioNagraduParis")) {
            magazinHolderParis.GetChild (magazinHolderParis.childCount - 1).GetChild (1).GetComponent<Animator> ().enabled = true;
            magazinHolderParis.GetChild (magazinHolderParis.childCount - 1).gameObject.SetActive (true);
        } else {

            magazinHolderParis.GetChild(magazinHolderParis.childCount - 1).gameObject.SetActive(true);
            magazinHolderParis.GetChild(magazinHolderParis.childCount - 1).GetChild(1).GetComponent<Animator>().enabled = false;
        }
        if (ispunjenaSummerKolekcija && PlayerPrefs.HasKey ("PokupioNagraduSummer")) {
            magazinHolderSummer.GetChild (magazinHolderSummer.childCount - 1).GetChild (1).GetComponent<Animator> ().enabled = false;
            magazinHolderSummer.GetChild (magazinHolderSummer.childCount - 1).gameObject.SetActive (false);
        } 
        else if (ispunjenaSummerKolekcija && !PlayerPrefs.HasKey ("PokupioNagraduSummer")) {
            magazinHolderSummer.GetChild (magazinHolderSummer.childCount - 1).GetChild (1).GetComponent<Animator> ().enabled = true;
            magazinHolderSummer.GetChild (magazinHolderSummer.childCount - 1).gameObject.SetActive (true);
        } else {

            magazinHolderSummer.GetChild(magazinHolderSummer.childCount - 1).gameObject.SetActive(true);
            magazinHolderSummer.GetChild(magazinHolderSummer.childCount - 1).GetChild(1).GetComponent<Animator>().enabled = false;
        }
        if (ispunjenaSpringKolekcija && PlayerPrefs.HasKey ("PokupioNagraduSpring")) {
            magazinHolderSpring.GetChild (magazinHolderSpring.childCount - 1).GetChild (1).GetComponent<Animator> ().enabled = false;
            magazinHolderSpring.GetChild (magazinHolderSpring.childCount - 1).gameObject.SetActive (false);
        } 
        else if (ispunjenaSpringKolekcija && !PlayerPrefs.HasKey ("PokupioNagraduSpring")) {
            magazinHolderSpring.GetChild (magazinHolderSpring.childCount - 1).GetChild (1).GetComponent<Animator> ().enabled = true;
            magazinHolderSpring.GetChild (magazinHolderSpring.childCount - 1).gameObject.SetActive (true);
        } else {

            magazinHolderSpring.GetChild(magazinHolderSpring.childCount - 1).gameObject.SetActive(true);
            magazinHolderSpring.GetChild(magazinHolderSpring.childCount - 1).GetChild(1).GetComponent<Animator>().enabled = false;
        }
        if (ispunjenaPartyKolekcija && PlayerPrefs.HasKey ("PokupioNagraduParty")) {
            magazinHolderParty.GetChild (magazinHolderParty.childCount - 1).GetChild (1).GetComponent<Animator> ().enabled = false;
            magazinHolderParty.GetChild (magazinHolderParty.childCount - 1).gameObject.SetActive (false);
        } 
        else if (ispunjenaPartyKolekcija && !PlayerPrefs.HasKey ("PokupioNagraduParty")) {
            magazinHolderParty.GetChild (magazinHolderParty.childCount - 1).GetChild (1).GetComponent<Animator> ().enabled = true;
            magazinHolderParty.GetChild (magazinHolderParty.childCount - 1).gameObject.SetActive (true);
        } else {

            magazinHolderParty.GetChild(magazinHolderParty.childCount - 1).gameObject.SetActive(true);
            magazinHolderParty.GetChild(magazinHolderParty.childCount - 1).GetChild(1).GetComponent<Animator>().enabled = false;
        }
        if (ispunjenaRomanceKolekcija && PlayerPrefs.HasKey ("PokupioNagraduRomance")) {
            magazinHolderRomance.GetChild (magazinHolderRomance.childCount - 1).GetChild (1).GetComponent<Animator> ().enabled = false;
            magazinHolderRomance.GetChild (magazinHolderRomance.childCount - 1).gameObject.SetActive (false);
        } 
        else if (ispunjenaRomanceKolekcija && !PlayerPrefs.HasKey ("PokupioNagraduRomance")) {
            magazinHolderRomance.GetChild (magazinHolderRomance.childCount - 1).GetChild (1).GetComponent<Animator> ().enabled = true;
            magazinHolderRomance.GetChild (magazinHolderRomance.childCount - 1).gameObject.SetActive (true);
        } else {

            magazinHolderRomance.GetChild(magazinHolderRomance.childCount - 1).gameObject.SetActive(true);
            magazinHolderRomance.GetChild(magazinHolderRomance.childCount - 1).GetChild(1).GetComponent<Animator>().enabled = false;
        }
        if (ispunjenaRedCarpetKolekcija && PlayerPrefs.HasKey ("PokupioNagraduRedCarpet")) {
            magazinHolderRedCarpet.GetChild (magazinHolderRedCarpet.childCount - 1).GetChild (1).GetComponent<Animator> ().enabled = false;
            magazinHolderRedCarpet.GetChild (magazinHolderRedCarpet.childCount - 1).gameObject.SetActive (false);
        } 
        else if (ispunjenaRedCarpetKolekcija && !PlayerPrefs.HasKey ("PokupioNagraduRedCarpet")) {
            magazinHolderRedCarpet.GetChild (magazinHolderRedCarpet.childCount - 1).GetChild (1).GetComponent<Animator> ().enabled = true;
            magazinHolderRedCarpet.GetChild (magazinHolderRedCarpet.childCount - 1).gameObject.SetActive (true);
        } else {

            magazinHolderRedCarpet.GetChild(magazinHolderRedCarpet.childCount - 1).gameObject.SetActive(true);
            magazinHolderRedCarpet.GetChild(magazinHolderRedCarpet.childCount - 1).GetChild(1).GetComponent<Animator>().enabled = false;
        }

        if (ispunjenaBeautyCatKolekcija && PlayerPrefs.HasKey ("PokupioNagraduBeautyCat")) {
            magazinHolderBeatyCat.GetChild (magazinHolderBeatyCat.childCount - 1).GetChild (1).GetComponent<Animator> ().enabled = false;
            magazinHolderBeatyCat.GetChild (magazinHolderBeatyCat.childCount - 1).gameObject.SetActive (false);
        } 
        else if (ispunjenaBeautyCatKolekcija && !PlayerPrefs.HasKey ("PokupioNagraduBeautyCat")) {
            magazinHolderBeatyCat.GetChild (magazinHolderBeatyCat.childCount - 1).GetChild (1).GetComponent<Animator> ().enabled = true;
            magazinHolderBeatyCat.GetChild (magazinHolderBeatyCat.childCount - 1).gameObject.SetActive (true);
        } else {

            magazinHolderBeatyCat.GetChild(magazinHolderBeatyCat.childCount - 1).gameObject.SetActive(true);
            magazinHolderBeatyCat.GetChild(magazinHolderBeatyCat.childCount - 1).GetChild(1).GetComponent<Animator>().enabled = false;
        }
    }

    /// <summary>
    /// Writes "+" and the reward amount into the text under child 1 of each reward slot, for
    /// example "+50" for Diva, then sets the slots' visibility. Every holder must have a reward
    /// slot as its last child, with this nesting.
    /// </summary>
    public void PodesiRewardZaMagazine() {
       
        magazinHolderDiva.GetChild(magazinHolderDiva.childCount - 1).GetChild(1).GetChild(0).GetComponent<Text>().text = "+" + reward [0].ToString();
        magazinHolderElegance.GetChild(magazinHolderElegance.childCount - 1).GetChild(1).GetChild(0).GetComponent<Text>().text = "+" + reward [1].ToString();
        magazinHolderParis.GetChild(magazinHolderParis.childCount - 1).GetChild(1).GetChild(0).GetComponent<Text>().text = "+" + reward[2].ToString();
        magazinHolderSummer.GetChild(magazinHolderSummer.childCount - 1).GetChild(1).GetChild(0).GetComponent<Text>().text = "+" + reward[3].ToString();
        magazinHolderSpring.GetChild(magazinHolderSpring.childCount - 1).GetChild(1).GetChild(0).GetComponent<Text>().text = "+" + reward[4].ToString();
        magazinHolderParty.GetChild(magazinHolderParty.childCount - 1).GetChild(1).GetChild(0).GetComponent<Text>().text = "+" + reward[5].ToString();
        magazinHolderRomance.GetChild(magazinHolderRomance.childCount - 1).GetChild(1).GetChild(0).GetComponent<Text>().text = "+" + reward[6].ToString();
        magazinHolderRedCarpet.GetChild(magazinHolderRedCarpet.childCount - 1).GetChild(1).GetChild(0).GetComponent<Text>().text = "+" + reward[7].ToString();
        magazinHolderBeatyCat.GetChild(magazinHolderBeatyCat.childCount - 1).GetChild(1).GetChild(0).GetComponent<Text>().text = "+" + reward[8].ToString();

        PodesiRewardObjekte(); 
    }

    /// <summary>
    /// Fills the gallery in three steps. Photographed entries, those below magazineLevel, get their
    /// cover loaded into child 0 of the next slot in their collection's holder. Then every entry,
    /// photographed or not, gets its frame child switched on. Last, the reward slots are set up.
    /// Within a holder, slot order follows the list order of that collection's entries.
    /// </summary>
    public void PodesiSlikeZaMagazine() {

        int brojacliste0 = 0;
        int brojacliste1 = 0;
        int brojacliste2 = 0;
        int brojacliste3 = 0;
        int brojacliste4 = 0;
        int brojacliste5 = 0;
        int brojacliste6 = 0;
        int brojacliste7 = 0;
        int brojacliste8 = 0;

        // Example: with Diva entries at list positions 0, 3 and 5 and level 4, positions 0 and 3
        // fill Diva slots 0 and 1, and slot 2 is left untouched.
        for (int i = 0; i < Konstante.magazineLevel; i++) {

            if (podMagazina[i].vrstaMag == VrstaMagazina.Diva) {
                magazinHolderDiva.GetChild(brojacliste0).GetChild(0).GetComponent<RawImage>().texture =
                                                    Resources.Load(pathToResourcesMagazines + podMagazina[i].imeTekstureMagazina) as Texture2D;
                brojacliste0++;
            }
            else if (podMagazina[i].vrstaMag == VrstaMagazina.Elegance) {
                magazinHolderElegance.GetChild(brojacliste1).GetChild(0).GetComponent<RawImage>().texture =
                                                    Resources.Load(pathToResourcesMagazines + podMagazina[i].imeTekstureMagazina) as Texture2D;
                brojacliste1++;
            }
            else if (podMagazina[i].vrstaMag == VrstaMagazina.Paris) {
                magazinHolderParis.GetChild(brojacliste2).GetChild(0).GetComponent<RawImage>().texture =
                                                    Resources.Load(pathToResourcesMagazines + podMagazina[i].imeTekstureMagazina) as Texture2D;
                brojacliste2++;
            }
            else if (podMagazina[i].vrstaMag == VrstaMagazina.Summer) {
                magazinHolderSummer.GetChild(brojacliste3).GetChild(0).GetComponent<RawImage>().texture =
                                                    Resources.Load(pathToResourcesMagazines + podMagazina[i].imeTekstureMagazina) as Texture2D;
                brojacliste3++;
            }
            else if (podMagazina[i].vrstaMag == VrstaMagazina.Spring) {
                magazinHolderSpring.GetChild(brojacliste4).GetChild(0).GetComponent<RawImage>().texture =
                                                    Resources.Load(pathToResourcesMagazines + podMagazina[i].imeTekstureMagazina) as Texture2D;
                brojacliste4++;
            }
            else if (podMagazina[i].vrstaMag == VrstaMagazina.Party) {
                magazinHolderParty.GetChild(brojacliste5).GetChild(0).GetComponent<RawImage>().texture =
                                                    Resources.Load(pathToResourcesMagazines + podMagazina[i].imeTekstureMagazina) as Texture2D;
                brojacliste5++;
            }
            else if (podMagazina[i].vrstaMag == VrstaMagazina.Romance) {
                magazinHolderRomance.GetChild(brojacliste6).GetChild(0).GetComponent<RawImage>().texture =
                                                    Resources.Load(pathToResourcesMagazines + podMagazina[i].imeTekstureMagazina) as Texture2D;
                brojacliste6++;
            }
            else if (podMagazina[i].vrstaMag == VrstaMagazina.RedCarpet) {
                magazinHolderRedCarpet.GetChild(brojacliste7).GetChild(0).GetComponent<RawImage>().texture =
                                                    Resources.Load(pathToResourcesMagazines + podMagazina[i].imeTekstureMagazina) as Texture2D;
                brojacliste7++;
            }
            else if (podMagazina[i].vrstaMag == VrstaMagazina.BeautyCat) {
                magazinHolderBeatyCat.GetChild(brojacliste8).GetChild(0).GetComponent<RawImage>().texture =
                                                    Resources.Load(pathToResourcesMagazines + podMagazina[i].imeTekstureMagazina) as Texture2D;
                brojacliste8++;
            }
        }

        // Fresh counters starting at slot 0, because this pass walks the whole list, not just the
        // photographed entries.
        int brojRama0 = 0; 
        int brojRama1 = 0;
        int brojRama2 = 0;
        int brojRama3 = 0;
        int brojRama4 = 0;
        int brojRama5 = 0;
        int brojRama6 = 0;
        int brojRama7 = 0;
        int brojRama8 = 0;

        for (int j = 0; j < podMagazina.Length; j++) {
            if (podMagazina[j].vrstaMag == VrstaMagazina.Diva) {
                // Frames are only switched on here, never off.
                if (podMagazina[j].tipRama == TipRama.Golden) {
                    magazinHolderDiva.GetChild(brojRama0).GetChild(1).gameObject.SetActive(true);
                }else if (podMagazina[j].tipRama == TipRama.Platinium) {
                    magazinHolderDiva.GetChild(brojRama0).GetChild(2).gameObject.SetActive(true);
                }else if (podMagazina[j].tipRama == TipRama.Special) {
                    magazinHolderDiva.GetChild(brojRama0).GetChild(3).gameObject.SetActive(true);
                }
                brojRama0++;
           }
            else if (podMagazina[j].vrstaMag == VrstaMagazina.Elegance) {
                if (podMagazina[j].tipRama == TipRama.Golden) {
                    magazinHolderElegance.GetChild(brojRama1).GetChild(1).gameObject.SetActive(true);
                } else if (podMagazina[j].tipRama == TipRama.Platinium) {
                    magazinHolderElegance.GetChild(brojRama1).GetChild(2).gameObject.SetActive(true);
                } else if (podMagazina[j].tipRama == TipRama.Special) {
                    magazinHolderElegance.GetChild(brojRama1).GetChild(3).gameObject.SetActive(true);
                }
                brojRama1++;
            }
            else if (podMagazina[j].vrstaMag == VrstaMagazina.Paris) {
                if (podMagazina[j].tipRama == TipRama.Golden) {
                    magazinHolderParis.GetChild(brojRama2).GetChild(1).gameObject.SetActive(true);
                } else if (podMagazina[j].tipRama == TipRama.Platinium) {
                    magazinHolderParis.GetChild(brojRama2).GetChild(2).gameObject.SetActive(true);
                } else if (podMagazina[j].tipRama == TipRama.Special) {
                    magazinHolderParis.GetChild(brojRama2).GetChild(3).gameObject.SetActive(true);
                }
                brojRama2++;
            }                 
            else if (podMagazina[j].vrstaMag == VrstaMagazina.Summer) {
                if (podMagazina[j].tipRama == TipRama.Golden) {
                    magazinHolderSummer.GetChild(brojRama3).GetChild(1).gameObject.SetActive(true);
                } else if (podMagazina[j].tipRama == TipRama.Platinium) {
                    magazinHolderSummer.GetChild(brojRama3).GetChild(2).gameObject.SetActive(true);
                } else if (podMagazina[j].tipRama == TipRama.Special) {
                    magazinHolderSummer.GetChild(brojRama3).GetChild(3).gameObject.SetActive(true);
                }
                brojRama3++;
            }      
            else if (podMagazina[j].vrstaMag == VrstaMagazina.Spring) {
                if (podMagazina[j].tipRama == TipRama.Golden) {
                    magazinHolderSpring.GetChild(brojRama4).GetChild(1).gameObject.SetActive(true);
                } else if (podMagazina[j].tipRama == TipRama.Platinium) {
                    magazinHolderSpring.GetChild(brojRama4).GetChild(2).gameObject.SetActive(true);
                } else if (podMagazina[j].tipRama == TipRama.Special) {
                    magazinHolderSpring.GetChild(brojRama4).GetChild(3).gameObject.SetActive(true);
                }
                brojRama4++;
            }            
            else if (podMagazina[j].vrstaMag == VrstaMagazina.Party) {
                if (podMagazina[j].tipRama == TipRama.Golden) {
                    magazinHolderParty.GetChild(brojRama5).GetChild(1).gameObject.SetActive(true);
                } else if (podMagazina[j].tipRama == TipRama.Platinium) {
                    magazinHolderParty.GetChild(brojRama5).GetChild(2).gameObject.SetActive(true);
                } else if (podMagazina[j].tipRama == TipRama.Special) {
                    magazinHolderParty.GetChild(brojRama5).GetChild(3).gameObject.SetActive(true);
                }
                brojRama5++;
            }
            else if (podMagazina[j].vrstaMag == VrstaMagazina.Romance) {
                if (podMagazina[j].tipRama == TipRama.Golden) {
                    magazinHolderRomance.GetChild(brojRama6).GetChild(1).gameObject.SetActive(true);
                } else if (podMagazina[j].tipRama == TipRama.Platinium) {
                    magazinHolderRomance.GetChild(brojRama6).GetChild(2).gameObject.SetActive(true);
                } else if (podMagazina[j].tipRama == TipRama.Special) {
                    magazinHolderRomance.GetChild(brojRama6).GetChild(3).gameObject.SetActive(true);
                }
                brojRama6++;
            }            
            else if (podMagazina[j].vrstaMag == VrstaMagazina.RedCarpet) {
                if (podMagazina[j].tipRama == TipRama.Golden) {
                    magazinHolderRedCarpet.GetChild(brojRama7).GetChild(1).gameObject.SetActive(true);
                } else if (podMagazina[j].tipRama == TipRama.Platinium) {
                    magazinHolderRedCarpet.GetChild(brojRama7).GetChild(2).gameObject.SetActive(true);
                } else if (podMagazina[j].tipRama == TipRama.Special) {
                    magazinHolderRedCarpet.GetChild(brojRama7).GetChild(3).gameObject.SetActive(true);
                }
                brojRama7++;
            }
            else if (podMagazina[j].vrstaMag == VrstaMagazina.BeautyCat) {
                if (podMagazina[j].tipRama == TipRama.Golden) {
                    magazinHolderBeatyCat.GetChild(brojRama8).GetChild(1).gameObject.SetActive(true);
                } else if (podMagazina[j].tipRama == TipRama.Platinium) {
                    magazinHolderBeatyCat.GetChild(brojRama8).GetChild(2).gameObject.SetActive(true);
                } else if (podMagazina[j].tipRama == TipRama.Special) {
                    magazinHolderBeatyCat.GetChild(brojRama8).GetChild(3).gameObject.SetActive(true);
                }
                brojRama8++;
            }
        }
        PodesiRewardZaMagazine();
    }

    /// <summary>
    /// Clears the cover textures from every slot except each holder's last, the reward slot, then
    /// asks Unity to unload assets no longer referenced, which frees the textures loaded by
    /// PodesiSlikeZaMagazine. Frames and reward slots are left as they are.
    /// </summary>
    public void OcistiTekstureSaRamova() {

        for (int i = 0; i < magazinHolderDiva.childCount - 1; i++) {    // Poslednje mesto je za reward magazin           
            magazinHolderDiva.GetChild(i).GetChild(0).GetComponent<RawImage>().texture = null;
        } 
      
        for (int i = 0; i < magazinHolderElegance.childCount - 1; i++) {    // Poslednje mesto je za reward magazin           
            magazinHolderElegance.GetChild(i).GetChild(0).GetComponent<RawImage>().texture = null;
        }
         
        for (int i = 0; i < magazinHolderParis.childCount - 1; i++) {    // Poslednje mesto je za reward magazin           
            magazinHolderParis.GetChild(i).GetChild(0).GetComponent<RawImage>().texture = null;
        }
          
        for (int i = 0; i < magazinHolderSummer.childCount - 1; i++) {    // Poslednje mesto je za reward magazin           
            magazinHolderSummer.GetChild(i).GetChild(0).GetComponent<RawImage>().texture = null;
        }
         
        for (int i = 0; i < magazinHolderSpring.childCount - 1; i++) {    // Poslednje mesto je za reward magazin           
            magazinHolderSpring.GetChild(i).GetChild(0).GetComponent<RawImage>().texture = null;
        }
         
        for (int i = 0; i < magazinHolderParty.childCount - 1; i++) {    // Poslednje mesto je za reward magazin           
            magazinHolderParty.GetChild(i).GetChild(0).GetComponent<RawImage>().texture = null;
        }
         
        for (int i = 0; i < magazinHolderRomance.childCount - 1; i++) {    // Poslednje mesto je za reward magazin           
            magazinHolderRomance.GetChild(i).GetChild(0).GetComponent<RawImage>().texture = null;
        }

        for (int i = 0; i < magazinHolderRedCarpet.childCount - 1; i++) {    // Poslednje mesto je za reward magazin           
            magazinHolderRedCarpet.GetChild(i).GetChild(0).GetComponent<RawImage>().texture = null;
        }
         
        for (int i = 0; i < magazinHolderBeatyCat.childCount - 1; i++) {    // Poslednje mesto je za reward magazin           
            magazinHolderBeatyCat.GetChild(i).GetChild(0).GetComponent<RawImage>().texture = null;
        }
        Resources.UnloadUnusedAssets ();
    }
 
    /// <summary>
    /// Scales all nine holders to 0.9 when smanji is true and back to 1 otherwise; only the scale
    /// changes, not the positions.
    /// </summary>
    public void PodesiZaIphoneX(bool smanji) {    // Ovde pozivam kada imam iphone, da malo smanjim razmak izmedju magazina
         
        if (smanji) {
            magazinHolderDiva.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            magazinHolderElegance.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            magazinHolderParis.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            magazinHolderSummer.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            magazinHolderSpring.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            magazinHolderParty.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            magazinHolderRomance.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            magazinHolderRedCarpet.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            magazinHolderBeatyCat.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        }else{
            magazinHolderDiva.localScale = Vector3.one;
            magazinHolderElegance.localScale = Vector3.one;
            magazinHolderParis.localScale = Vector3.one;
            magazinHolderSummer.localScale = Vector3.one;
            magazinHolderSpring.localScale = Vector3.one;
            magazinHolderParty.localScale = Vector3.one;
            magazinHolderRomance.localScale = Vector3.one;
            magazinHolderRedCarpet.localScale = Vector3.one;
            magazinHolderBeatyCat.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// True when any purchase button, including the bundle, is visible. OtkljucajMagazin uses it to
    /// leave the photo room alone while a purchase choice is on screen.
    /// </summary>
    public bool SobaPodesenaZaKupovinu() {
        if (OciDuggme.activeInHierarchy || KrznaDuggme.activeInHierarchy || KostimiDuggme.activeInHierarchy
            || OutFitiDuggme.activeInHierarchy || NaocareDuggme.activeInHierarchy || KapeKoseDuggme.activeInHierarchy
            || CipeleDuggme.activeInHierarchy || BuyFullLookDuggme.activeInHierarchy) {
            return true;
        }

        return false;
    }
    /// <summary>
    /// Same test without BuyFullLookDuggme, so KupiItem can tell when only the bundle button is
    /// left.
    /// </summary>
    private bool DaLiJeAktivnoBiloKojeDugmeZaItem() {

        if (OciDuggme.activeInHierarchy || KrznaDuggme.activeInHierarchy || KostimiDuggme.activeInHierarchy || OutFitiDuggme.activeInHierarchy || NaocareDuggme.activeInHierarchy || KapeKoseDuggme.activeInHierarchy || CipeleDuggme.activeInHierarchy) {
            return true;
        }

        return false;
    }
}
