/*
 * Drives the photo-session room. On enable it hides the shared room buttons, lays out the photo,
 * timer and magazine buttons from PlayerPrefs keys and Konstante flags, and may start one of eight
 * looping tracks; on disable it undoes this. Each frame, Update raycasts a press and its release
 * through the HUD and main cameras, and fires a click only when both hit the same object: HUD hits
 * go to KlikNa2DObjekat and main-camera hits to KlikNa3DObjekat. Taking a photo runs a flash
 * coroutine and a magazine-reveal coroutine side by side, and SkloniMagazin closes the reveal.
 * Items are bought by video ad, diamonds or coins, and a coin shortfall can become a diamond trade
 * that PodesiZaMenjacnicu prices and KupujeItemIzMenjacnice completes.
 */
using UnityEngine;
using System.Collections;

public class PhotoSesionSoba : MonoBehaviour
{
    public Camera HudCamera;
    public Camera MainCamera;
    public PodesavanjeModela podModela;
    public KontrolaAnimacija animacije;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public MagazinesKontroler magKontroler;
    public CoinsKontroler coinsKontroler;
    public ScreenShotKontroler screenShootKontroler;
    public LevelKontroler levelKontroler;
    /// <summary>
    /// Optional reference; OnEnable sets it to true and OnDisable sets it to false, and both skip
    /// it when it is null.
    /// </summary>
    public DugmeSoba stanjeDugmeta;
    public Transform pozicijaHolder;
    public Transform rotHolder;
    public GameObject slikajSeDugme;
    public GameObject tajmer;
    public GameObject tajmer3DStolica;
    public GameObject prikazMagazinaDugme;
    public GameObject prikazMagazinaDugmeLazno;
    public GameObject ComingSoon;
    public GameObject rukaTutorijal;
    private bool okreniModel;
    private bool hodaMacka;
    /// <summary>
    /// While true, Escape, 3D clicks and 2D clicks are all ignored. It is set when the magazine
    /// starts closing and cleared after the 1.2 s wait in SkloniMagazin; OnEnable and
    /// PodesiStanjeSobe also reset it to false.
    /// </summary>
    private bool blokirajKlik;
    public GameObject magazinAnim;
    public GameObject tapToContinue;
    public GameObject blic;
    public GameObject blicDesno;
    public GameObject blicLevo;
    /// <summary>
    /// Track id from 90 to 97, picked in OnEnable and kept so VratiRandZvuk can restart the same
    /// loop.
    /// </summary>
    private int randZvuk;
    private float timer;
    /// <summary>
    /// Objects from the shared room UI that OnEnable hides and OnDisable shows again; every entry
    /// must be non-null or the loop throws.
    /// </summary>
    public GameObject[] zajednickiDugmiciHolder;
    public GameObject holderZaAnim;

    /// <summary>
    /// Names of what the HUD and main cameras hit on the last press. Update compares them with the
    /// hits at release, so a click counts only when press and release land on the same object.
    /// </summary>
    private string rez2dKamera = string.Empty;
	private string rez3dKamera = string.Empty;
	
	private Quaternion targetTrans = new Quaternion(0, -1, 0.1f, 0);
	public float speed = 10;
	public float speedRot = 10;
	
	/// <summary>
	/// Category waiting on a coin-for-diamond trade. PodesiZaMenjacnicu sets it and
	/// KupujeItemIzMenjacnice reads it; nothing here resets it, so after the first shortfall it
	/// keeps the last category offered.
	/// </summary>
	private int tempTipItema = -1;
	/// <summary>
	/// Category waiting on a rewarded video. It is set before the ad is requested and reset to -1
	/// by OdgledaoVideoZaOdecu once it has been used.
	/// </summary>
	private int tempIndeksKategorije = -1;
	
	/// <summary>
	/// Name of the button pressed last; the release half of AnimacijaDugmeta uses this field rather
	/// than its argument.
	/// </summary>
	private string pom = string.Empty;
	/// <summary>
	/// Static, so every instance shares it. Each 2D click sets it true and the magazine-dialog
	/// button sets it false, so returning from that dialog skips the music restart in OnEnable and
	/// takes the second call order in PodesiStanjeSobe.
	/// </summary>
	public static bool podesiStanjeModela = true;

	void Start ()
	{
	}

    //Paljenje i Gasenje dugmica u DnevnojSobi koji nisu potrebni u FotoSesiji
    private void PaliGasiDugmiceKojiNisuPotrebni(bool stanje)
    {
        // Shows or hides every shared button in a single pass.
        for (int i = 0; i < zajednickiDugmiciHolder.Length; i++)
        {
            zajednickiDugmiciHolder[i].SetActive(stanje);
        }
    }

