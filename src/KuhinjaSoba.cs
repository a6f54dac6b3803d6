/*
 * Runs the kitchen room: each frame it turns mouse or touch input into avatar clicks, HUD button
 * actions and dragging food to the avatar's mouth. On press, Update raycasts from both the HUD
 * camera and the main camera and keeps the hit names. On release it compares them with the names
 * under the cursor, so a click fires only when press and release land on the same object. A press
 * on a HUD object whose name contains "Hrana" starts a drag, which PoceoJeHranu, the per-frame
 * follow code and ZavrshioJeHranu handle in turn. Kitchen energy decides whether food is eaten or
 * refused, and shared Konstante flags gate input and choose the entry animation.
 */
using UnityEngine;

public class KuhinjaSoba : MonoBehaviour
{
    public PodesavanjeModela podModela;
    public DugmeSoba stanjeDugmeta;
    public GameObject[] dugmiciZaGasenjePriscreenShootu;

    public KontrolaAnimacija animacije;

    public Camera HudCamera;
    public Camera MainCamera;

    public GameObject efekatHrana;
    public DressCharacter logicDressUp;
    public DecorKuhinja logicKuhinja;

    public KontrolaEnergija energije;
    
    public KontrolaHraneNova kontrolaHrane;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public FoodShop frizideri;
    public ScreenShotKontroler screenShootKontroler;

    public Animator[] tanjiriAnim;

    /// <summary>
    /// Names of the objects under the cursor at the last press, or empty when nothing was hit; the
    /// release code compares them with the names under the cursor at release.
    /// </summary>
    private string rez2dKamera;
    private string rez3dKamera;
    private bool PoceoSwipe;
    private bool PoceoSwipePrazno;
    private bool PoceoGlava;

    /// <summary>
    /// Press and release screen positions. IspitivanjeSvajpa compares them against a fifth of
    /// Sirina.
    /// </summary>
    private Vector3 PozicijaMisPocetna;
    private Vector3 PozicijaMisKrajnja;
    /// <summary>
    /// Screen width in pixels, read once in Start.
    /// </summary>
    private float Sirina;

    /// <summary>
    /// True from a press on food until the release, or until OnDisable; while it is set, Update
    /// moves hranaJedna with the cursor.
    /// </summary>
    private bool poceoHrana;
    /// <summary>
    /// Where the dragged food sat before the drag; it is put back there after eating, refusing or
    /// leaving the room.
    /// </summary>
    private Vector3 pocetnaPozHrana;
    /// <summary>
    /// Distance in HUD-camera XY between the cursor and pozicijaUsta, updated each drag frame;
    /// ZavrshioJeHranu counts the food as eaten only below 0.85.
    /// </summary>
    private float razdaljinaOdUsta;
    private Transform hranaJedna;
    public Transform pozicijaUsta;

    public Animator avatarAnim;
    private bool neceDaJede;

    private bool prekoGranice;
    private float granica = 1f;

    private float brzinaKretanja;
    /// <summary>
    /// Lets the refusal sound play at most once per drag; it is cleared on the first refusal and
    /// set again at the end of ZavrshioJeHranu.
    /// </summary>
    private bool jednomPustiZvukKadNeceDaJede = true;

    public GameObject friziderDugme;

    private float vremeZaMerenjeKlika;

    private int brojacHambureg;

    /// <summary>
    /// Horizontal look offset set to -7 or +7 by the plate arrows. Update eases it back to zero
    /// while lerpujPogled is set.
    /// </summary>
    private float PozicijaPogledaHranaTanjir;

    private bool lerpujPogled;

