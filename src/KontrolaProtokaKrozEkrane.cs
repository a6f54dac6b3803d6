/*
 * Decides which room, full-screen screen or dialog is visible in this scene, using persisted
 * PlayerPrefs keys and static Konstante flags. Start picks the first room and at most one
 * follow-up dialog, plus an optional update notice; OnResume runs a shorter dialog check. Room
 * methods hide bubbles and full-screen screens, toggle the shared ZajednickoZaSobe object, and,
 * for regular rooms, store the previous and current room index in Konstante before giving that
 * index to both the 3D and HUD controllers. Most dialog methods first call
 * PodesiPrePaljenjaDialoga, then ask dijalozi for one konstDijalozi id. Many one-time prompts are
 * guarded by a PlayerPrefs key that is written before the dialog opens.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ArabicSupport;

public class KontrolaProtokaKrozEkrane : MonoBehaviour
{
	/// <summary>
	/// Scene references assigned in the Inspector. Most room methods send the same index to
	/// ekrani3d and hudEkrani so the 3D view and the HUD stay in step.
	/// </summary>
	public KontrolaEkrana3D ekrani3d;
	public KontrolaEkranaHUD hudEkrani;
	public KontrolaFullScreenEkrana fullscreenEkrani;
	public KontrolaDijaloga dijalozi;
	public KontrolaAnimacija animacije;
	public KontrolaEnergija energije;
	public KontrolaBubbles kontrolaBubbles;
	public LevelKontroler lvlKontroler;

	public CoinsKontroler coinsKontroler;
	
	public KontrolaDnevnihNagrada kontrolaDnagrada;

	public PodesavanjeModela podModela;

	/// <summary>
	/// Shown for the regular rooms and the photo session room, and hidden for the decor, dress-up,
	/// camera, bath, tooth brushing and level-up views. UpaliPrethodnuSobu and
	/// UpaliZajednickoZaSobeZbogSpavanja also switch it.
	/// </summary>
	public GameObject ZajednickoZaSobe;



	/// <summary>
	/// Becomes true in Start. Until then, OnApplicationPause records nothing, so a pause before
	/// Start has run is ignored.
	/// </summary>
	private bool pauza;

	/// <summary>
	/// Both values come from realtimeSinceStartup. OnResume subtracts them to decide whether the
	/// special offer may appear.
	/// </summary>
	private float vremeIzlaska;
	private float vremeVracanja;

	public GameObject dailyBonus;

	public Text rewardText;
	/// <summary>
	/// PodesiRewardDijalog shows element 0 when its status is true and element 1 otherwise, so the
	/// array needs at least two entries.
	/// </summary>
	public GameObject[] ikoniceRewardDijalog;

	public Text completeDialogValue;

	public tocakSreceEkran tocakSreceEkran;

	/// <summary>
	/// On the first run the marker key is absent. The marker is written, and the current time is
	/// stored as a DateTime.ToBinary string under two keys. Start later parses StaroVremeIzlaz back
	/// with Convert.ToInt64 and DateTime.FromBinary.
	/// </summary>
	void Awake ()
	{
		if (!PlayerPrefs.HasKey ("PrvuiPutPodesiVreme")) 
		{
			PlayerPrefs.SetString ("PrvuiPutPodesiVreme", "sss");
			PlayerPrefs.SetString ("StaroVremeIzlaz", DateTime.Now.ToBinary().ToString ());
			PlayerPrefs.SetString ("StaroVremeDnevniZadatak", DateTime.Now.ToBinary().ToString ());
		}
	}

	void OnApplicationPause (bool paused)
	{
		// Only the move into pause is recorded here. The return side is measured in OnResume,
		// which this callback does not call.
		if (pauza && paused) 
		{	
			vremeIzlaska = Time.realtimeSinceStartup;
		}
	}

	/// <summary>
	/// Refreshes the daily rewards, then shows at most one dialog in priority order: pending daily
	/// rewards, the first-time bubble dialog, then the special offer. Every branch also needs
	/// MozeDijalogNaOnResume to return true.
	/// </summary>
	public void OnResume ()
	{
		Debug.Log ("********* ON RESUME  ************ " + gameObject.name);

		vremeVracanja = Time.realtimeSinceStartup;

		// Example: paused at 300.0 s and resumed at 450.5 s gives 150.5, which is over 120, so the
		// special offer branch is eligible. If no pause was recorded, vremeIzlaska is still 0, and
		// the difference is the whole time since startup.
		float razlika = vremeVracanja - vremeIzlaska;

		if (kontrolaDnagrada != null) {

			kontrolaDnagrada.PodesiDnevneNagrade ();

		}

		if (Konstante.upaliDnevneNagradeEkran && MozeDijalogNaOnResume()) {

			// The flag is cleared before the dialog opens, so one request produces only one daily
			// rewards dialog.
			Konstante.upaliDnevneNagradeEkran = false;
			UpaliDnevneNagradeDijalog ();

		} else if (!PlayerPrefs.HasKey ("BubuljiceDijalog") && energije.PrikaziBubljice() && MozeDijalogNaOnResume()) {

			// The key is written before the dialog opens, so this dialog only appears while the
			// key is absent.
			PlayerPrefs.SetString ("BubuljiceDijalog", "sss");
			UpaliBubuljiceDijalog ();
		} else if (razlika > 120f && Konstante.prikaziSpecial && !PlayerPrefs.HasKey ("KupioSpecialOfferDijamanti") && MozeDijalogNaOnResume()) {
			Debug.Log (" ********* Prikazi Special Offer posle 2 min ************ ");
			UpaliSpecialOfferDijalog();
		} 

	}

	/// <summary>
	/// Returns true only when no flag signals an open dialog, a dialog over a dialog, an in-app
	/// purchase call, a full-screen screen, a level-up, or the dress-up, shower, tooth brushing or
	/// photo room. A new state that must block resume dialogs needs its flag added here.
	/// </summary>
	private bool MozeDijalogNaOnResume(){

		if (!Konstante.dialogActive	&& !Konstante.dialogOverDialogActive && !Komunikacija.pozvanInApp &&
			!Konstante.dressUpSobaAktivna && !Konstante.fullScreenActive && !Konstante.poceoLevelUp
			&& !Konstante.tusiranjeSobaAktivna && !Konstante.aktivnaPranjeZubaSoba && !Konstante.fotoSobaAktivna
		) {
			return true;
		} else {
			return false;
		}

	}




	/// <summary>
	/// Resets the time scale and session statics. It then takes one of three exclusive paths:
	/// return from mini games, an avatar left sleeping (the persisted value "da"), or a normal
	/// start with its own room choice and follow-up dialog chain.
	/// </summary>
	void Start () 
	{
		Time.timeScale = 1.0f;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		pauza = true;
		Konstante.toTiredIzMiniGames = false;
		Konstante.prethodnaSoba = 0;
		Konstante.moguNotifikacije = true;

		// Get the stored time that user visited from last time.

		DateTime odg = System.DateTime.Now;
		// If the key is missing, the fallback is the current time, so the difference is about zero
		// and broj_dana is 0.
		long temp = Convert.ToInt64 (PlayerPrefs.GetString ("StaroVremeIzlaz", DateTime.Now.ToBinary ().ToString ()));
		DateTime fromTime = DateTime.FromBinary (temp);
		TimeSpan diff = odg.Subtract (fromTime);

		// The cast truncates. For example, 8 days and 5 hours gives TotalDays of about 8.2 and
		// broj_dana 8, which passes the 7-day check below; 6.9 days gives 6, which does not.
		int broj_dana = (int)diff.TotalDays;

		Debug.Log ("_______________________Sesija je _______________________" + PlayerPrefs.GetInt("Sesija"));


		Debug.Log ("_______________________Da li treba volume ekran_______________________ " + Konstante.upaliVolumeEkran);
		Debug.Log ("_______________________Razlika u danima je_______________________ " + broj_dana);
		Debug.Log ("_______________________Vracam se iz mini igrica_______________________ " + Konstante.izMiniIgrica);

		if (kontrolaDnagrada != null) {

			kontrolaDnagrada.PodesiDnevneNagrade ();
		
		}

		if (Konstante.izMiniIgrica) 
		{
			// Frees assets that nothing references any longer after the mini game scene. The flag
			// is then cleared so a later Start does not reopen the mini games screen.
			Resources.UnloadUnusedAssets ();
			Konstante.izMiniIgrica = false;
			UpaliMiniGames();
		} 
		else if(PlayerPrefs.GetString("OstavljenDaSpava") == "da")
		{
			Konstante.spavaAvatar = true;
			UpaliSobuSpavacu ();

			// The sleeping path only considers the daily rewards and bubble dialogs. The photo,
			// shop, special offer, reward, volume and update checks belong to the normal path.
			if(Konstante.upaliDnevneNagradeEkran){

				Konstante.upaliDnevneNagradeEkran = false;
				UpaliDnevneNagradeDijalog ();

			}

			else if (!PlayerPrefs.HasKey ("BubuljiceDijalog") && energije.PrikaziBubljice ()) {

				PlayerPrefs.SetString ("BubuljiceDijalog", "sss");
		
				UpaliBubuljiceDijalog ();
			} 
		}
		else 
		{
			// The notification flags are checked in a fixed order, and only the first one that is
			// set gets cleared and used. Any others stay set.
			if (Konstante.upaliDnevnuSobuIzNotif) 
			{
				Konstante.upaliDnevnuSobuIzNotif = false;
				UpaliSobuDnevnu();
			} 
			else if (Konstante.upaliKuhinjuSobuIzNotif) 
			{
				Konstante.upaliKuhinjuSobuIzNotif = false;
				UpaliSobuKuhinju();
			} 
			else if (Konstante.upaliKupatiloobuIzNotif) 
			{
				Konstante.upaliKupatiloobuIzNotif = false;
				UpaliSobuKupatilo();
			}
			else if (Konstante.upaliSpavacuSobuIzNotif) 
			{
				Konstante.upaliSpavacuSobuIzNotif = false;
				UpaliSobuSpavacu();
			}
			else 
			{
				// Both dress-up returns call ProveriFacebookLogIn and return early. This skips the
				// whole follow-up dialog chain, the update check and the random splash value
				// below.
				if (Konstante.sminkanjeIzDressUp) 
				{
					Konstante.sminkanjeIzDressUp = false;
					UpaliDressUpSobu ();
					ProveriFacebookLogIn ();
					return;
				} 
				else if (Konstante.manikirIzDressUp) 
				{
					Konstante.manikirIzDressUp = false;
					UpaliDressUpSobu ();
					ProveriFacebookLogIn ();
					return;
				} 
				else 
				{
					UpaliSobuDnevnu ();
				}
			}

			// This chain shows at most one dialog. Sesija is read as an int that defaults to 0, so
			// the first photo shooting dialog needs a stored value of exactly 1.
			if (!PlayerPrefs.HasKey ("PrviPhotoShooting") && PlayerPrefs.GetInt ("Sesija") == 1) {

				PlayerPrefs.SetString ("PrviPhotoShooting", "sss");

				UpaliPrviFotoShootingDijalog ();

			} 
			else if (Konstante.upaliDnevneNagradeEkran) 
			{

				Konstante.upaliDnevneNagradeEkran = false;
				UpaliDnevneNagradeDijalog ();

			} 	
			else if (!PlayerPrefs.HasKey ("BubuljiceDijalog") && energije.PrikaziBubljice ()) 
			{
				PlayerPrefs.SetString ("BubuljiceDijalog", "sss");

				UpaliBubuljiceDijalog ();
			} 	
			else if (Konstante.upaliShopIzManikira) {

				UpaliShopZaCoins ();

			} else if (Konstante.prikaziSpecial && !Konstante.prikaziSpecialDijalogJednomPoSesiji && !PlayerPrefs.HasKey ("KupioSpecialOfferDijamanti")) {

				Konstante.prikaziSpecialDijalogJednomPoSesiji = true;
				UpaliSpecialOfferDijalog ();

			}else if (broj_dana >= 7) 
			{
				// After seven or more days since the stored exit time, 200 coins are added and the
				// reward dialog is filled with "+200" and icon 0 before it opens.
				coinsKontroler.PovecajBrojKoina (200);
				PodesiRewardDijalog (200, true);
				UpaliRewardDijalog ();
			} 
			else if (Konstante.upaliVolumeEkran) 
			{
				// The static flag is cleared even when the dialog was already shown once; the
				// PlayerPrefs key decides whether it appears.
				Konstante.upaliVolumeEkran = false;
				if (!PlayerPrefs.HasKey ("PrikazaoVolumeDijalog")) {

					PlayerPrefs.SetString ("PrikazaoVolumeDijalog", "ssss");
					UpaliVolumeDijalog ();

				}

			}

			// This check sits outside the chain above, so the update notice can open in addition
			// to whichever dialog the chain chose.
			if (Konstante.imaUpdate) {

				Konstante.imaUpdate = false;
				UpaliUpdateDostupanDialog ();
			}
		}

	
		ProveriFacebookLogIn ();

		// The int overload of Random.Range excludes its upper bound, so the stored value is 0 or
		// 1.
		int randomSplash = UnityEngine.Random.Range (0, 2);

		Konstante.randomSplash = randomSplash;


	}


	/// <summary>
	/// activeInHierarchy is false when a parent is inactive, even if dailyBonus itself is active.
	/// </summary>
	public bool DaLiJeAktivanDailyBonus()
	{
		bool rezultat = false;

		if (dailyBonus.activeInHierarchy) {
		
			rezultat = true;
		
		} else {
		
			rezultat = false;
		
		}

		return rezultat;

	}



	/// <summary>
	/// Hides only the HUD and the 3D views. Full-screen screens, dialogs and bubbles are left as
	/// they are.
	/// </summary>
	public void UgasiSve2di3DSobe()
	{
		hudEkrani.UgasiSve ();
		ekrani3d.UgasiSve ();
	}

	public void UpaliTutotijal()
	{
		// Loads by build index, so reordering the scenes in the build settings changes which scene
		// opens.
		SceneManager.LoadScene (10);
	}


	/// <summary>
	/// Unlike UpaliSobuDnevnu, this switches the 3D view to index 11 without recording it in
	/// Konstante and without a matching HUD room. It hides the HUD and closes dialogs through the
	/// path without animation.
	/// </summary>
	public void UpaliSobuDnevnuZaLevelUp()
	{

		UgasiSveBubblove ();
		animacije.UgasiSlushanje ();
		animacije.ZaustaviCekanje (1);
		fullscreenEkrani.UgasiSveEkrane ();


		ZajednickoZaSobe.SetActive (false);

		ekrani3d.PromeniSobu (11);
		hudEkrani.UgasiSve ();
		UgasiSveDijalogeBezPustanjeAnimcije();

	}


	public void UpaliSobuDnevnu()
	{
		UgasiSveBubblove ();

		fullscreenEkrani.UgasiSveEkrane ();


		ZajednickoZaSobe.SetActive (true);
	
		// The old index must be copied before kojaSoba is overwritten. Every regular room method
		// keeps this order so prethodnaSoba holds the room that was just left.
		Konstante.prethodnaSoba = Konstante.kojaSoba;

		Konstante.kojaSoba = 0;

		ekrani3d.PromeniSobu (0);
		hudEkrani.PromeniSobu (0);
	}

	public void UpaliSobuKuhinju()
	{
		UgasiSveBubblove ();

		fullscreenEkrani.UgasiSveEkrane ();

		ZajednickoZaSobe.SetActive (true);

		Konstante.prethodnaSoba = Konstante.kojaSoba;
	
		Konstante.kojaSoba = 1;
		ekrani3d.PromeniSobu (1);
		hudEkrani.PromeniSobu (1);
	}

	public void UpaliSobuKupatilo()
	{
		UgasiSveBubblove ();

		fullscreenEkrani.UgasiSveEkrane ();

		ZajednickoZaSobe.SetActive (true);
		Konstante.prethodnaSoba = Konstante.kojaSoba;

		Konstante.kojaSoba = 2;
		ekrani3d.PromeniSobu (2);
		hudEkrani.PromeniSobu (2);
	}

	public void UpaliSobuSpavacu()
	{
		UgasiSveBubblove ();
		fullscreenEkrani.UgasiSveEkrane ();

		ZajednickoZaSobe.SetActive (true);

		Konstante.prethodnaSoba = Konstante.kojaSoba;
	
		Konstante.kojaSoba = 3;
		ekrani3d.PromeniSobu (3);
		hudEkrani.PromeniSobu (3);
	}
		

	public void UpaliPhotoSesionSobu()
	{
		UgasiSveBubblove ();

		fullscreenEkrani.UgasiSveEkrane ();

		ZajednickoZaSobe.SetActive (true);

		Konstante.prethodnaSoba = Konstante.kojaSoba;

		Konstante.kojaSoba = 14;
		ekrani3d.PromeniSobu (14);
		hudEkrani.PromeniSobu (14);
	}



	/// <summary>
	/// The decor, dress-up and camera methods do not write kojaSoba or prethodnaSoba.
	/// UpaliPrethodnuSobu therefore returns to the last room that did record an index.
	/// </summary>
	public void UpaliDecorSobuDnevnu()
	{
		UgasiSveBubblove ();
		fullscreenEkrani.UgasiSveEkrane ();
		animacije.UgasiSlushanje ();
		animacije.ZaustaviCekanje (1);

		ZajednickoZaSobe.SetActive (false);

		ekrani3d.PromeniSobu (4);
		hudEkrani.PromeniSobu (4);
	}

	public void UpaliDecorSobuKuhinju()
	{
		UgasiSveBubblove ();
		fullscreenEkrani.UgasiSveEkrane ();
		animacije.UgasiSlushanje ();
		animacije.ZaustaviCekanje (1);

		ZajednickoZaSobe.SetActive (false);

		ekrani3d.PromeniSobu (5);
		hudEkrani.PromeniSobu (5);
	}

	public void UpaliDecorSobuKupatilo()
	{
		UgasiSveBubblove ();

		fullscreenEkrani.UgasiSveEkrane ();
		animacije.UgasiSlushanje ();
		animacije.ZaustaviCekanje (1);

		ZajednickoZaSobe.SetActive (false);

		ekrani3d.PromeniSobu (6);
		hudEkrani.PromeniSobu (6);
	}

	public void UpaliDecorSobuSpavacu()
	{
		UgasiSveBubblove ();
		fullscreenEkrani.UgasiSveEkrane ();
		animacije.UgasiSlushanje ();
		animacije.ZaustaviCekanje (1);
		ZajednickoZaSobe.SetActive (false);
	
		ekrani3d.PromeniSobu (7);
		hudEkrani.PromeniSobu (7);
	}

	public void UpaliDressUpSobu()
	{
		UgasiSveBubblove ();

		fullscreenEkrani.UgasiSveEkrane ();
		animacije.UgasiSlushanje ();
		animacije.ZaustaviCekanje (1);
		ZajednickoZaSobe.SetActive (false);

		ekrani3d.PromeniSobu (10);
		hudEkrani.PromeniSobu (10);

	}

	public void UpaliSlikanjeKameromSobu()
	{
		UgasiSveBubblove ();

		fullscreenEkrani.UgasiSveEkrane ();
		animacije.UgasiSlushanje ();
		animacije.ZaustaviCekanje (1);
		ZajednickoZaSobe.SetActive (false);

		ekrani3d.PromeniSobu (8);
		hudEkrani.PromeniSobu (8);
	}

	/// <summary>
	/// Records index 13 as the current room and stops listening. Unlike the decor methods, it does
	/// not call ZaustaviCekanje.
	/// </summary>
	public void UpaliPranjeZubaSobu()
	{
		UgasiSveBubblove ();

		fullscreenEkrani.UgasiSveEkrane ();
		animacije.UgasiSlushanje ();
		ZajednickoZaSobe.SetActive (false);

		Konstante.prethodnaSoba = Konstante.kojaSoba;

		Konstante.kojaSoba = 13;
		ekrani3d.PromeniSobu (13);
		hudEkrani.PromeniSobu (13);
	}


	public void UpaliKupanjeSobu()
	{
		UgasiSveBubblove ();
		fullscreenEkrani.UgasiSveEkrane ();
		animacije.UgasiSlushanje ();
		ZajednickoZaSobe.SetActive (false);

		Konstante.prethodnaSoba = Konstante.kojaSoba;

		Konstante.kojaSoba = 9;
		ekrani3d.PromeniSobu (9);
		hudEkrani.PromeniSobu (9);
	}
		
	/// <summary>
	/// Uses the same index 8 and the same steps as UpaliSlikanjeKameromSobu.
	/// </summary>
	public void UpaliSobuGdePisa()
	{
		UgasiSveBubblove ();

		fullscreenEkrani.UgasiSveEkrane ();
		animacije.UgasiSlushanje ();
		animacije.ZaustaviCekanje (1);

		ZajednickoZaSobe.SetActive (false);

		ekrani3d.PromeniSobu (8);
		hudEkrani.PromeniSobu (8);
	}

	/// <summary>
	/// Shared teardown before a full-screen screen opens. Animation sounds always stop, and all
	/// other sounds stop only when asked. Bubbles, listening, waiting, the shared object and both
	/// room controllers are switched off.
	/// </summary>
	private void UgasiSobe(bool ugasiSveZvuke)
	{
		Debug.Log ("Ugasi sve sobe kontrola protoka");

		KontrolaZvuka.kontrolaZvuka.ZaustaviZvukeZaAnimacije ();
		if (ugasiSveZvuke) {
			KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke ();
		}


		animacije.UgasiSlushanje ();
		animacije.ZaustaviCekanje (1);
		UgasiSveBubblove ();
		ZajednickoZaSobe.SetActive (false);
		ekrani3d.UgasiSve ();
		hudEkrani.UgasiSve ();
	}

	/// <summary>
	/// The same teardown, except ekrani3d receives the room index through UgasiSveSpecijal instead
	/// of a full UgasiSve. UpaliFrizider passes 1.
	/// </summary>
	private void UgasiSobeSpecijal(bool ugasiSveZvuke, int soba)
	{
		KontrolaZvuka.kontrolaZvuka.ZaustaviZvukeZaAnimacije ();
		if (ugasiSveZvuke) {
			KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke ();
		}


		animacije.UgasiSlushanje ();
		animacije.ZaustaviCekanje (1);
		UgasiSveBubblove ();
		ZajednickoZaSobe.SetActive (false);
		ekrani3d.UgasiSveSpecijal (soba);
		hudEkrani.UgasiSve ();
	}


	/// <summary>
	/// Reopens the room stored in kojaSoba after a full-screen screen closes. The shared object is
	/// turned on for indices below 4 or equal to 14, off for 13 or 8, and left unchanged otherwise.
	/// For example, 9 leaves it as it was.
	/// </summary>
	public void UpaliPrethodnuSobu()
	{
		KontrolaZvuka.kontrolaZvuka.ZaustaviZvukeZaAnimacije ();
		fullscreenEkrani.UgasiSveEkrane ();

		if (Konstante.kojaSoba < 4 || Konstante.kojaSoba == 14) {
			ZajednickoZaSobe.SetActive (true);
		} 

		if (Konstante.kojaSoba == 13 || Konstante.kojaSoba == 8) {

			ZajednickoZaSobe.SetActive (false);
		}

		Debug.Log (" Prethodna SOBA JE  " + Konstante.kojaSoba);
		ekrani3d.PromeniSobu (Konstante.kojaSoba);
		hudEkrani.PromeniSobu (Konstante.kojaSoba);

	}

	public void UpaliMiniGames()
	{
		UgasiSobe (false);
		fullscreenEkrani.UkljuciEkran(4);
	}

	public void UpaliShopZaCoins()
	{
		// The two static flags tell the shop screen which content to show. Coins set the first
		// flag, diamonds the second, and premium leaves both false. All three shop methods open
		// screen 6.
		Konstante.coinsShop = true;
		Konstante.diamondsShop = false;

		UgasiSobe (false);

		fullscreenEkrani.UkljuciEkran(6);
	}

	public void UpaliShopZaDijamante()
	{
		Konstante.coinsShop = false;
		Konstante.diamondsShop = true;

		UgasiSobe (false);
	
		fullscreenEkrani.UkljuciEkran(6);
	}

	public void UpaliShopZaPremium()
	{
		Konstante.coinsShop = false;
		Konstante.diamondsShop = false;

		UgasiSobe (false);
		fullscreenEkrani.UkljuciEkran(6);
	}

	public void UpaliFrizider()
	{
		UgasiSobeSpecijal (false, 1);
		fullscreenEkrani.UkljuciEkran(9);
	}

	public void UpaliFacebookEkranPrikazModela()
	{
		UgasiSobe (true);
		fullscreenEkrani.UkljuciEkran(16);
	}

	public void UpaliSminkanjeScenu()
	{
		// The flags are set before the scene load so the code running after the return from the
		// salon can read them. LoadScene finishes at the end of the frame, so the lookup below
		// still runs in this scene.
		Konstante.animacijaPosleMakeUp = true;
		Konstante.bioUSminkanjuOvojSesiji = true;

		SceneManager.LoadScene (4);

		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "usao_u_makeup_salon", SendMessageOptions.DontRequireReceiver);
		}
	}

	public void UpaliManikirScenu()
	{
		Konstante.animacijaPosleNailSalona = true;
		Konstante.bioUNailSalonuOvojSesiji = true;

		SceneManager.LoadScene (3);

		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "usao_u_nail_salon", SendMessageOptions.DontRequireReceiver);
		}
	}


	/// <summary>
	/// Common preparation before a dialog opens: bubbles, listening and waiting animations are
	/// stopped. Callers pass true when all sounds must also stop, as the settings, quit and daily
	/// rewards dialogs do.
	/// </summary>
	private void PodesiPrePaljenjaDialoga(bool ugasiSveZvuke)
	{

		UgasiSveBubblove ();

		animacije.UgasiSlushanje ();
		animacije.ZaustaviCekanje (1);

		if (ugasiSveZvuke) {
			KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke ();
		}
	}

	public void UgasiSveDijaloge()
	{
		dijalozi.UgasiDijaloge ();
	}

	public void UgasiSveDijalogeBezPustanjeAnimcije()
	{
		dijalozi.UgasiDijalogeBezPustanjaAnimacije ();
	}

	public void UpaliZajednickoZaSobeZbogSpavanja()
	{
		ZajednickoZaSobe.SetActive (true);
	}

	public void PodesiRewardDijalog(int vrednost, bool status)
	{
		// Example: (200, true) sets the text to "+200", shows icon 0 and hides icon 1.
		rewardText.text = "+" + vrednost.ToString();

		if (status) {

			ikoniceRewardDijalog[0].SetActive(true);
			ikoniceRewardDijalog[1].SetActive(false);

		} else {

			ikoniceRewardDijalog[1].SetActive(true);
			ikoniceRewardDijalog[0].SetActive(false);

		}

	}


	public void PromenaJezikaDijalog()
	{
		
		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalog (konstDijalozi.PROMENA_JEZIKA);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (konstInterfaceZvuk.wooshDodat);
	}

	public void LegalSupportDijalog()
	{
		fullscreenEkrani.UgasiSveEkrane ();
		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalog (konstDijalozi.LEGAL_SUPPORT_DIALOG_POZADI);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (konstInterfaceZvuk.wooshDodat);
	}

	public void UpaliSharePonude()
	{

		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalog (konstDijalozi.SHARE_PONUDA);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (konstInterfaceZvuk.wooshDodat);
	}

	public void UpaliFollowPonude()
	{

		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalog (konstDijalozi.FOLLOW_PONUDA);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (konstInterfaceZvuk.wooshDodat);
	}

	public void UpaliRewardDijalog()
	{
		
		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalog (konstDijalozi.REWARD_DIJALOG);

	}

	public void UpaliSettings()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (konstDijalozi.SETTINGS_DIJALOG);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (konstInterfaceZvuk.wooshDodat);
	}



	public void UpaliFacebookDijalogSaPrijateljima()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (konstDijalozi.FACEBOOK_DIJALOG_PRIJATELJI);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (konstInterfaceZvuk.wooshDodat);
	}


	public void UpaliPrikazMagazinaDijalog()
	{

		PodesiPrePaljenjaDialoga (false);
		// PrikaziDijalogPrekoDijaloga is used where the dialog must open over one that is already
		// showing.
		dijalozi.PrikaziDijalogPrekoDijaloga (konstDijalozi.PRIKAZI_CELU_SLIKU_MAGAZINA);
	}

	public void UpaliNotEnoughDiamondsDijalog()
	{
		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalog (konstDijalozi.NOT_ENOUGH_DIAMONDS);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (konstInterfaceZvuk.wooshDodat);
	}

	public void UpaliToTiredDijalog()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (konstDijalozi.TOO_TIRED);

		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (konstInterfaceZvuk.wooshDodat);
	}

	public void UpaliNotEnoughCoinsDijalog(){
		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalog (konstDijalozi.NOT_ENOUGH_COINS);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (konstInterfaceZvuk.wooshDodat);
	}

	public void UpaliVolumeDijalog(){
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (konstDijalozi.VOLUME_IZBORNIK);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (konstInterfaceZvuk.wooshDodat);
	}

	public void UpaliQuitDijalog(){
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (konstDijalozi.QUIT_GAME);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (konstInterfaceZvuk.wooshDodat);
	}

	public void ShareSlikeDijalog()
	{
		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalog (konstDijalozi.SHARE_SLIKE);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (konstInterfaceZvuk.wooshDodat);
	}



	public void CompleteThisDijalog(int value)
	{

		// The value text is set before the dialog opens, so the dialog appears with the new
		// number.
		completeDialogValue.text = "+" + value.ToString ();

		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalogPrekoDijaloga (konstDijalozi.COMPLETE_THIS);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (konstInterfaceZvuk.wooshDodat);
	}

	public void UpaliDnevneNagradeDijalog()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (konstDijalozi.DNEVNE_NAGRADE);
	}

	public void UpaliTocakSreceDijalog()
	{
		PodesiPrePaljenjaDialoga (true);

		// If the wheel dialog is already open, its state is reset before it is shown again.
		if (dijalozi.ProveriDaliJeDijalogAktivan (konstDijalozi.TOCAK_SRECE)) {
			tocakSreceEkran.ResetujStanjaKadaOpetGledasVideo ();
		}

		dijalozi.PrikaziDijalog (konstDijalozi.TOCAK_SRECE);

	}


	public void UpaliNoviRateDijalog()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (konstDijalozi.RATE_DIJALOG);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (konstInterfaceZvuk.wooshDodat);
	}

	public void UpaliSaveLoadDijalog()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (konstDijalozi.SAVE_LOAD_DIJALOG_SA_CLOUDOM);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (konstInterfaceZvuk.wooshDodat);
	}

	public void UpaliAboutDeveloper()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (konstDijalozi.ABOUT_DEVELOPER_EKRAN);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (konstInterfaceZvuk.wooshDodat);
	}

	public void UpaliUpdateDostupanDialog()
	{
		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalog (konstDijalozi.OBAVESTENJE_O_UPDATE_TU);
	}

	public void UpaliMikrofonEkranIOS()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (konstDijalozi.MIKROFON_DIJALOG_IOS);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (konstInterfaceZvuk.wooshDodat);
	}

	public void OverwriteDijalog()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (konstDijalozi.OVERWRITE_DIALOG);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (konstInterfaceZvuk.wooshDodat);
	}

	public void AreYouSureDijalog()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (konstDijalozi.ARE_YOU_SURE_OVERWRITE);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (konstInterfaceZvuk.wooshDodat);
	}

	public void GreskaUSnimanjuNaClaud()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (konstDijalozi.GRESKA_USNIMANJU_CLAUD_DIJALOG);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (konstInterfaceZvuk.wooshDodat);
	}

	public void ProveriNetIliClaud()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (konstDijalozi.PROVERI_NET_IILI_CLAUD);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (konstInterfaceZvuk.wooshDodat);
	}

	public void UspesnoSnimljenoNaClaud()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (konstDijalozi.USPESNO_NA_CLAUD_DIJALOG);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (konstInterfaceZvuk.wooshDodat);
	}

	/// <summary>
	/// The preparation always runs. The key is written immediately, and the dialog then opens over
	/// the current one after one second, so it is requested only while the key is absent. Starting
	/// the coroutine by name allows it to be stopped by that same name.
	/// </summary>
	public void UpaliPermisujuNotifikacijeDijalog()
	{
		PodesiPrePaljenjaDialoga (true);

		if (!PlayerPrefs.HasKey ("NotifDijalogPrikazan")) {

			PlayerPrefs.SetString ("NotifDijalogPrikazan", "sss");

			StartCoroutine ("UpaliDijalog");

		}
	
	}

	IEnumerator UpaliDijalog()
	{
		yield return new WaitForSeconds (1f);
		dijalozi.PrikaziDijalogPrekoDijaloga (konstDijalozi.DA_LI_DOZVOLJAVATE_NOTIF);
	}

	public void KameraPermisijaDijalog1()
	{
		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalog (konstDijalozi.DA_LI_DOZVOLJAVATE_KAMERU);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (konstInterfaceZvuk.wooshDodat);
	}

	public void KameraPermisijaDijalog2()
	{
		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalog (konstDijalozi.DA_LI_DOZVOLJAVATE_KAMERU_2);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (konstInterfaceZvuk.wooshDodat);
	}

	public void UpaliSpecialOfferDijalog()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (konstDijalozi.SPECIAL_OFFER);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (konstInterfaceZvuk.wooshDodat);
	}

	public void UpaliFacebookLogInDijalog() 
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (konstDijalozi.FACEBOOK_LOG_IN_DIJALOG);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (konstInterfaceZvuk.wooshDodat);
	}

	public void VauceherDijalog()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (konstDijalozi.VAUCHER_DIJALOG);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (konstInterfaceZvuk.wooshDodat);
	}

	public void PosleTapToContinueDijalog()
	{

		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalog (32);
	}

	public void LevelUpDijalog()
	{
		
		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalog (konstDijalozi.LEVEL_UP);

	}

	public void UpaliMagazineDijalog(){

		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalog (konstDijalozi.MAGAZINE_DIJALOG);


	}

	public void UpaliMenjacnicuDijalog()
	{

		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalog (konstDijalozi.MENJACNICA);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (konstInterfaceZvuk.wooshDodat);


	}

	public void TapOnMagazinCoverTut()
	{
		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalogPrekoDijaloga (konstDijalozi.TAP_ON_COVER_TUT);
	}

	public void OtkljucanaCelaKolekcija()
	{
		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalogPrekoDijaloga (konstDijalozi.OTKLJUCANA_KOLEKCIJA);
	}

	public void PrviPutFotoSesijaDijalog ()
	{
		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalog (konstDijalozi.PRVI_PUT_2FOTO_SESIJA);
	}

	public void UnlockNowDijalog ()
	{
		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalog (konstDijalozi.UNLOCK_NOW);
	}

	public void UpaliSaveGameEkran(){

		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (konstDijalozi.SAVE_GAME_DIJALOG_SA_CLOUDOM);

	}

	public void UpaliLoadGameEkran(){

		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (konstDijalozi.LOAD_GAME_DIJALOG_SA_CLOUDOM);
	}

	public void UpaliBubuljiceDijalog(){

		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (konstDijalozi.BUBBLES_DIJALOG);
	
	}

	public void UpaliPrviFotoShootingDijalog(){
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (konstDijalozi.DIJALOG_PRVI_PUT_POSLE_FOTO_SHOOTING);
	
	}

	public void UpaliPoslePrvogDnevnogBonusaDijalog()
	{

		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (konstDijalozi.DIJALOG_PRVI_DNEVNI_BONUS);

	}

	public void UpaliUnesiKodDijalog()
	{
		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalog (konstDijalozi.UNESI_KOD_GAME);

	}

	public void UpaliMojKodDijalog()
	{
		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalog (konstDijalozi.MOJ_KOD_DIALOG);
	}

	public void UpaliZakljucanKodDijalog()
	{
		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalog (konstDijalozi.ZAKLJUCANA_KOLEKCIJA_KODOM);
	}

	public void UpaliNoviRate1Dijalog()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (konstDijalozi.FAREWELL_DIJALOG_TUTORIAL);
	}

	public void UpaliNoviRate2Dijalog()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (konstDijalozi.FAREWELL_DIJALOG_SECOND);
	}

	public void UpaliNoviRate3Dijalog()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (konstDijalozi.FAREWELL_DIJALOG_THIRD);
	}

	public void NijeProslo7DanaDijalog()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (konstDijalozi.NIJE_PROSLO_7_DANA);
	}

	public void UgasiSveBubblove()
	{
		if (kontrolaBubbles != null) {
			kontrolaBubbles.UgasiSveBubbles ();
		}
	}



	public void UpaliBubble(int arg)
	{
		// Both bubble groups are cleared first so only the requested bubble is visible. Unlike the
		// clearing methods, this call does not check kontrolaBubbles for null.
		UgasiSveBubblove ();
		UgasiSveBubbloveZaSpavacu();
		kontrolaBubbles.UpaliBubble (arg);
	}

	public void UpaliBubbleZaSpavacu(int arg)
	{
		UgasiSveBubblove ();
		UgasiSveBubbloveZaSpavacu();
		kontrolaBubbles.UpaliBubbleZaSpavacu (arg);
	}

	public void UgasiSveBubbloveZaSpavacu()
	{
		if (kontrolaBubbles != null) {
			kontrolaBubbles.UgasiSveBubblesZaSpavacu ();
		}
	}

	public bool DaLiJeAktivanNekiBubble()
	{
		bool rezultat = false;

		// The result comes entirely from AktivanNekiEksterniBubble.
		if (kontrolaBubbles.AktivanNekiEksterniBubble ()) {
		
			rezultat = true;
		
		} else {
		
			rezultat = false;
		
		}	

		return rezultat;

	}


	public void UpaliDugmeZaGledanjePrijatelja()
	{
		// Runs only when ugasiFacebook is set. It then hides every login, logout and visit-friends
		// button.
		if (Konstante.ugasiFacebook) {
		
			for (int i = 0; i < facebookLogInDugmici.Length; i++) {
			
				facebookLogInDugmici [i].SetActive (false);
			
			}

			for (int i = 0; i < facebookLogOutDugmici.Length; i++) {
			
				facebookLogOutDugmici [i].SetActive (false);
			
			}


			for (int i = 0; i < facebooVisitFriendsDugmici.Length; i++) {
			
				facebooVisitFriendsDugmici [i].SetActive (false);
			
			}
			return;

		}


	}

	/// <summary>
	/// Button groups assigned in the Inspector. They must be non-null whenever ugasiFacebook is
	/// true, because both Facebook methods loop over them.
	/// </summary>
	public GameObject[] facebookLogInDugmici;
	public GameObject[] facebookLogOutDugmici;
	public GameObject[] facebooVisitFriendsDugmici;



	public void ProveriFacebookLogIn()
	{
		// When ugasiFacebook is false, this method changes nothing.
		if (Konstante.ugasiFacebook) {

			for (int i = 0; i < facebookLogInDugmici.Length; i++) {

				facebookLogInDugmici [i].SetActive (false);

			}

			for (int i = 0; i < facebookLogOutDugmici.Length; i++) {

				facebookLogOutDugmici [i].SetActive (false);

			}


			for (int i = 0; i < facebooVisitFriendsDugmici.Length; i++) {

				facebooVisitFriendsDugmici [i].SetActive (false);

			}
			return;
		}



	}

	public void PodesiPosleLogOut()
	{
		StartCoroutine ("ProveriLogOut");

	}

	IEnumerator ProveriLogOut()
	{
		yield return new WaitForSeconds (0.5f);

	}

}