    private void AnimirajDugmice(bool stanje)
    {
        Debug.Log("AnimirajDugmice : " + stanje);
        // Only false has an effect, hiding the photo button, the magazine button and the timer;
        // true just logs.
        if (!stanje)
        {
            slikajSeDugme.SetActive(false);
            prikazMagazinaDugme.SetActive(false);
            tajmer.SetActive(false);
        }
    }

	void OnEnable()
	{
        // Silences whatever the previous room was playing before this room sets its own state and
        // music.
        KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke();

        if (stanjeDugmeta != null)
            stanjeDugmeta.PodesiStanjeDugmeta(true);

        // Hidden here and restored in OnDisable, so the two calls must stay paired.
        PaliGasiDugmiceKojiNisuPotrebni(false);

		blokirajKlik = false;
		Konstante.fotoSobaAktivna = true;
		
		PodesiStanjeSobe();

        // Dresses the model for the current magazine; OnDisable reverts this with
        // VratiStandardnuGarderobu.
        magKontroler.PodesiGarderobuZaTrenutniMagazin();
		
		//Muzika
		if(podesiStanjeModela)
		{
			//Pali random Intro music
			int tmpRandom = UnityEngine.Random.Range(0, 100);
			// Random.Range with ints excludes 100, so tmpRandom runs from 0 to 99. The first seven
			// tracks each get a 12-value band (0–11 gives 90, 12–23 gives 91, up to 72–83 giving
			// 96), and 97 takes the remaining 84–99, so track 97 plays 16% of the time and each
			// other track 12%.
			if(tmpRandom < 12) randZvuk = 90;
			else if (tmpRandom < 24) randZvuk = 91;
			else if (tmpRandom < 36) randZvuk = 92;
			else if (tmpRandom < 48) randZvuk = 93;
			else if (tmpRandom < 60) randZvuk = 94;
			else if (tmpRandom < 72) randZvuk = 95;
			else if (tmpRandom < 84) randZvuk = 96;
			else  randZvuk = 97;
			// Clears any of the eight loops still playing so that only the new pick loops.
			ZaustaviSveMelodije();
			KontrolaZvuka.kontrolaZvuka.PustiLoop(randZvuk);
		}
		
		// Runs after PodesiStanjeSobe so that the photo button's visibility, which this method
		// checks, is already set.
		AnimacijaDugmetaZaWallOfFame();
        Debug.Log("OnEnable Photo sesija soba Blokiraj Klik: " + blokirajKlik);
	}

	/// <summary>
	/// Stops tracks 90 to 97 one by one, the same set OnEnable picks from; a track added there must
	/// also be added here.
	/// </summary>
	private void ZaustaviSveMelodije()
	{
		KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(90);
		KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(91);
		KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(92);
		KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(93);
		KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(94);
		KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(95);
		KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(96);
		KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(97);
	}

    void OnDisable()
	{
		// Undoes OnEnable: music off, room button reset, shared buttons shown again, standard
		// wardrobe back and the active flag cleared.
		ZaustaviSveMelodije();
		
		if(stanjeDugmeta != null)
			stanjeDugmeta.PodesiStanjeDugmeta(false);

        PaliGasiDugmiceKojiNisuPotrebni(true);
        magKontroler.VratiStandardnuGarderobu();
		Konstante.fotoSobaAktivna = false;
	}
	