    /// <summary>
    /// Applies the kitchen model setup through podModela; OnEnable calls it every time the room
    /// opens.
    /// </summary>
    private void PodesiModel()
    {
        podModela.PodesiModelKuhinja();

        pozicijaUsta.localPosition = new Vector3(pozicijaUsta.localPosition.x, pozicijaUsta.localPosition.y, pozicijaUsta.localPosition.z);
    }
    private void OnEnable()
    {
        // Order matters: sounds are stopped before the entry animation below can start its own.
        KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke();
        RenderSettings.ambientLight = Color.white;

        stanjeDugmeta.PodesiStanjeDugmeta(true);

        logicKuhinja.SetNewElementsBadgeMainInterface();

        PodesiModel();

        // Only one entry animation plays, by priority: outfit change, then decor change, then full
        // energy, then idle. Each flag is cleared as it is used, so it triggers only on the next
        // entry.
        if (Konstante.promenioOutFit)
        {
            Konstante.promenioOutFit = false;
            animacije.PromenioOutFit();
        }
        else if (Konstante.promenioDecorSobe)
        {
            Konstante.promenioDecorSobe = false;
            animacije.PromenioDekorSobe();
        }
        else if (energije.VratiEnergijuKuhinja() == 100)
        {
            animacije.PromenaSobeSvePuno();
        }
        else
        {
            animacije.PustiIdle("promenaSobe");
        }

        PaliGasiTutorijal(true);
    }
    private void OnDisable()
    {
        // Leaving mid-drag would otherwise leave the food at the cursor with its child 1 hidden,
        // so the block below restores both.
        stanjeDugmeta.PodesiStanjeDugmeta(false);        
        energije.UgasiSveEfekteKadIzadjeIzKuhinje();

        // Writes any pending PlayerPrefs changes to disk when the room closes.
        PlayerPrefs.Save();

        if (poceoHrana)
        {
            poceoHrana = false;
            hranaJedna.position = pocetnaPozHrana;
            hranaJedna.transform.GetChild(1).gameObject.SetActive(true);
        }

        // These string overloads stop only coroutines started on this behaviour by the same names.
        StopCoroutine("ZvukNaHranu");
        StopCoroutine("IspitajDaLiJeKlik");
    }
    void Start()
    {
        logicKuhinja.GetActiveData();
        Sirina = Screen.width;
    }
    void Update()
    {
        // Each frame Lerp with t = 0.2 multiplies the offset by 0.8: 7, 5.6, 4.48, and so on.
        // After 19 frames it falls below 0.12, and the idle is played then. The head parameter is
        // offset / -1.5, so a start of 7 gives about -4.67.
        if (lerpujPogled)
        {
            PozicijaPogledaHranaTanjir = Mathf.Lerp(PozicijaPogledaHranaTanjir, 0.0f, 0.2f);
            avatarAnim.SetFloat("PozicijaGlaveVodoravno", PozicijaPogledaHranaTanjir / -1.5f);
            avatarAnim.SetFloat("PozicijaGlaveUspravno", -0.5f);
            if (Mathf.Abs(PozicijaPogledaHranaTanjir) < 0.12f)
            {
                lerpujPogled = false;
                animacije.PustiIdle("pratiTanjire");
            }
        }


        // Back or Escape is ignored during a level-up. With the Konstante.Chartboost flag set, it
        // sends SkloniChartboost to the "Komunikacija" object. Otherwise it opens the quit dialog,
        // but only when no dialog is showing.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!Konstante.poceoLevelUp)
            {
                if (!Konstante.Chartboost)
                {
                    if (!Konstante.dialogActive && !Konstante.dialogOverDialogActive)
                    {
                        Debug.Log("ugasi igricu iz Kuhinje");
                        kontrolaProtoka.UpaliQuitDijalog();
                    }
                }
                else
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
        }

        // All press handling is skipped during a level-up, so rez2dKamera keeps its old value
        // until the next press.
        if (Input.GetMouseButtonDown(0))
        {
            if (!Konstante.poceoLevelUp)
            {
                animacije.UgasiSlushanje();
                PaliGasiTutorijal(false);
                PozicijaMisPocetna = Input.mousePosition;

                rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
                rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);

                // Marks the pressed HUD object as pressed; with mode 0 AnimacijaDugmeta stores the
                // name in pom so the release can undo the same object.
                AnimacijaDugmeta(rez2dKamera, 0);

                if (rez2dKamera != string.Empty)
                {
                    // Any HUD object whose name contains "Hrana" starts a drag. Its child 1 is
                    // hidden for the drag and shown again only if the food is not eaten.
                    if (rez2dKamera.Contains("Hrana"))
                    {
                        vremeZaMerenjeKlika = Time.time;
                        hranaJedna = GameObject.Find(rez2dKamera).transform;
                        hranaJedna.transform.GetChild(1).gameObject.SetActive(false);
                        pocetnaPozHrana = hranaJedna.position;
                        poceoHrana = true;
                        PoceoJeHranu();
                    }
                }
            }
        }
        if (poceoHrana == true)
        {
            // The food is placed 10 units in front of the HUD camera under the cursor, so it
            // follows the finger in that camera's space.
            Vector3 pomocnaHrana = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
            hranaJedna.position = pomocnaHrana;

            Vector2 mojaPozicija = new Vector2(pozicijaUsta.position.x, pozicijaUsta.position.y);
            Vector3 pomocnaGlava = HudCamera.ScreenToWorldPoint(Input.mousePosition);
            Vector2 pozGlave = new Vector2(pomocnaGlava.x, pomocnaGlava.y);
            float horizontalno = pozGlave.x - mojaPozicija.x;
            float vertikalno = pozGlave.y - mojaPozicija.y;

            razdaljinaOdUsta = Vector2.Distance(mojaPozicija, pozGlave);

            // Head tracking follows the cursor's offset from the mouth. Example: cursor 1.5 right
            // of and 2 above the mouth gives a horizontal value of -1 and a vertical value of (2 -
            // 0.5) / 1.5 = 1.
            avatarAnim.SetFloat("PozicijaGlaveVodoravno", horizontalno / -1.5f);
            avatarAnim.SetFloat("PozicijaGlaveUspravno", (vertikalno - 0.5f) / 1.5f);

        }

