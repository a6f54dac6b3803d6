/*
 * Runs the bedroom screen. On enable it stops sounds, prepares the model, and turns the persisted
 * PlayerPrefs flag "OstavljenDaSpava" ("da"/"ne") back into the shared Konstante.spavaAvatar
 * state. Update raycasts each tap through the HUD camera and the main camera. A click counts only
 * when press and release hit the same object name; it then goes to KlikNa2DObjekat (buttons, room
 * changes, shops, ads) or KlikNa3DObjekat (head, lamp). The lamp toggles sleep: Zaspi dims the
 * lights, persists sleep, and later shows stars, a bubble or a first-time rate dialog. The wake
 * paths undo these steps.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class SpavacaSoba : MonoBehaviour {

	//PodesavanjeModela scrip
	public PodesavanjeModela podModel;
	public KontrolaAnimacija animacije;
	public Camera HudCamera;
	public Camera MainCamera;
	public DressCharacter logicDressUp;
	public DecorSpavaca logicSpavaca;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public ScreenShotKontroler screenShootKontroler;
	public CoinsKontroler kontrolaNovcica;

	public KontrolaEnergija energije;

	public LevelKontroler levelKontroler;

	//logika stanja dugmeta
	public DugmeSoba stanjeDugmeta;

	public GameObject zvezdiceSpavanje;
	/// <summary>
	/// Names hit at press time, kept in fields so the release branch can compare them with what the
	/// release hits.
	/// </summary>
	string rez2dKamera;
	string rez3dKamera;
	/// <summary>
	/// True while the room is dimmed; KlikNaLampu uses it to choose between its sleep branch and
	/// its wake branch.
	/// </summary>
	private bool UgasenoSvetlo = false;

	private bool drziPristisnuto=false;
	private float Sirina;
	private Vector3 PozicijaMisPocetna;
	private Vector3 PozicijaMisKrajnja;

	public GameObject skipSleepDijamanti;
	public GameObject skipSleepVideo;

	public Light svetloZaOci;
    bool notifDijalogPrikazan = false;



    private void PodesiModel()
	{
		podModel.PodesiModelSpavaca ();
	}

	void OnEnable()
	{
	    // UgasenoSvetlo is reset before ProveriSpavanje so it reads lights-on unless that check
	    // dims the room. The hand hint starts only for a tired avatar that is not asleep.
	    KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke ();
		stanjeDugmeta.PodesiStanjeDugmeta (true);
		logicSpavaca.SetNewElementsBadgeMainInterface();
		PodesiModel ();
		UgasenoSvetlo = false;
		ProveriSpavanje ();
	    if (Konstante.umoranJe && !Konstante.spavaAvatar) {
			StartCoroutine ("ScheduleHandActivation");
		}
	}

	void OnDisable()
	{
		// A sleeping avatar keeps "da" stored, so reopening the screen resumes sleep. Ambient
		// light is global RenderSettings, so it is reset to white here and not carried into other
		// screens. Zaspi can be stopped by name because it is always started by its string name.
		DeactivateHandAndStopSchedule ();
		UgasiBubble();
		if (!Konstante.spavaAvatar) {
			PlayerPrefs.SetString ("OstavljenDaSpava", "ne");
		}
		stanjeDugmeta.PodesiStanjeDugmeta (false);
		RenderSettings.ambientLight = Color.white;

        if (svetloZaOci != null)
        {
            svetloZaOci.color = Color.white;
        }
		if (zvezdiceSpavanje != null) {
			zvezdiceSpavanje.SetActive (false);
		}
		if (animacije != null) {
			animacije.StopirajKoritinuKodPrekidaSpavanja ();
		}

		StopCoroutine("Zaspi");

	}

	// Use this for initialization
	void Start () {
		Sirina = Screen.width;
		logicSpavaca.GetActiveData ();
	}


	public GameObject[] dugmiciZaGasenjeKadSpava;
	/// <summary>
	/// Hiding the buttons also tells podesavajDugmeZaVideo that the avatar was put to sleep, and
	/// showing them calls AktivirajProveru. That component must be on this same GameObject.
	/// </summary>
	void PodesiDugmiceKadSpava(bool stanje)
	{
		for (int i = 0; i < dugmiciZaGasenjeKadSpava.Length; i++) {
			dugmiciZaGasenjeKadSpava [i].SetActive (stanje);
		}

		// ako ostavi da spava prikazi mu dugme posao video
		if (!stanje) {
			gameObject.GetComponent<podesavajDugmeZaVideo> ().StavljenDaSpava ();
		} else {
			// resetuj brojac
			gameObject.GetComponent<podesavajDugmeZaVideo> ().AktivirajProveru();
		}
	}

	/// <summary>
	/// At most one skip button is shown: the video one when Konstante.imaVideoReklame is set,
	/// otherwise the diamond one. False hides both.
	/// </summary>
	private void ProdesiSkipSleep(bool podesi)
	{
		if (podesi) {
			if (Konstante.imaVideoReklame) {
				skipSleepVideo.SetActive (true);
				skipSleepDijamanti.SetActive (false);
			} else {
				skipSleepVideo.SetActive (false);
				skipSleepDijamanti.SetActive (true);
			}
		}
		else 
		{
			skipSleepVideo.SetActive (false);
			skipSleepDijamanti.SetActive (false);
		}

	}

	/// <summary>
	/// Decision table: stored "da" with energy ≥ 100 wakes the avatar but leaves the room dimmed
	/// (UgasenoSvetlo true, so the next lamp tap takes the lights-on branch). Stored "da" below 100
	/// resumes the sleep loop with bubble, stars and skip button. Awake with energy exactly 100
	/// plays PromenaSobeSvePuno. Otherwise the outfit-change reaction comes before decor, then
	/// idle.
	/// </summary>
	void ProveriSpavanje(){
		// ako je avatar ostavljen da spava
		if (PlayerPrefs.GetString ("OstavljenDaSpava") == "da") {
			Konstante.spavaAvatar = true;
			PodesiDugmiceKadSpava (false);
		
		}
		else{
			Konstante.spavaAvatar = false;
			PodesiDugmiceKadSpava (true);

		}
		UgasiBubble ();
		ProdesiSkipSleep (false);
		if (Konstante.spavaAvatar) {
			// ukoliko je osvojena sva energija pustio u hod ali je ostavio da spava 
			if (energije.VratiEnergijuSpavaca () >= 100.0f) {
				PlayerPrefs.SetString ("OstavljenDaSpava", "ne");
				Konstante.spavaAvatar = false;
				if (zvezdiceSpavanje != null) {
					zvezdiceSpavanje.SetActive (false);
				}
				RenderSettings.ambientLight = Color.gray;
                svetloZaOci.color = Color.gray;
				UgasenoSvetlo = true;
				animacije.NaspavaoSe ();
			} 
			else {
				RenderSettings.ambientLight = Color.gray;
                svetloZaOci.color = Color.gray;
				Konstante.spavaAvatar = true;
				UgasenoSvetlo = true;

				animacije.SpavaLoop ();
				UpaliBubble ();
				if (zvezdiceSpavanje != null) {
					zvezdiceSpavanje.SetActive (true);
				}
				ProdesiSkipSleep(true);
			}
		} 
		else if (energije.VratiEnergijuSpavaca() == 100.0f) {
			RenderSettings.ambientLight = Color.white;
            svetloZaOci.color = Color.white;
			if (zvezdiceSpavanje != null) {
				zvezdiceSpavanje.SetActive (false);
			}
			animacije.PromenaSobeSvePuno ();

		}
		else {
			if (zvezdiceSpavanje != null) {
				zvezdiceSpavanje.SetActive (false);
			}
           
          
            if (Konstante.promenioOutFit)
            {
                // The flags are cleared as they are read, so each reaction plays once per change.
                Konstante.promenioOutFit = false;
               animacije.PromenioOutFit();
            }else 
            if (Konstante.promenioDecorSobe)
            {
                            Konstante.promenioDecorSobe = false;
                 animacije.PromenioDekorSobe();
            }
            else
            {
                animacije.PustiIdle("promenaSobe");

            }
		}

		Debug.Log ("Provera Spavaanje " + Konstante.spavaAvatar);
	}

	// Update is called once per frame
	void Update () {

		// android back/hamburger button
		if (Input.GetKeyUp(KeyCode.Escape)) {
			// Checks run in order: an active level-up blocks Escape; the Chartboost flag sends
			// SkloniChartboost; a sleeping avatar with no dialog exits through
			// IzlaziIzIgreSigurno; otherwise the quit dialog opens only when no dialog is showing.
			if (Konstante.poceoLevelUp) {
				return;
			}
			if (Konstante.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
			    		GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			} else if (Konstante.spavaAvatar && (!Konstante.dialogActive)) {
				energije.IzlaziIzIgreSigurno ();
			}else if ((!Konstante.dialogActive)&&(!Konstante.dialogOverDialogActive)) {
				Debug.Log("ugasi igricu iz Kuhinje");
				kontrolaProtoka.UpaliQuitDijalog();
			}
		}



		if ( Input.GetMouseButtonDown(0)) {
			if (Konstante.poceoLevelUp) {
				return;
			}
			// Any press hides the listening animation and the hand hint. If no HUD object was hit
			// the method returns, but the 3D name is already stored for the release.
			animacije.UgasiSlushanje();
			DeactivateHandAndStopSchedule();
			PozicijaMisPocetna=Input.mousePosition;
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera=RaycastFunct3DCamera(Input.mousePosition);

			if (rez2dKamera==string.Empty) {
			return;
			}
			else 
			{
				AnimacijaDugmeta (rez2dKamera, 0);

			}


		}
		else if (Input.GetMouseButtonUp(0)) {
			if (Konstante.poceoLevelUp) {
				return;
			}
			PozicijaMisKrajnja =Input.mousePosition;
			string rez2dKamera2=RaycastFunct2DCamera(Input.mousePosition);
			string rez3dKamera2=RaycastFunct3DCamera(Input.mousePosition);

			// A HUD hit at press time means no 3D click is considered. Example: pressing
			// "ShopDugme" and releasing over empty space gives "" ≠ "ShopDugme", so there is no
			// click, but AnimacijaDugmeta with 1 still releases the button animation.
			if (rez2dKamera==string.Empty) {
				if (rez3dKamera == rez3dKamera2)
				{	
					KlikNa3DObjekat (rez3dKamera2);


				}
			}else {
				if (rez2dKamera==rez2dKamera2)
				{	
				KlikNa2DObjekat(rez2dKamera2);

					
				}
				AnimacijaDugmeta (rez2dKamera, 1);


		}

	}


}






	/// <summary>
	/// Lights on: plays entry 12 and starts Zaspi when energy is below 100; at full energy it only
	/// dims, without setting the sleep flag. The interstitial is requested only after an earlier
	/// sleep has stored "NajNovijiRateDijalog". Lights off: plays entry 11, restores white light
	/// and, if the avatar was asleep, clears the sleep state and picks NaspavaoSe or idle by
	/// energy.
	/// </summary>
	void KlikNaLampu()
	{
		ProdesiSkipSleep (false);

		if (!UgasenoSvetlo)
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (12);
			if (energije.VratiEnergijuSpavaca() < 100.0f) {
		    StartCoroutine ("Zaspi");
			}
			else 
			{
				RenderSettings.ambientLight = Color.gray;
                svetloZaOci.color = Color.gray;
				UgasenoSvetlo = true;
		    
			}
			PodesiDugmiceKadSpava (false);
			if(PlayerPrefs.HasKey("NajNovijiRateDijalog"))
			{
				PozoviReklame ();

			}

		}
		else {
			UgasiBubble ();
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (11);
			RenderSettings.ambientLight = Color.white;
            svetloZaOci.color = Color.white;
			UgasenoSvetlo = false;
			if (zvezdiceSpavanje != null) {
				zvezdiceSpavanje.SetActive (false);
			}
			if (Konstante.spavaAvatar) {
				StopCoroutine ("Zaspi");
				Konstante.spavaAvatar = false;
				PlayerPrefs.SetString ("OstavljenDaSpava", "ne");
				if (energije.VratiEnergijuSpavaca () >= 100.0f) {
					animacije.NaspavaoSe ();
				} else {
					animacije.PustiIdle("promenaSobe");
				}
			}
			PodesiDugmiceKadSpava (true);
		}


	}

	IEnumerator Zaspi()
	{
		Debug.Log ("Pozvao Zaspi Korutinu");
		RenderSettings.ambientLight = Color.gray;
        svetloZaOci.color = Color.gray;
		// Sleep is persisted before the 3 s wait, so leaving the screen during the wait still
		// resumes sleep on return.
		PlayerPrefs.SetString ("OstavljenDaSpava", "da");
		UgasenoSvetlo = true;
		Konstante.spavaAvatar = true;
		animacije.PripremaSpavanja ();

		yield return new WaitForSeconds (3.0f);

		if (zvezdiceSpavanje != null) {
			zvezdiceSpavanje.SetActive (true);
		}

		// da l je prvi put da zaspava
		if(!PlayerPrefs.HasKey("NajNovijiRateDijalog"))
		{
		PlayerPrefs.SetString ("NajNovijiRateDijalog", "sss");		
		kontrolaProtoka.UpaliNoviRate1Dijalog ();	
		}
		else{
		UpaliBubble ();
		}
		ProdesiSkipSleep (true);
		notifDijalogPrikazan = false;

	}

	public void SkipovaoSpavanjeNaDugme(int energija)
	{
		energije.SkipovaoSpavanje (energija);
	}

	public void ProbudiAvataraKadJeEnergijaPuna()
	{
		// A full-energy wake first clears the bubble and skip buttons, then shares the wake steps
		// used after a potion.
		UgasiBubble ();
		ProdesiSkipSleep (false);
		ProbudiAvataraKadPopijePotion ();

	}

	private void ProbudiAvataraKadPopijePotion()
	{
		StopCoroutine ("Zaspi");
		RenderSettings.ambientLight = Color.white;
        svetloZaOci.color = Color.white;
		UgasenoSvetlo = false;
		Konstante.spavaAvatar = false;
		PlayerPrefs.SetString ("OstavljenDaSpava", "ne");
		PodesiDugmiceKadSpava (true);
		animacije.NaspavaoSe ();
		if (zvezdiceSpavanje != null) {
			zvezdiceSpavanje.SetActive (false);
		}

	}

	/// <summary>
	/// Clears only the sleep state and the buttons; lighting and stars are reset by OnDisable when
	/// the screen is left.
	/// </summary>
	private void ProbudiAvataraKadMenjasSobu()
	{
		PodesiDugmiceKadSpava (true);
		Konstante.spavaAvatar = false;
		PlayerPrefs.SetString ("OstavljenDaSpava", "ne");
	}

	void PozoviReklame(){
		
		if (GameObject.Find ("Komunikacija") != null) {
		
		GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PrikaziInterstitalReklamu("Sleep");
		}

	}

    bool ProveriDaLiImaNativeAd()
    {
        // True only when the flag is set and the title, call-to-action and description are all
        // non-empty.
        if (Konstante.imaNativeAd && (!string.IsNullOrEmpty(Konstante.adtitle) && 
            (!string.IsNullOrEmpty(Konstante.adCalltoAction) &&
            (!string.IsNullOrEmpty(Konstante.adDescription)))))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    void UgasiBubble()
	{
		kontrolaProtoka.UgasiSveBubbloveZaSpavacu ();
    }

    void UpaliBubble()
	{
		StartCoroutine ("upaliBubbleKasnije");
	}

	IEnumerator upaliBubbleKasnije()
	{
		// After 0.5 s nothing is shown if the daily bonus is active. The native-ad bubble (4)
		// comes first unless "BlokirajReklame" exists. After it comes the first app entry that is
		// not installed, with bubbles 0, 2, 1, 3 in that order. If all are installed, no bubble
		// appears.
		yield return new WaitForSeconds (0.5f);

        if (kontrolaProtoka.DaLiJeAktivanDailyBonus())
			yield break;

        if (ProveriDaLiImaNativeAd() && (!PlayerPrefs.HasKey("BlokirajReklame") )) 
        {
            kontrolaProtoka.UpaliBubbleZaSpavacu(4);
        }
        else if (!CheckExternalApps._instanca.ifAppInstalled(CheckExternalApps.appList.Emma))
        {
            kontrolaProtoka.UpaliBubbleZaSpavacu(0);
        }
        else if (!CheckExternalApps._instanca.ifAppInstalled(CheckExternalApps.appList.Masha))
        {
            kontrolaProtoka.UpaliBubbleZaSpavacu(2);
        }
        else if (!CheckExternalApps._instanca.ifAppInstalled(CheckExternalApps.appList.Oscar))
        {
            kontrolaProtoka.UpaliBubbleZaSpavacu(1);
        }
        else if (!CheckExternalApps._instanca.ifAppInstalled(CheckExternalApps.appList.LadyDog))
        {
            kontrolaProtoka.UpaliBubbleZaSpavacu(3);
        }


	}

	void KlikNa3DObjekat(string imeObjekta)
	{

		// Konstante.zabranaKlika blocks every 3D click. A head tap does nothing while the avatar
		// sleeps.
		if (!Konstante.zabranaKlika) {
		
			if (imeObjekta == "GlavaKol") {
				
				if (!drziPristisnuto) {
					if (Konstante.spavaAvatar) {
					} else {
						animacije.KlikNaGlavu ();
					}
				}

			}  else if (imeObjekta == "LampaKol") {
						Debug.Log ("Kliknuo na lampu");
					KlikNaLampu ();
					}
}

	}

	void KlikNa2DObjekat(string imeObjekta)
	{

		// While a dialog and a bubble are both active, only the bubble's own buttons get through.
		if (Konstante.dialogActive && Konstante.aktivanBubble && (imeObjekta != "emmaDugme" &&  imeObjekta != "oscarDugme" && imeObjekta !="mashaDugme" && imeObjekta !="ladyDogDugme" && imeObjekta !="xDugmeBubble" && imeObjekta !="nativeAdDugme" && imeObjekta !="adchoiceDugme" )) {
			return;
		}
		if ((imeObjekta != "SpavacaSobaDugme") && !Konstante.aktivanBubble) {
            KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke ();
		}
        // Screenshot plays entry 4 and, because of the else, not also the entry 0 that other names
        // containing "Dugme" play.
        if (imeObjekta == "ScreenshotDugme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(4);
        }else
        if (imeObjekta.Contains("Dugme") )
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
        }
        // Leaving for another room (and the dress-up screen) first clears the sleep state, so the
        // avatar is awake on return; the decor screen does not.
        if (imeObjekta == "DnevnaSobaDugme") {
			ProbudiAvataraKadMenjasSobu ();
			kontrolaProtoka.UpaliSobuDnevnu ();
		}else if (imeObjekta == "KupatiloSobaDugme") {
			ProbudiAvataraKadMenjasSobu ();
			kontrolaProtoka.UpaliSobuKupatilo ();
		

		}else if (imeObjekta == "KuhinjaSobaDugme") {
			ProbudiAvataraKadMenjasSobu ();
			kontrolaProtoka.UpaliSobuKuhinju ();
		}
		else if (imeObjekta == "NovaSobaDugme") {
			ProbudiAvataraKadMenjasSobu ();
			kontrolaProtoka.UpaliPhotoSesionSobu ();
		}
		else if (imeObjekta == "LevelDugme") {
					kontrolaProtoka.UpaliSettings ();
				}
		else if (imeObjekta == "ScreenshotDugme") {
			Konstante.shareSlikeEkranIzSoba = true;
        	screenShootKontroler.Slikaj ();
		}else if (imeObjekta == "SlikajSeDugme") {
			kontrolaProtoka.UpaliSlikanjeKameromSobu ();
		}else if (imeObjekta == "SminkanjeDugme") {
			kontrolaProtoka.UpaliSminkanjeScenu ();
		}else if (imeObjekta == "ManikirDugme") {
			kontrolaProtoka.UpaliManikirScenu ();
        }else if (imeObjekta == "CoinsHolderDugme")
        {
            kontrolaProtoka.UpaliShopZaCoins();
        }else if (imeObjekta == "DiamondsHolderDugme")
        {
            kontrolaProtoka.UpaliShopZaDijamante();
        }else
        if (imeObjekta == "SpecialOfferDugmeSoba")
        {
            Konstante.pokreceSpecialOfferSaDugmeta = true;
            kontrolaProtoka.UpaliSpecialOfferDijalog();
        }else if (imeObjekta == "ShopDugme") {
			kontrolaProtoka.UpaliShopZaDijamante ();
		}else if (imeObjekta == "SettingsDugme") {
			kontrolaProtoka.UpaliSettings ();
		}else if (imeObjekta == "MiniGamesDugme") {
			kontrolaProtoka.UpaliMiniGames ();
        }else if (imeObjekta == "DressUpDugme")
        {
            ProbudiAvataraKadMenjasSobu();
            kontrolaProtoka.UpaliDressUpSobu();
        }else if (imeObjekta == "DecorDugme")
        {
            kontrolaProtoka.UpaliDecorSobuSpavacu();
        }else if(imeObjekta == "VideoDugme")
        {
			if (GameObject.Find ("Komunikacija") != null) {

				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("dugme");
			} else {
        }
        }
		else if (imeObjekta == "SkipSleepDugmeDijamanti")
        {
            // Needs strictly more diamonds than the price: with the price at 10 and exactly 10
            // diamonds, nothing happens. The skip then adds 100 energy.
            if (Konstante.brojDijamanata > Konstante.cenaSkeepSleepPotiona)
			{
				
				kontrolaNovcica.ProveriDaLiImaDovoljnoDijamanataIKupi (Konstante.cenaSkeepSleepPotiona);
            	SkipovaoSpavanjeNaDugme(100);
			}
		}
		else if (imeObjekta == "SkipSleepDugmeVideo")
		{
			if (GameObject.Find ("Komunikacija") != null) {

				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("skipsleep");
			} else {
			}

		}
		

		else if (imeObjekta == "LogInFacebookDugme") {
			return;
		}else if (imeObjekta == "LogOutFacebookDugme") {
			return;
		} else if (imeObjekta == "CodeSistemDugme") {
			kontrolaProtoka.UpaliZakljucanKodDijalog();
		}else if (imeObjekta == "DressUpPromo7DanaDugme") {
			if (KontrolerSpecDugmici._instanca.DaLiJeProslo7Dana ())
			{
				Debug.Log ("Proslo je 7 dana pokuipi nagradu");
				KontrolerSpecDugmici._instanca.PokupioNagraduPosle7Dana ();
			}
			else
			{
				Debug.Log ("Nije Proslo je 7 dana pokuipi nagradu");
				kontrolaProtoka.NijeProslo7DanaDijalog ();
			}
		}else if (imeObjekta == "LevelUpNaDugme") {
			if (GameObject.Find ("LevelKontroler") != null) {
			GameObject.Find("LevelKontroler").GetComponent<LevelKontroler>().PovecajLevelTestiranje();
			}
		}else if (imeObjekta == "emmaDugme") {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.petgame1");
			kontrolaProtoka.UgasiSveBubbloveZaSpavacu ();
		}else if (imeObjekta == "oscarDugme") {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.petgame2");
			kontrolaProtoka.UgasiSveBubbloveZaSpavacu ();
		}else if (imeObjekta == "mashaDugme") {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.petgame3");
			kontrolaProtoka.UgasiSveBubbloveZaSpavacu ();
		}else if (imeObjekta == "ladyDogDugme") {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.petgame4");
			kontrolaProtoka.UgasiSveBubbloveZaSpavacu ();
		}else if (imeObjekta == "xDugmeBubble") {
			kontrolaProtoka.UgasiSveBubbloveZaSpavacu ();
		}

	}
		
	public GameObject rukaZaLampu;
	void PaliGasiTutorijal(bool arg)
	{
		rukaZaLampu.SetActive (arg);
	}

	/// <summary>
	/// The first wait is zero, then the hint cycles 3 s shown and 4 s hidden until it is stopped by
	/// name on every press or on disable.
	/// </summary>
	IEnumerator ScheduleHandActivation()
	{	
		float timeStep = 0.0f;
		yield return new WaitForSeconds (timeStep);
		timeStep =4.0f;
		PaliGasiTutorijal (true);
		while (true) {
			yield return new WaitForSeconds (3.0f);
			PaliGasiTutorijal (false);
			yield return new WaitForSeconds (timeStep);
			PaliGasiTutorijal (true);
			
		}
			
	}


	void DeactivateHandAndStopSchedule()
	{
		PaliGasiTutorijal (false);
		StopCoroutine ("ScheduleHandActivation");
	}

	/// <summary>
	/// Remembers the pressed object's name so the release resets the same button's animator,
	/// whatever arg then holds.
	/// </summary>
	string pom = string.Empty;
	void AnimacijaDugmeta(string arg,int on)
	{
		if (on == 0) {
			pom = arg;
			if ((GameObject.Find (pom) != null) && (GameObject.Find (pom).GetComponent<Animator> () != null)) {

				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}

		} else {
			if ((GameObject.Find (pom) != null) && (GameObject.Find (pom).GetComponent<Animator> () != null)) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("povremenoTreperi", false);
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
			}

		}
	}
	// Returns "" if ray doesn't hit anything
	string RaycastFunct2DCamera(Vector3 tach) {
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach+ Vector3.forward * 4.71f);

		// Returns the name of the first collider hit within 30 units, or "" when nothing is hit;
		// Update treats "" as a miss.
		if (Physics.Raycast(ray, out hit,30)) {
			return hit.transform.name; // if hit an object return a string with name


		} else {
			return string.Empty;     // else return empty;
		}
	}

	string RaycastFunct3DCamera(Vector3 tach) {
		RaycastHit hit;
		Ray ray = MainCamera.ScreenPointToRay(tach+ Vector3.forward * 4.71f);

		// Same test through the main camera, for room objects such as the head and lamp colliders.
		if (Physics.Raycast(ray, out hit,30)) {
			return hit.transform.name; // if hit an object return a string with name ( hit objekat sa kojim je rej sresto sudaranja )


		} else {
			return string.Empty; // else return empty;
		}
	}

}