	//Zove se iz OponaAnim
	public void VratiRandZvuk()
	{
		// Replays the track chosen in the last OnEnable that picked one; if podesiStanjeModela was
		// false at that time, randZvuk still holds an earlier pick.
		ZaustaviSveMelodije();
		KontrolaZvuka.kontrolaZvuka.PustiLoop(randZvuk);
	}

	
	private void AnimacijaDugmetaZaWallOfFame()
	{
        // The magazine button blinks only when the unseen-magazine notification is shown, the room
        // is not set up for buying and the photo button is inactive. Otherwise blinking is
        // switched off, so a stale true does not linger.
        if ((magKontroler.notifNevidjeniMag.activeInHierarchy) && (!magKontroler.SobaPodesenaZaKupovinu()) && (!slikajSeDugme.activeInHierarchy))
		{
			prikazMagazinaDugme.GetComponent<Animator>().SetBool("povremenoTreperi", true);
		}
		else
		{
			prikazMagazinaDugme.GetComponent<Animator>().SetBool("povremenoTreperi", false);
		}
	}
    #region Podesavanje stanja sobe
    public void PodesiStanjeSobe()
	{
		speed = 0.2f;
		
		blokirajKlik = false;
		
		// Clears any magazine reveal left over from a photo taken before the room was left.
		magazinAnim.SetActive(false);
		tapToContinue.SetActive(false);
		
		animacije.ZaustaviAnimacijeDugmica();

        //Deo za flow u igrici
        if (!PlayerPrefs.HasKey("PrviPutFotoSesijaTut"))
        {//Ovo je samo za prvi put
            // Only the key's presence is checked, so the first-visit dialog shows once until
            // PlayerPrefs is cleared.
            PlayerPrefs.SetString("PrviPutFotoSesijaTut", "sss");
            kontrolaProtoka.PrviPutFotoSesijaDijalog();
        }

		// The real magazine button appears only when both keys exist; otherwise it stays hidden
		// and the placeholder button is left as it was.
		if(PlayerPrefs.HasKey("SlikaoSeZaMagazin0") && PlayerPrefs.HasKey("PosleTapToConutuePrviPut"))
		{
            prikazMagazinaDugme.SetActive(true);
			prikazMagazinaDugmeLazno.SetActive(false);
		}
		else
		{
            prikazMagazinaDugme.SetActive(false);
		}

		okreniModel = false;
		hodaMacka = false;
		// The model is first set with PodesiModelPhotoSesionUdaljena; only the
		// omoguciSlikanjeZaMagazin branch follows up with PodesiModelPhotoSesion.
		podModela.PodesiModelPhotoSesionUdaljena();

		Konstante.fotoSobaAktivna = true;

		ComingSoon.SetActive(false);
		
		// With no magazines left, the room shows ComingSoon and the 3D chair timer and returns
		// early, skipping the photo and timer branches below.
		if(Konstante.nemaViseMagazina)
		{
			slikajSeDugme.SetActive(false);
			tajmer.SetActive(false);
			tajmer3DStolica.SetActive(true);
		
			animacije.PustiIdleDressUpIzSobe();

			ComingSoon.SetActive(true);
			AnimirajDugmice(true);
			
			magKontroler.PrebojMagazineKojiNisuVidjeni();
			return;
		}

        // Photo allowed: the blinking photo button replaces both timers.
        if (Konstante.omoguciSlikanjeZaMagazin)
		{
			slikajSeDugme.SetActive(true);
			slikajSeDugme.GetComponent<Animator>().SetBool("povremenoTreperi", true);
			tajmer.SetActive(false);
			tajmer3DStolica.SetActive(false);

            if (!PlayerPrefs.HasKey("rukaPrviPutSlikanje"))
            {//Ovo je samo za prvi put
                // The first time only, the hand tutorial appears after 2 s; clicking the photo
                // button cancels this pending Invoke.
                PlayerPrefs.SetString("rukaPrviPutSlikanje", "sss");
                Invoke("PaliGasiRukuTut", 2);
            }

			timer = 0;
			
			// Both branches call the same two methods and clear blokirajKlik. They differ only in
			// whether the model is set before or after the idle animation starts, and the else
			// path is the one taken after returning from the magazine dialog.
			if(podesiStanjeModela)
			{
				blokirajKlik = false;
				podModela.PodesiModelPhotoSesion();
				animacije.PustiIdleDressUpIzSobe();
			}
			else
			{
				animacije.PustiIdleDressUpIzSobe();
				podModela.PodesiModelPhotoSesion();
				blokirajKlik = false;
			}
		}
		else
		{
		    // Photo not yet allowed: both timers are shown instead of the photo button.
		    animacije.PustiIdleDressUpIzSobe();
			slikajSeDugme.SetActive(false);
			tajmer.SetActive(true);
			tajmer3DStolica.SetActive(true);
		}

        AnimirajDugmice(true);
		
		magKontroler.PrebojMagazineKojiNisuVidjeni();

        Debug.Log("PodesiStanjeSobe:  " + blokirajKlik);
		
	}

    // Paljenje Tutorijala
    private void PaliGasiRukuTut()
    {
        // Target of the string-named Invoke in PodesiStanjeSobe and of CancelInvoke in
        // KlikNa2DObjekat, so renaming it breaks both without a compile error.
        rukaTutorijal.SetActive(true);
    }
	
    #endregion