        if (Input.GetMouseButtonUp(0))
        {
            if (!Konstante.poceoLevelUp)
            {
                PozicijaMisKrajnja = Input.mousePosition;

                string rezTemp2d = RaycastFunct2DCamera(Input.mousePosition);
                string rezTemp3d = RaycastFunct3DCamera(Input.mousePosition);

                // Release routing: a drag always ends in ZavrshioJeHranu. Otherwise a 3D click
                // needs the press to have hit no HUD object and the same 3D name under both press
                // and release. A HUD click needs the same HUD name under both.
                if (poceoHrana)
                {
                    ZavrshioJeHranu();
                    poceoHrana = false;                    
                }
                else if (rez2dKamera == string.Empty)
                {
                    if (rez3dKamera == rezTemp3d)
                    {
                        KlikNa3DObjekat(rezTemp3d);
                    }
                }
                else if (rez2dKamera == rezTemp2d)
                {
                    KlikNa2DObjekat(rezTemp2d);
                }
                
                // Clears the pressed and blinking states on the object stored in pom at press
                // time, even when no click fired.
                AnimacijaDugmeta(rez2dKamera, 1);
            }
        }
    }
    /// <summary>
    /// Returns true only while kitchen energy is below 100. At 100 or more it plays the refusal
    /// sound once per drag, then returns false.
    /// </summary>
    bool ProveriDaLiHoceiMozeDaJede()
    {
        if (energije.VratiEnergijuKuhinja() >= 100)
        {
            Debug.Log("Nece da jede energija kuhinje je na 100%");
            if (jednomPustiZvukKadNeceDaJede)
            {
                jednomPustiZvukKadNeceDaJede = false;                
                KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(114,0.2f);
            }            
            return false;
        }
        else
        {
            return true;
        }
    }
    /// <summary>
    /// Called on the press that starts a drag. It stops the idle wait and two sounds, then sets
    /// BrojAnimacije to 500 if the avatar will eat or 400 if not.
    /// </summary>
    void PoceoJeHranu()
    {
        animacije.ZaustaviCekanje(0);
        KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(55);
        KontrolaZvuka.kontrolaZvuka.StopirajKorituniu();
        if (ProveriDaLiHoceiMozeDaJede())
        {
            avatarAnim.SetInteger("BrojAnimacije", 500);
        }
        else
        {
            avatarAnim.SetInteger("BrojAnimacije", 400);
        }
        // Looks the food up again by its HUD name and records its start position, matching what
        // Update already set.
        hranaJedna = GameObject.Find(rez2dKamera).transform;
        pocetnaPozHrana = hranaJedna.position;
    }

    /// <summary>
    /// Called on release of a drag. Food counts as eaten only within 0.85 units of the mouth and
    /// below 100 energy. The &amp;&amp; stops the energy check, and its refusal sound, when the
    /// food is too far away.
    /// </summary>
    void ZavrshioJeHranu()
    {
        Debug.Log("razdaljina je: " + razdaljinaOdUsta);
        if (razdaljinaOdUsta < 0.85f && ProveriDaLiHoceiMozeDaJede())
        {
            // Names containing "HranaPotions" skip the effect and the cleanliness changes that
            // other food applies.
            if (hranaJedna.name.Contains("HranaPotions"))
            {                    
                PojeoHranuSaImenom(hranaJedna.name);
                hranaJedna.position = pocetnaPozHrana;
                animacije.JedeKrace();
                Debug.Log("PojeoJeHranu generishi drugu ako ima");
                hranaJedna.gameObject.SetActive(false);
                kontrolaHrane.PojeoHranu(hranaJedna.name);

            }
            else
            {
                // Regular food re-checks energy, then adds energy and plays the effect at the
                // food's start spot. It hides the food, tells kontrolaHrane which item was eaten,
                // and lowers the two cleanliness values by 3 and by 1.
                if (energije.VratiEnergijuKuhinja() < 100)
                {
                    PojeoHranuSaImenom(hranaJedna.name);
                    hranaJedna.position = pocetnaPozHrana;
                    animacije.JedeKrace();
                    Debug.Log("PojeoJeHranu generishi drugu ako ima " + pocetnaPozHrana);
                    efekatHrana.SetActive(true);
                    efekatHrana.transform.position = pocetnaPozHrana;
                    hranaJedna.gameObject.SetActive(false);
                    kontrolaHrane.PojeoHranu(hranaJedna.name);
                    energije.SmanjiEnergijuCistoceZuba(3);
                    energije.SmanjiEnergijuCistoce(1);
                }
                else
                {
                    Debug.Log("nije gladan");
                }
            }
        }
        else
        {            
            // Missed or refused: interrupts the eating animation and puts the food back with its
            // child 1 visible again.
            animacije.PrekinuoHranu();
            hranaJedna.position = pocetnaPozHrana;
            hranaJedna.transform.GetChild(1).gameObject.SetActive(true);
            Debug.Log("NijePojeoHranu");
        }
        // Resets the per-drag state so the next drag can play the refusal sound again.
        neceDaJede = false;
        jednomPustiZvukKadNeceDaJede = true;
    }

    /// <summary>
    /// Maps a food name to a category index and item number, then adds that item's energy from
    /// frizideri. The number is whatever follows the category prefix, so the prefix is expected at
    /// the start. Example: "HranaFruits12" gives Substring(11) = "12", so type 1, item 12. A
    /// non-numeric suffix makes int.Parse throw. Names matching no category add nothing.
    /// </summary>
    void PojeoHranuSaImenom(string ime)
    {
        Debug.Log("PojeoHranuSaImenom " + ime);
        if (ime.Contains("HranaDrinks"))
        {
            int tip = 0;
            int brojHrane = int.Parse(ime.Substring(11));

            energije.DodajEnergijuKuhinja(frizideri.VratiEnergijuTrenutneHrane((int)tip, brojHrane));
        }
        else if (ime.Contains("HranaFast"))
        {
            int tip = 4;
            int brojHrane = int.Parse(ime.Substring(9));

            energije.DodajEnergijuKuhinja(frizideri.VratiEnergijuTrenutneHrane((int)tip, brojHrane));
        }
        else if (ime.Contains("HranaFruits"))
        {
            int tip = 1;
            int brojHrane = int.Parse(ime.Substring(11));

            energije.DodajEnergijuKuhinja(frizideri.VratiEnergijuTrenutneHrane((int)tip, brojHrane));
        }
        else if (ime.Contains("HranaMeals"))
        {
            int tip = 3;
            int brojHrane = int.Parse(ime.Substring(10));

            energije.DodajEnergijuKuhinja(frizideri.VratiEnergijuTrenutneHrane((int)tip, brojHrane));
        }
        else if (ime.Contains("HranaSweet"))
        {
            int tip = 5;
            int brojHrane = int.Parse(ime.Substring(10));

            energije.DodajEnergijuKuhinja(frizideri.VratiEnergijuTrenutneHrane((int)tip, brojHrane));
        }
        else if (ime.Contains("HranaVeggies"))
        {
            int tip = 2;
            int brojHrane = int.Parse(ime.Substring(12));

            energije.DodajEnergijuKuhinja(frizideri.VratiEnergijuTrenutneHrane((int)tip, brojHrane));
        }
    }
    /// <summary>
    /// Exact collider names of the avatar's body parts map to animation calls; any other name,
    /// including empty, does nothing.
    /// </summary>
    void KlikNa3DObjekat(string imeObjekta)
    {
        if (imeObjekta == "GlavaKol")
        {
            animacije.KlikNaGlavu();
        }
        else if (imeObjekta == "StomakKol")
        {
            animacije.KlikNaStomak();
        }
        else if (imeObjekta == "DesnaRukaKol")
        {
            animacije.LevaRuka();
        }
        else if (imeObjekta == "LevaRukaKol")
        {
            animacije.DesnaRuka();
        }
    }

    /// <summary>
    /// Nothing happens while a dialog is open. First a sound is picked by name: "Strelica" is
    /// tested before "Dugme", so arrow buttons get sound 2, ScreenshotDugme gets 4 and other
    /// buttons get 0. Then the exact name picks the action.
    /// </summary>
    void KlikNa2DObjekat(string imeObjekta)
    {        
        if (!Konstante.dialogActive)
        {
            if (imeObjekta.Contains("Strelica"))
            {
                KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(2);
            }
            else if (imeObjekta.Contains("ScreenshotDugme"))
            {
                KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(4);

            }
            else if (imeObjekta.Contains("Dugme"))
            {
                KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
            }


            if (imeObjekta == "DnevnaSobaDugme")
            {
                kontrolaProtoka.UpaliSobuDnevnu();
            }
            else if (imeObjekta == "KuhinjaSobaDugme")
            {
            }
            else if (imeObjekta == "KupatiloSobaDugme")
            {
                kontrolaProtoka.UpaliSobuKupatilo();
            }
            else if (imeObjekta == "SpavacaSobaDugme")
            {
                kontrolaProtoka.UpaliSobuSpavacu();
            }
            else if (imeObjekta == "NovaSobaDugme")
            {
                kontrolaProtoka.UpaliPhotoSesionSobu();
            }
            else if (imeObjekta == "LevelDugme")
            {
                kontrolaProtoka.UpaliSettings();
            }
            else if (imeObjekta == "ScreenshotDugme")
            {
                // The flag is set before Slikaj so the screenshot code can tell the shot was taken
                // from a room.
                Konstante.shareSlikeEkranIzSoba = true;
                screenShootKontroler.Slikaj();
            }
            else if (imeObjekta == "SlikajSeDugme")
            {
                kontrolaProtoka.UpaliSlikanjeKameromSobu();
            }
            else if (imeObjekta == "CoinsHolderDugme")
            {
                kontrolaProtoka.UpaliShopZaCoins();
            }
            else if (imeObjekta == "DiamondsHolderDugme")
            {
                kontrolaProtoka.UpaliShopZaDijamante();
            }
            else if (imeObjekta == "SpecialOfferDugmeSoba")
            {
                Konstante.pokreceSpecialOfferSaDugmeta = true;
                kontrolaProtoka.UpaliSpecialOfferDijalog();
            }
            else if (imeObjekta == "DiamondsDugmeSoba")
            {
                kontrolaProtoka.UpaliShopZaDijamante();
            }
            else if (imeObjekta == "SettingsDugme")
            {
                kontrolaProtoka.UpaliSettings();
            }
            else if (imeObjekta == "DressUpDugme")
            {
                kontrolaProtoka.UpaliDressUpSobu();
            }
            else if (imeObjekta == "DecorDugme")
            {
                kontrolaProtoka.UpaliDecorSobuKuhinju();
            }
            else if (imeObjekta == "VideoDugme")
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("dugme");
                }
            }
            else if (imeObjekta == "SminkanjeDugme")
            {
                kontrolaProtoka.UpaliSminkanjeScenu();
            }
            else if (imeObjekta == "ManikirDugme")
            {
                kontrolaProtoka.UpaliManikirScenu();
            }
            else if (imeObjekta == "ShopDugme")
            {
                kontrolaProtoka.UpaliShopZaDijamante();
            }
            else if (imeObjekta == "RecordVideosDugme")
            {
            }
            else if (imeObjekta == "FriziderDugme")
            {
                // Stops the fridge button's blinking once it has been used.
                friziderDugme.GetComponent<Animator>().SetBool("treperiDugme", false);
                kontrolaProtoka.UpaliFrizider();
            }
            else if (imeObjekta == "StrelicaLevoDugme")
            {
                PomeriLevo();
            }
            else if (imeObjekta == "StrelicaDesnoDugme")
            {
                PomeriDesno();
            }
            else if (imeObjekta == "MiniGamesDugme")
            {
                kontrolaProtoka.UpaliMiniGames();
            }
            else if (imeObjekta == "LogInFacebookDugme")
            {
            }
            else if (imeObjekta == "LogOutFacebookDugme")
            {
            }
            else if (imeObjekta == "CodeSistemDugme")
            {
                kontrolaProtoka.UpaliZakljucanKodDijalog();
            }
            else if (imeObjekta == "DressUpPromo7DanaDugme")
            {
                // The reward is collected only after KontrolerSpecDugmici reports that seven days
                // have passed; otherwise the not-yet dialog opens.
                if (KontrolerSpecDugmici._instanca.DaLiJeProslo7Dana())
                {
                    Debug.Log("Proslo je 7 dana pokuipi nagradu");
                    KontrolerSpecDugmici._instanca.PokupioNagraduPosle7Dana();
                }
                else
                {
                    Debug.Log("Nije Proslo je 7 dana pokuipi nagradu");
                    kontrolaProtoka.NijeProslo7DanaDijalog();
                }
            }
            else if (imeObjekta == "LevelUpNaDugme")
            {
                if (GameObject.Find("LevelKontroler") != null)
                {
                    GameObject.Find("LevelKontroler").GetComponent<LevelKontroler>().PovecajLevelTestiranje();
                }
            }
            else if (imeObjekta.Contains("Prazno"))
            {
                frizideri.UpaliTipHraneRandom("random");
                kontrolaProtoka.UpaliFrizider();
            }
        }
    }

    /// <summary>
    /// Slides every plate animator left, shifts kontrolaHrane's food and starts the look-back ease
    /// from -7. BrojAnimacije becomes 300 if the avatar is bored, hungry or tired, else 200.
    /// </summary>
    void PomeriLevo()
    {
        for (int i = 0; i < tanjiriAnim.Length; i++)
        {
            tanjiriAnim[i].SetTrigger("idiLevo");
        }
        kontrolaHrane.StrelicaLevo();
        PozicijaPogledaHranaTanjir = -7.0f;
        if (Konstante.smorenJe || Konstante.gladanJe || Konstante.umoranJe)
        {
            avatarAnim.SetInteger("BrojAnimacije", 300);
        }
        else
        {
            avatarAnim.SetInteger("BrojAnimacije", 200);

        }
        lerpujPogled = true;
    }
    /// <summary>
    /// Mirror of PomeriLevo: right triggers and a look offset of +7, which Update maps to a head
    /// value of about -4.67.
    /// </summary>
    void PomeriDesno()
    {
        for (int i = 0; i < tanjiriAnim.Length; i++)
        {
            tanjiriAnim[i].SetTrigger("idiDesno");
        }
        kontrolaHrane.StrelicaDesno();
        PozicijaPogledaHranaTanjir = 7.0f;
        
        if (Konstante.smorenJe || Konstante.gladanJe || Konstante.umoranJe)
        {
            avatarAnim.SetInteger("BrojAnimacije", 300);
        }
        else
        {
            avatarAnim.SetInteger("BrojAnimacije", 200);

        }
        lerpujPogled = true;
    }

    void PaliGasiTutorijal(bool arg)
    {
    }


    /// <summary>
    /// Mode 0 stores arg in pom and sets dugmePritisnuto on that object's Animator. Any other mode
    /// acts on pom, not arg, and clears both dugmePritisnuto and povremenoTreperi. Objects without
    /// an Animator, or not found, are skipped.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);

                }
            }
        }
        else
        {
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("povremenoTreperi", false);
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }
    }
    private string pom = string.Empty;
    /// <summary>
    /// Casts a physics ray up to 30 units through the HUD camera at the screen point and returns
    /// the hit object's name, or string.Empty on a miss. HUD items therefore need 3D colliders to
    /// be clickable.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {

        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }
    /// <summary>
    /// Same as RaycastFunct2DCamera but through the main camera, giving the names of the avatar's
    /// body colliders.
    /// </summary>
    string RaycastFunct3DCamera(Vector3 tach)
    {

        RaycastHit hit;
        Ray ray = MainCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// True when the press-to-release move exceeds a fifth of the screen width on either axis; the
    /// vertical test uses the width as well. Example: on a 1080-pixel-wide screen, a move of more
    /// than 216 pixels counts.
    /// </summary>
    bool IspitivanjeSvajpa()
    {
        if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5.0f)
        {
            return true;
        }
        else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5.0f)
        {
            return true;
        }
        else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina / 5.0f)
        {
            return true;
        }
        else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina / 5.0f)
        {
            return true;
        }
        return false;
    }
}