	#region Tap i klizanje koji se koriste za Photo Sesiju tj. Dress Up
    void Update ()
	{
		// Escape is also the Android back key. With the Chartboost flag set, it only asks the
		// Komunikacija object, if present, to dismiss it. Otherwise it leaves for the living room
		// unless a dialog is open or clicks are blocked.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
            //Chartboost interstitial
            if (Konstante.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
                //Normalan flow igrice
                if (!Konstante.dialogActive && !blokirajKlik && !Konstante.dialogOverDialogActive)
                {
                    Debug.Log("ugasi igricu iz Magazina");
                    ZaustaviSveMelodije();
                    kontrolaProtoka.UpaliSobuDnevnu();
                }
		}
        // A press records what both cameras hit; only a HUD hit gets the pressed-button animation.
        if (Input.GetMouseButtonDown(0))
        {
            animacije.UgasiSlushanje();
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
            if (rez2dKamera == string.Empty)
            {
                return;
            }
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else
            if (Input.GetMouseButtonUp(0))
            {
                // A press that began off the HUD is treated as a 3D click, sent only if the main
                // camera hits the same object again. A HUD press is a 2D click only if released
                // over the same-named object, and its pressed animation is released either way. If
                // both 3D raycasts miss, the two empty names match and KlikNa3DObjekat receives an
                // empty string, which matches no branch.
                string rez = RaycastFunct2DCamera(Input.mousePosition);
                string rez3d = RaycastFunct3DCamera(Input.mousePosition);
                if (rez2dKamera == string.Empty)
                {
                    if (rez3dKamera == rez3d)
                    {
                        KlikNa3DObjekat(rez3d);
                    }
                }
                else
                {
                    if (rez2dKamera == rez)
                    {
                        KlikNa2DObjekat(rez);
                    }
                    AnimacijaDugmeta(rez2dKamera, 1);
                }

            }
	}
	#endregion

    #region ObjektiKojiReaguju
    /// <summary>
    /// Maps collider names on the model to reactions, with right-side colliders calling the
    /// left-named animations and the reverse. All of them are ignored while clicks are forbidden or
    /// blocked.
    /// </summary>
    void KlikNa3DObjekat(string imeObjekta)
	{
		if (!Konstante.zabranaKlika && !blokirajKlik)
		{
			if(imeObjekta == "GlavaKol")
			{
				animacije.KlikNaGlavu();
			}
			else
				if(imeObjekta == "StomakKol")
				{
					animacije.KlikNaStomak();
				}
				else
					if(imeObjekta == "DesnaRukaKol")
					{
						animacije.LevaRuka();
					}
					else
						if(imeObjekta == "LevaRukaKol")
						{
							animacije.DesnaRuka();
						}
						else
							if(imeObjekta == "DesnaNogaKol")
							{
								animacije.LevaNoga();
							}
							else
								if(imeObjekta == "LevaNogaKol")
								{
									animacije.DesnaNoga();
								}
								else
									if(rez3dKamera == "RepKol")
									{
										// This branch compares the field rez3dKamera rather than
										// the argument; Update calls this method only when the two
										// are equal, so the outcome is the same.
										animacije.Rep();
									}
		}
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		// Set before the guard, so even a blocked click marks the model and music to be set up
		// again on the next OnEnable.
		podesiStanjeModela = true;
		if(Konstante.zabranaKlika || blokirajKlik || Konstante.dialogActive)
		{
			return;
		}
		
		// Dispatch is by name: each string must equal the name of the GameObject the HUD raycast
		// hits.
		if(imeObjekta == "DnevnaSobaDugme")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
            kontrolaProtoka.UpaliSobuDnevnu();
		}
		else
			if(imeObjekta == "KuhinjaSobaDugme")
			{
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
                kontrolaProtoka.UpaliSobuKuhinju();
			}
			else
				if(imeObjekta == "KupatiloSobaDugme")
				{
					KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
                    kontrolaProtoka.UpaliSobuKupatilo();
				}
				else
					if(imeObjekta == "SpavacaSobaDugme")
					{
						KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
                        kontrolaProtoka.UpaliSobuSpavacu();
					}
					#region LevelSettingsScreenshot
					else
						if(imeObjekta == "LevelDugme")
						{
							KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
							ZaustaviSveMelodije();
							// The Level and Settings buttons both open settings, stopping the
							// music and flagging that settings were opened from this room.
							Konstante.settingsIzFotoSobe = true;
							kontrolaProtoka.UpaliSettings();
						}
						else
							if(imeObjekta == "SettingsDugme")
							{
								KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
								ZaustaviSveMelodije();
								Konstante.settingsIzFotoSobe = true;
								kontrolaProtoka.UpaliSettings();
							}
							else
								if(imeObjekta == "ScreenshotDugme")
								{
									KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(4);
									Konstante.screenShotIzFotoSobe = true;
									screenShootKontroler.Slikaj();
								}
                    #endregion
					else
						if(imeObjekta == "SlikajSeDuggme")
						{
							// Taking the photo cancels the tutorial hand, hides the buttons,
							// starts the pose and records the photo. It then runs the reveal and
							// flash coroutines side by side and adds 100 points.
							KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
							CancelInvoke("PaliGasiRukuTut");
							rukaTutorijal.SetActive(false);
							
							AnimirajDugmice(false);
							animacije.FotoSesijaAnim();
							magKontroler.SlikaoSe();
							StartCoroutine("PrikaziMagazin");
							StartCoroutine("PaliGasiBlic");
                            levelKontroler.PovecajPoene(100);
						
						}
						else
							if(imeObjekta == "PrikaziMagazineDuggme")
							{
								// Set false after the true at the top, so coming back from the
								// dialog keeps the model state and the current music.
								podesiStanjeModela = false;
								KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
								kontrolaProtoka.UpaliMagazineDijalog();
							}
							else
								if(imeObjekta == "CoinsHolderDugme")
								{
									KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
									ZaustaviSveMelodije();
									kontrolaProtoka.UpaliShopZaCoins();
								}
								else
									if(imeObjekta == "DiamondsHolderDugme")
									{
										KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
										ZaustaviSveMelodije();
										kontrolaProtoka.UpaliShopZaDijamante();
									}
									else
										if(imeObjekta == "ShopDugme")
										{
											ZaustaviSveMelodije();
											kontrolaProtoka.UpaliShopZaDijamante();
										}
										else
											if(imeObjekta == "KupiSkupljeDugme")
											{
												// Pays for the magazine in diamonds at its current
												// price. On success the blink is refreshed, and an
												// analytics event named with magazineLevel+1 is
												// logged if Komunikacija exists.
												if(coinsKontroler.ProveriDaLiImaDovoljnoDijamanataIKupi(magKontroler.trenutnaCenaMagazina()))
												{
													KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(115);
													magKontroler.OtkljucajMagazin();
													AnimacijaDugmetaZaWallOfFame();
													if(GameObject.Find("Komunikacija") != null)
													{
														GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("photoshooting_speedup"+ (Konstante.magazineLevel+1) );
													}
												}
												else
												{
													KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(1);
													kontrolaProtoka.UpaliNotEnoughDiamondsDijalog();
													Debug.Log("Nemas para");
												}
											}
											else
												if(imeObjekta == "tapToContinueMagazin")
												{
													KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
													// Blocks input at once, so further taps cannot start
													// SkloniMagazin again before that coroutine blocks
													// them itself.
													blokirajKlik = true;
													StartCoroutine("SkloniMagazin");
												}
                    #region ItemsAndAunts
							else
								if(imeObjekta == "OciDuggme")
								{
									// Each category button follows the same scheme keyed by
									// VratiNacinKupovine: 1 means a rewarded video, 2 a diamond
									// price, and any other value a coin price. The CipeleDuggme
									// branch uses index 7; the other buttons use 0 to 5.
									if(magKontroler.VratiNacinKupovine(0) == 1)
									{
										if(Konstante.imaVideoReklame)
										{
											// Stored before the ad starts so that
											// OdgledaoVideoZaOdecu knows which category to grant;
											// without Komunikacija the item is granted at once.
											tempIndeksKategorije = 0;
											if(GameObject.Find("Komunikacija") != null)
											{
												GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("odeca");
											}
											else
											{
												Debug.Log("Ne moze da pusti video, nije aktivna komunikacija");
												OdgledaoVideoZaOdecu();
											}
										}
										else
										{
											KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
											Debug.Log("Nema video reklame");
										}
									}
									else
										if(magKontroler.VratiNacinKupovine(0) == 2)
										{
											if(coinsKontroler.ProveriDaLiImaDovoljnoDijamanataIKupi(magKontroler.VratiCenuElementa(0)))
											{
												KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(115);
												magKontroler.KupiItem(0);
											}
											else
											{
												KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(1);
												kontrolaProtoka.UpaliNotEnoughDiamondsDijalog();
											}
										}
										else
										{
											if(coinsKontroler.ProveriDaLiImaDovoljnoKoinaIKupi(magKontroler.VratiCenuElementa(0)))
											{
												KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(115);
												magKontroler.KupiItem(0);
											}
											else
											{
												// Not enough coins: a trade is offered instead of a
												// failure sound.
												PodesiZaMenjacnicu(0);
											}
										}
								}
								else
									if(imeObjekta == "KrznaDuggme")
									{
										if(magKontroler.VratiNacinKupovine(1) == 1)
										{
											if(Konstante.imaVideoReklame)
											{
												tempIndeksKategorije = 1;
												if(GameObject.Find("Komunikacija") != null)
												{
													GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("odeca");
												}
												else
												{
													Debug.Log("Ne moze da pusti video, nije aktivna komunikacija");
													OdgledaoVideoZaOdecu();
												}
											}
											else
											{
												KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
												Debug.Log("Nema video reklame");
											}
										}
										else
											if(magKontroler.VratiNacinKupovine(1) == 2)
											{
												if(coinsKontroler.ProveriDaLiImaDovoljnoDijamanataIKupi(magKontroler.VratiCenuElementa(1)))
												{
													KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(115);
													magKontroler.KupiItem(1);
												}
												else
												{
													KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(1);
													kontrolaProtoka.UpaliNotEnoughDiamondsDijalog();
												}
											}
											else
											{
												if(coinsKontroler.ProveriDaLiImaDovoljnoKoinaIKupi(magKontroler.VratiCenuElementa(1)))
												{
													KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(115);
													magKontroler.KupiItem(1);
												}
												else
												{
													PodesiZaMenjacnicu(1);
												}


											}
									}
									else
										if(imeObjekta == "KostimiDuggme")
										{
											if(magKontroler.VratiNacinKupovine(2) == 1)
											{
												if(Konstante.imaVideoReklame)
												{
													tempIndeksKategorije = 2;
													if(GameObject.Find("Komunikacija") != null)
													{
														GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("odeca");
													}
													else
													{
														Debug.Log("Ne moze da pusti video, nije aktivna komunikacija");
														OdgledaoVideoZaOdecu();
													}
												}
												else
												{
													KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
													Debug.Log("Nema video reklame");
												}
											}
											else
												if(magKontroler.VratiNacinKupovine(2) == 2)
												{
													if(coinsKontroler.ProveriDaLiImaDovoljnoDijamanataIKupi(magKontroler.VratiCenuElementa(2)))
													{
														KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(115);
														magKontroler.KupiItem(2);
													}
													else
													{
														KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(1);
														kontrolaProtoka.UpaliNotEnoughDiamondsDijalog();
													}
												}
												else
												{
													if(coinsKontroler.ProveriDaLiImaDovoljnoKoinaIKupi(magKontroler.VratiCenuElementa(2)))
													{
														KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(115);
														magKontroler.KupiItem(2);
													}
													else
													{
														PodesiZaMenjacnicu(2);
													}
												}
										}
										else
											if(imeObjekta == "OutFitiDuggme")
											{
												if(magKontroler.VratiNacinKupovine(3) == 1)
												{
													if(Konstante.imaVideoReklame)
													{
														tempIndeksKategorije = 3;
														if(GameObject.Find("Komunikacija") != null)
														{
															GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("odeca");
														}
														else
														{
															Debug.Log("Ne moze da pusti video, nije aktivna komunikacija");
															OdgledaoVideoZaOdecu();
														}
													}
													else
													{
														KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
														Debug.Log("Nema video reklame");
													}
												}
												else
													if(magKontroler.VratiNacinKupovine(3) == 2)
													{
														if(coinsKontroler.ProveriDaLiImaDovoljnoDijamanataIKupi(magKontroler.VratiCenuElementa(3)))
														{
															KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(115);
															magKontroler.KupiItem(3);
														}
														else
														{
															KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(1);
															kontrolaProtoka.UpaliNotEnoughDiamondsDijalog();
														}
													}
													else
													{
														if(coinsKontroler.ProveriDaLiImaDovoljnoKoinaIKupi(magKontroler.VratiCenuElementa(3)))
														{
															KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(115);
															magKontroler.KupiItem(3);
														}
														else
														{
															PodesiZaMenjacnicu(3);
														}
													}
											}
											else
												if(imeObjekta == "NaocareDuggme")
												{
													if(magKontroler.VratiNacinKupovine(4) == 1)
													{
														if(Konstante.imaVideoReklame)
														{
															tempIndeksKategorije = 4;
															if(GameObject.Find("Komunikacija") != null)
															{
																GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("odeca");
															}
															else
															{
																Debug.Log("Ne moze da pusti video, nije aktivna komunikacija");
																OdgledaoVideoZaOdecu();
															}
														}
														else
														{
															KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
															Debug.Log("Nema video reklame");
														}
													}
													else
														if(magKontroler.VratiNacinKupovine(4) == 2)
														{
															if(coinsKontroler.ProveriDaLiImaDovoljnoDijamanataIKupi(magKontroler.VratiCenuElementa(4)))
															{
																KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(115);
																magKontroler.KupiItem(4);
															}
															else
															{
																KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(1);
																kontrolaProtoka.UpaliNotEnoughDiamondsDijalog();
															}
														}
														else
														{
															if(coinsKontroler.ProveriDaLiImaDovoljnoKoinaIKupi(magKontroler.VratiCenuElementa(4)))
															{
																KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(115);
																magKontroler.KupiItem(4);
															}
															else
															{
																PodesiZaMenjacnicu(4);
															}
														}
												}
												else
													if(imeObjekta == "KapeKoseDuggme")
													{
														if(magKontroler.VratiNacinKupovine(5) == 1)
														{
															if(Konstante.imaVideoReklame)
															{
																tempIndeksKategorije = 5;
																if(GameObject.Find("Komunikacija") != null)
																{
																	GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("odeca");
																}
																else
																{
																	Debug.Log("Ne moze da pusti video, nije aktivna komunikacija");
																	OdgledaoVideoZaOdecu();
																}
															}
															else
															{
																KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
																Debug.Log("Nema video reklame");
															}
														}
														else
															if(magKontroler.VratiNacinKupovine(5) == 2)
															{
																if(coinsKontroler.ProveriDaLiImaDovoljnoDijamanataIKupi(magKontroler.VratiCenuElementa(5)))
																{
																	KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(115);
																	magKontroler.KupiItem(5);
																}
																else
																{
																	KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(1);
																	kontrolaProtoka.UpaliNotEnoughDiamondsDijalog();
																}
															}
															else
															{
																if(coinsKontroler.ProveriDaLiImaDovoljnoKoinaIKupi(magKontroler.VratiCenuElementa(5)))
																{
																	KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(115);
																	magKontroler.KupiItem(5);
																}
																else
																{
																	PodesiZaMenjacnicu(5);
																}
															}
													}
													else
														if(imeObjekta == "CipeleDuggme")
														{
															if(magKontroler.VratiNacinKupovine(7) == 1)
															{
																if(Konstante.imaVideoReklame)
																{
																	tempIndeksKategorije = 7;
																	if(GameObject.Find("Komunikacija") != null)
																	{
																		GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("odeca");
																	}
																	else
																	{
																		Debug.Log("Ne moze da pusti video, nije aktivna komunikacija");
																		OdgledaoVideoZaOdecu();
																	}
																}
																else
																{
																	KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
																	Debug.Log("Nema video reklame");
																}
															}
															else
																if(magKontroler.VratiNacinKupovine(7) == 2)
																{
																	if(coinsKontroler.ProveriDaLiImaDovoljnoDijamanataIKupi(magKontroler.VratiCenuElementa(7)))
																	{
																		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(115);
																		magKontroler.KupiItem(7);
																	}
																	else
																	{
																		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(1);
																		kontrolaProtoka.UpaliNotEnoughDiamondsDijalog();
																	}
																}
																else
																{
																	if(coinsKontroler.ProveriDaLiImaDovoljnoKoinaIKupi(magKontroler.VratiCenuElementa(7)))
																	{
																		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(115);
																		magKontroler.KupiItem(7);
																	}
																	else
																	{
																		PodesiZaMenjacnicu(7);
																	}

																}
														}
                        #endregion
														else
															if(imeObjekta == "BuyFullLookDuggme")
															{
																// Buys all items at once at the discounted price,
																// paid in diamonds.
																if(coinsKontroler.ProveriDaLiImaDovoljnoDijamanataIKupi(magKontroler.VratiCenuElementaSaPopustom()))
																{
																	KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(115);
																	magKontroler.KupiSveIteme();
																}
																else
																{
																	KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(1);
																	kontrolaProtoka.UpaliNotEnoughDiamondsDijalog();
																}
															}
        }

        //Zove se kada nema dovoljno koina za kupovinu kostima
    private void PodesiZaMenjacnicu(int tipItema)
    {
        // Worked example: a price of 350 with 120 coins leaves razlikaKoina at 230, and 230/100 =
        // 2.3 rounds to 2 diamonds. Any shortfall up to 100 costs 1. Mathf.RoundToInt sends .5 to
        // the even integer, so a shortfall of 250 also costs 2.
        tempTipItema = tipItema;
        int cena = magKontroler.VratiCenuElementa(tipItema);
        int razlikaKoina = cena - Konstante.brojKoina;
        float razlikaV2 = razlikaKoina / 100f;
        razlikaV2 = Mathf.RoundToInt(razlikaV2);
        
        if(razlikaKoina <= 100)
            razlikaV2 = 1f;

        // The test is strictly greater, so with a cost of 2 diamonds the player needs at least 3
        // to see the trade dialog. The shortfall and the cost are left in Konstante for that
        // dialog.
        if (Konstante.brojDijamanata > razlikaV2)
        {
            Konstante.brojKoinaKojiFaleDoCene = razlikaKoina;
            Konstante.brojDijamantaZaTrade = (int)razlikaV2;
            kontrolaProtoka.UpaliMenjacnicuDijalog();
        }
        else 
        {
            kontrolaProtoka.UpaliNotEnoughDiamondsDijalog();
        }
    }

    public void KupujeItemIzMenjacnice()
    {
        if (tempTipItema != -1)
        {
            // Spends all current coins plus the diamonds computed in PodesiZaMenjacnicu, then buys
            // the stored category. The -1 guard only stops calls made before any trade was
            // offered.
            coinsKontroler.SmanjiBrojKoina(Konstante.brojKoina);
            coinsKontroler.SmanjiBrojDijamanata(Konstante.brojDijamantaZaTrade);
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(115);
            magKontroler.KupiItem(tempTipItema);
        }
    }

    public void OdgledaoVideoZaOdecu()
    {
        // Grants the category stored when the ad was requested, then clears it, so a repeated
        // callback logs an error instead of granting the item twice.
        if (tempIndeksKategorije != -1)
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(115);
            magKontroler.KupiItem(tempIndeksKategorije);
        }
        else
        {
            Debug.Log("Greska OdgledaoVideoZaOdecu");
        }

        tempIndeksKategorije = -1;
    }
	
    #endregion

    #region Blic i Magazini Ienumeratori
    //Svaki za svoj magazin
    IEnumerator PaliGasiBlic()
	{
		// Timeline from the photo click: left flash from 0.5 s to 1.0 s, right from 2.0 s to 2.5 s
		// and center from 3.5 s to 4.0 s, each with a sound delayed 0.2 s. The buttons are hidden
		// at 4.0 s, before PrikaziMagazin reveals the magazine at 4.6 s.
		blicLevo.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		blicLevo.SetActive(true);
		KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(4, 0.2f);
		yield return new WaitForSeconds(0.5f);
		blicLevo.SetActive(false);
		yield return new WaitForSeconds(1f);
		blicDesno.SetActive(true);
		KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(4, 0.2f);
		yield return new WaitForSeconds(0.5f);
		blicDesno.SetActive(false);
		yield return new WaitForSeconds(1f);
		blic.SetActive(true);
		KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(4, 0.2f);
		yield return new WaitForSeconds(0.5f);
		blic.SetActive(false);

        prikazMagazinaDugme.SetActive(false);
        slikajSeDugme.SetActive(false);
	}
	
	//Prikaz trenutnog magazina u ult
	IEnumerator PrikaziMagazin()
	{
		// Started together with PaliGasiBlic, so the 4.6 s wait puts the reveal after the last
		// flash; tap-to-continue appears 1 s later, at 5.6 s.
		yield return new WaitForSeconds(4.6f);
		magazinAnim.SetActive(true);
		
		
		KontrolaZvuka.kontrolaZvuka.PustiZvuk(111);
		
		magazinAnim.GetComponent<Animator>().SetInteger("stanjeMagazin", 1);
		
		animacije.PustiIdleDressUpIzSobe();
		
		yield return new WaitForSeconds(1f);
		tapToContinue.SetActive(true);
	}
	
	//Skloni magazin u ult
	IEnumerator SkloniMagazin()
	{
		//Da li je igrac pogledao vec svoj rad
		if(PlayerPrefs.HasKey("PosleTapToConutuePrviPut"))
		{
            // If the PosleTapToConutuePrviPut key exists, the real magazine button replaces the
            // placeholder; otherwise the placeholder is shown.
            prikazMagazinaDugme.SetActive(true);
			prikazMagazinaDugmeLazno.SetActive(false);
		}
		else
		{
            prikazMagazinaDugmeLazno.SetActive(true);
		}

        AnimirajDugmice(true);
		
		// Animator state 2 plays the close, pairing with state 1 set in PrikaziMagazin.
		magazinAnim.GetComponent<Animator>().SetInteger("stanjeMagazin", 2);

		holderZaAnim.GetComponent<KretanjeObjektaKaCiljuUI>().AktivirajKretanje();

        magKontroler.PodesiDugmicePosleSlikanja();
		// Keeps clicks blocked for the 1.2 s close, then hides the reveal, unblocks input and
		// refreshes the blink.
		blokirajKlik = true;
        yield return new WaitForSeconds(1.2f);

		magazinAnim.SetActive(false);
		tapToContinue.SetActive(false);
		blokirajKlik = false;
		AnimacijaDugmetaZaWallOfFame();
	}
	#endregion
	
    #region Animiranje dugmica
    private void AnimacijaDugmeta(string arg, int on)
	{
		// An on value of 0 means press and any other value means release. The release looks up
		// pom, the name stored at press time, so it always releases the button that was pressed.
		if(on == 0)
		{
			pom = arg;
            // GameObject.Find returns only active objects and is called up to three times here;
            // the null checks skip names with no object or no Animator.
            if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
		}
		else
		{
            if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("povremenoTreperi", false);
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	#endregion

	#region Raycast Function
	/// <summary>
	/// Casts up to 30 units through the HUD camera and returns the name of the first collider hit,
	/// or an empty string on a miss, which Update treats as nothing hit.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f); 	
		if(Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		else
			return string.Empty;
	}
	
	/// <summary>
	/// Same as the HUD version but through the main camera, whose hits carry the model's collider
	/// names such as GlavaKol.
	/// </summary>
	string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward*4.71f); 	
		if(Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		else
			return string.Empty;
	}
	#endregion
}
