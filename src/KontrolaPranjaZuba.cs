/*
 * Runs the tooth-brushing room's interaction. On enable it reads teeth cleanliness from the energy
 * controller, shows food pieces and a plaque tint when cleanliness is below 15, and picks a
 * starting animation. Each frame, while the left button is held after pressing on the suction tool
 * or the brush, that tool follows the pointer on the HUD camera and casts a ray forward from its
 * tip, and every fifth hit removes a piece or adds cleanliness and foam. Releasing returns the
 * tool, updates the animations and may award coins, while a coroutine alternates hint hands and
 * tool animations, suction first and brush second, until both tasks are done.
 */
using UnityEngine;
using System;
using System.Collections;

public class KontrolaPranjaZuba : MonoBehaviour {

    public KontrolaAnimacija animacijePranjeZuba;

    public CoinsKontroler kontrolaNovcica;
    public KontrolaEnergija energije;

    /// <summary>
    /// Name of the collider the HUD ray hit on press; it decides which tool, if any, is grabbed.
    /// </summary>
    private string rez2dKamera;

    public PodesavanjeModela podModel;

    /// <summary>
    /// True only between a press on the tool and the release; Update moves a tool only while its
    /// flag is set, and release or OnDisable clears it.
    /// </summary>
    private bool UzeoCetkicu;
    private bool UzeoSisaljku;

    public Transform CetkicaCelaTransform, SisaljkaCelaTransform;

    public Transform pozicijaUsta;
    public Transform vrhCetkice, vrhSisaljke;
    /// <summary>
    /// Rest rotations captured in OnEnable: world rotation for the brush, local rotation for the
    /// suction tool. Both are restored on release and in OnDisable.
    /// </summary>
    private Quaternion pocetRot;
    private Quaternion pocetRotSisaljka;

    private Vector3 pocPozCetkice = new Vector3(0.011f, 0.012f, 0.006f);
    private Vector3 pocPozSisaljke = new Vector3(-0.0262f,-0.0013f, 0.0304f);

    /// <summary>
    /// One hit counter shared by both tools and never reset; only every fifth raycast hit on a
    /// qualifying collider has an effect, for example hits 5, 10 and 15.
    /// </summary>
    private int brojac;
    private RaycastHit hit;

    private bool opraozubejednom;

    public GameObject[] komadiciHraneNaZubima;
    public GameObject efekatKadOpereZube;

    public GameObject penaPasta;

    public Camera HudCamera;

    public Transform drzacPene;

    public Animator sisaljkaAnimator;

    public GameObject efekatSisaljke;

    public GameObject glavaDefault, glavaPranjeZuba;

    /// <summary>
    /// Brush-sound speed threshold; prekoGranice adds hysteresis, so the sound can trigger once per
    /// crossing above the threshold rather than on every fast frame.
    /// </summary>
    float granica = 0.5f;
    float brzinaKretanja;
    bool prekoGranice;

    /// <summary>
    /// Set when cleanliness started below 15; coins, the energy update and the dirty-teeth
    /// animation flow all require it.
    /// </summary>
    bool biliSuMuprljaviZubi;

    /// <summary>
    /// Local cleanliness on a 0 to 50 scale, copied from the energy controller on enable and raised
    /// by brushing.
    /// </summary>
    int trCistocaZuba;
    bool jednomPustiZvuk;
    Vector3 oldPos;
    float currnetSpeed;
    /// <summary>
    /// Time of the last brush sound; starting at -0.1 lets the first fast stroke play it once
    /// Time.time passes 0.1.
    /// </summary>
    float vremePoslednjegZvukaCetkice = -0.1f;
    public Material strokaMaterijal;

    /// <summary>
    /// Tint colour captured on enable; later alpha changes reuse its RGB, so only the transparency
    /// varies.
    /// </summary>
    private Color pomocnaBoja;
    /// <summary>
    /// Each tool awards coins at most once per enable; OnEnable clears both flags.
    /// </summary>
    bool dodajNovcicPoslePranja;
    bool dodajNovcicPoslePranjaSisaljkom;

    public GameObject novcicEfekat;

    /// <summary>
    /// Turns on both food objects and marks the teeth dirty below 15. It shows or hides the stroke
    /// pieces to match, then sets the tint alpha to 1 minus cleanliness/50, so 10 gives 0.8 and 50
    /// gives 0. This must run before anything uses pomocnaBoja or asks whether suction is finished.
    /// </summary>
    private void PodesiPrljavostZubaNaPocetku() {
        Debug.Log("trenutna vrednost cistoce zuba je " + energije.VratiEnergijuCistoceZuba());
        komadiciHraneNaZubima[0].SetActive(true);
        komadiciHraneNaZubima[1].SetActive(true);
        trCistocaZuba = energije.VratiEnergijuCistoceZuba();
        biliSuMuprljaviZubi = false;
        if (trCistocaZuba < 15) {
            biliSuMuprljaviZubi = true;
        }

        if (biliSuMuprljaviZubi) {
            KontrolaStrokeNaZubima._instanca.PodesiKomadiceHrane(true);
        } else {
            KontrolaStrokeNaZubima._instanca.PodesiKomadiceHrane(false);
        }

        pomocnaBoja = strokaMaterijal.GetColor("_Color");
        strokaMaterijal.SetColor("_Color", new Color(pomocnaBoja.r, pomocnaBoja.g, pomocnaBoja.b, 1f - (float)trCistocaZuba / 50f));
    }


    void Start () {

    }

    public GameObject Hand;
    public GameObject HandSisaljka;

    private bool activateHand;

    /// <summary>
    /// Swaps to the brushing head, hides the hints, starts the hint schedule, resets the coin flags
    /// and captures the rest rotations. Dirtiness is set before the idle or dirty-teeth animation
    /// is chosen, because that choice depends on the pieces PodesiPrljavostZubaNaPocetku just
    /// toggled.
    /// </summary>
    void OnEnable()
    {
        glavaPranjeZuba.SetActive(true);
        glavaDefault.SetActive(false);
        Konstante.aktivnaPranjeZubaSoba = true;

        DeactivateHand();

        StartCoroutine("ScheduleHandActivation");

        if (efekatKadOpereZube != null) {
            efekatKadOpereZube.SetActive(false);
        }

        dodajNovcicPoslePranja = false;
        dodajNovcicPoslePranjaSisaljkom = false;

        pocetRot = CetkicaCelaTransform.rotation;
        pocetRotSisaljka = SisaljkaCelaTransform.localRotation;

        podModel.PodesiModelPranjeZuba();

        PodesiPrljavostZubaNaPocetku();

        if (DaLiJeZavrsioPranjeZubaSaSisaljkom()) {
            animacijePranjeZuba.IdlePranjeZuba();
        } else {
            animacijePranjeZuba.PokazujePrljaveZube();
        }

    }

    /// <summary>
    /// Restores the default head, hides the food and stops the back-button blink cycle. It clears
    /// the foam, drops any held suction tool along with its sound and effect, and parks both tools.
    /// It also records the tutorial keys, so later visits wait 5 seconds before showing hints.
    /// </summary>
    void OnDisable()
    {
        glavaDefault.SetActive(true);
        glavaPranjeZuba.SetActive(false);
        komadiciHraneNaZubima[0].SetActive(false);
        komadiciHraneNaZubima[1].SetActive(false);

        Konstante.aktivnaPranjeZubaSoba = false;

        StopCoroutine("UgasiAnimaciju");
        UnistiPenu();
        UzeoCetkicu = false;
        if (UzeoSisaljku)
        {
            UzeoSisaljku = false;
            sisaljkaAnimator.SetInteger("stanjeSisaljka", 0);
            efekatSisaljke.SetActive(false);
            KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(19);
        }
        // Rest positions come from static fields on the cup-snapping classes.
        CetkicaCelaTransform.position = zalepiLevoCasa.pocPozCetkice;
        CetkicaCelaTransform.rotation = pocetRot;
        SisaljkaCelaTransform.position = ZalepiDesnoCasa.pocPozCetkice;
        SisaljkaCelaTransform.localRotation = pocetRotSisaljka;

        if (!PlayerPrefs.HasKey("PranjeZubaTutorijal"))
        {
            PlayerPrefs.SetString("PranjeZubaTutorijal", "sss");
            PlayerPrefs.SetString("PranjeZubaTutorijal2", "sss");
        }

    }
    bool whichAnim;
    public Animator dugmeBackAnimator;

    /// <summary>
    /// Held tools are processed before the press and release checks, so on a release frame the tool
    /// still follows the pointer once before it is returned.
    /// </summary>
    void Update ()
    {
        if (UzeoSisaljku)
        {
            // Projects the pointer onto a fixed depth in front of the HUD camera, and the tool
            // takes that world point; the animator receives the tool's x minus 100.
            Vector3 worldPos = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 11.29868f));
            float tachnoX = worldPos.x;
            float tachnoY = worldPos.y;
            

            SisaljkaCelaTransform.position = new Vector3(tachnoX, tachnoY, worldPos.z);
            sisaljkaAnimator.SetFloat("PozicijaSisaljka", SisaljkaCelaTransform.position.x - 100f);
            Vector3 worldPos1 = HudCamera.transform.position;
            Vector3 razlika = worldPos1 - vrhSisaljke.position;
            // The ray runs along world +Z from the tip. Only colour-named stroke colliders are
            // sucked, on every fifth hit, and the hit object must carry SmanjiStrokuNaZubu.
            if (Physics.Raycast(vrhSisaljke.position, Vector3.forward, out hit))
            {

                Debug.DrawRay(vrhSisaljke.position, Vector3.forward * 1000, Color.red);

                if (hit.collider.name.Contains("Crveni") || hit.collider.name.Contains("Plavi") || hit.collider.name.Contains("Zeleni") || hit.collider.name.Contains("Zuti"))
                {
                    ++brojac;
                    if (brojac % 5 == 0)
                    {
                        hit.collider.gameObject.GetComponent<SmanjiStrokuNaZubu>().UsisajSe();
                       
                    }
                }

                // Checked on any ray hit, so coins are awarded as soon as the last piece
                // disappears rather than only on release.
                HvataStrokuSisaljkom();
            }

            Vector2 pozUsta = new Vector2(pozicijaUsta.position.x, pozicijaUsta.position.y);
            Vector2 pozSisaljke = new Vector2(vrhSisaljke.position.x, vrhSisaljke.position.y);
            float razlikaPrstiju1 = pozSisaljke.x - pozUsta.x;
            float razlikaPrstiju2 = pozSisaljke.y - pozUsta.y;

            // The tip's x offset from the mouth drives PratiPrstVod, divided by 1.5 here and
            // multiplied by 4 for the brush; the second value is always 0.
            animacijePranjeZuba.PratiPrstVod(razlikaPrstiju1 / 1.5f);
            animacijePranjeZuba.PratiPrstUsp(0f);

        }

        if (UzeoCetkicu)
        {

            // Position before this frame's move, used for the speed estimate.
            Vector3 oldPos = CetkicaCelaTransform.position;

            Vector3 worldPos = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 11.78157f));
            float tachnoX = worldPos.x;
            float tachnoY = worldPos.y;

            CetkicaCelaTransform.position = new Vector3(tachnoX, tachnoY, worldPos.z);

            Quaternion novaRotacija;
            // Tilt choice: inside world x 99 to 102.4 with local y 0.04 to 0.07, the brush uses
            // one tilt left of x 100.5 and another right of it; everywhere else it uses the
            // default tilt. For example, x 101 with local y 0.05 selects the second quaternion.
            if (CetkicaCelaTransform.position.x > 99f && CetkicaCelaTransform.position.x <= 102.4f)
            {
                if (CetkicaCelaTransform.localPosition.y > 0.04f && CetkicaCelaTransform.localPosition.y < 0.07f)
                {
                    if (CetkicaCelaTransform.position.x < 100.5f)
                    {
                        novaRotacija = new Quaternion(-0.6f, -0.7f, 0.4f, 0.1f);
                    }
                    else 
                    {
                        novaRotacija = new Quaternion(-0.7f, -0.7f, 0f, -0.2f);

                    }
                }
                else
                {
                    novaRotacija = new Quaternion(-0.6f, -0.7f, 0.2f, -0.2f);
                }

            }
            else
            {
                novaRotacija = new Quaternion(-0.6f, -0.7f, 0.2f, -0.2f);
            }


            // A lerp factor of deltaTime*10 eases toward the target, about 0.17 per frame at 60
            // fps, instead of snapping.
            CetkicaCelaTransform.localRotation = Quaternion.Lerp(CetkicaCelaTransform.localRotation, novaRotacija, Time.deltaTime * 10f);

            // Speed is distance over 20 frame-times. At 60 fps a 0.2 unit move gives 0.2/0.333 =
            // 0.6, which is above 0.5, so the sound plays if 0.2 s have passed since the last one.
            brzinaKretanja = Vector3.Distance(CetkicaCelaTransform.position, oldPos) / (Time.deltaTime * 20f);

            if (!prekoGranice)
            {
                if (brzinaKretanja > granica)
                {
                    prekoGranice = true;

                    if (Time.time - vremePoslednjegZvukaCetkice > 0.2f)
                    {
                        vremePoslednjegZvukaCetkice = Time.time;
                        KontrolaZvuka.kontrolaZvuka.PustiZvuk(18);
                    }

                }
            }
            else
            {

                if (brzinaKretanja < granica)
                {
                    prekoGranice = false;
                }


            }

            Vector3 razlika = HudCamera.transform.position - vrhCetkice.position;
            // Brushing counts hits on the mouth collider as well as on the stroke colliders; every
            // fifth hit raises cleanliness and spawns a foam blob.
            if (Physics.Raycast(vrhCetkice.position, Vector3.forward, out hit))
            {
                if (hit.collider.name.Contains("UstaKol") || hit.collider.name.Contains("Crveni") || hit.collider.name.Contains("Plavi") || hit.collider.name.Contains("Zeleni") || hit.collider.name.Contains("Zuti"))
                {
                    ++brojac;
                    if (brojac % 5 == 0)
                    {
                        PereZubeCetkicom();
                        // Foam is parented to drzacPene so UnistiPenu can remove all of it; its
                        // scale is random between 0.08 and 0.11, and its z is set 0.5 below the
                        // holder's.
                        GameObject pena = GameObject.Instantiate(penaPasta, new Vector3(vrhCetkice.position.x,vrhCetkice.position.y,vrhCetkice.position.z), novaRotacija);
                        pena.transform.parent = drzacPene;
                        float vel = UnityEngine.Random.Range(0.08f, 0.11f);
                        pena.transform.localScale = new Vector3(vel, vel, vel);
                        pena.transform.position = new Vector3(pena.transform.position.x, pena.transform.position.y, drzacPene.transform.position.z - 0.5f);
                    }
                }

            }


            Vector2 pozUsta = new Vector2(pozicijaUsta.position.x, pozicijaUsta.position.y);
            Vector2 pozCetkice = new Vector2(vrhCetkice.position.x, vrhCetkice.position.y);
            float razlikaPrstiju1 = pozCetkice.x - pozUsta.x;
            float razlikaPrstiju2 = pozCetkice.y - pozUsta.y;

            animacijePranjeZuba.PratiPrstVod(razlikaPrstiju1 * 4f);
            animacijePranjeZuba.PratiPrstUsp(0f);
            

        }
      
        // Any press hides the hints and stops their schedule; release restarts it.
        if (Input.GetMouseButtonDown(0))
        {
            DeactivateHandAndStopSchedule();

            if (efekatKadOpereZube != null) {
                efekatKadOpereZube.SetActive(false);
            }

            // Tools are identified by the exact name of the first collider the HUD ray hits.
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

            if (rez2dKamera == "Cetkica")
            {
                CetkicaCelaTransform.localPosition = pocPozCetkice;
                UzeoCetkicu = true;
                animacijePranjeZuba.PoceoPranjeZuba();

            }
            else if (rez2dKamera == "Sisaljka")
            {
                StopCoroutine("PustiIdlePranjeZuba");
                CancelInvoke("ZvukKadNijeOpraoZube");
                sisaljkaAnimator.SetInteger("stanjeSisaljka", 1);
                UzeoSisaljku = true;
                KontrolaZvuka.kontrolaZvuka.PustiLoop(19);
                efekatSisaljke.SetActive(true);
                animacijePranjeZuba.PoceoPranjeZuba();
            }
            else if (rez2dKamera == string.Empty)
            {
            }

        }

        else if (Input.GetMouseButtonUp(0)) {
            // Stopping before restarting keeps only one hint schedule running.
            StopCoroutine("ScheduleHandActivation");
            StartCoroutine("ScheduleHandActivation");

            string raycast2DObjekat = RaycastFunct2DCamera(Input.mousePosition);

            if (UzeoCetkicu)
            {
                UnistiPenu();
                UzeoCetkicu = false;
                jednomPustiZvuk = false;
                CetkicaCelaTransform.position = zalepiLevoCasa.pocPozCetkice;
                CetkicaCelaTransform.rotation = pocetRot;

                KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(18);

                // With clean starting teeth, the clean animation always plays. With dirty ones,
                // cleanliness of 35 or more counts as done: it marks the energy as washed and
                // clears the tint, and otherwise the dirty animation stays.
                if (!biliSuMuprljaviZubi)
                {
                    animacijePranjeZuba.PokazujeCisteZube();
                }
                else
                {
                    if (DaLiJeZavrsioPranjeZubaSaCetkicom())
                    {
                        animacijePranjeZuba.PokazujeCisteZube();
                        if (efekatKadOpereZube != null)
                        {
                            efekatKadOpereZube.SetActive(true);
                        }
                        
                        if (biliSuMuprljaviZubi)
                        {
                            energije.OpraniZubi();
                            strokaMaterijal.SetColor("_Color", new Color(pomocnaBoja.r, pomocnaBoja.g, pomocnaBoja.b,0f));
                        }
                        
                    }
                    else
                    {
                        animacijePranjeZuba.PokazujePrljaveZube();
                        if (efekatKadOpereZube != null)
                        {
                            efekatKadOpereZube.SetActive(false);
                        }
                    }

                }
               
                if (!PlayerPrefs.HasKey("PranjeZubaTutorijal"))
                {
                    PlayerPrefs.SetString("PranjeZubaTutorijal", "sss");
                    PlayerPrefs.SetString("PranjeZubaTutorijal2", "sss");
                }

            }
            else if (UzeoSisaljku)
            {
                UnistiPenu();
                sisaljkaAnimator.SetInteger("stanjeSisaljka", 0);
                UzeoSisaljku = false;
                efekatSisaljke.SetActive(false);
                KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(19);
                
                SisaljkaCelaTransform.position = ZalepiDesnoCasa.pocPozCetkice;
                SisaljkaCelaTransform.localRotation = pocetRotSisaljka;

                // On suction release, clean teeth are shown only when no stroke pieces remain and
                // brushing has also reached 35.
                if (!biliSuMuprljaviZubi)
                {
                    animacijePranjeZuba.PokazujeCisteZube();
                }
                else
                {
                    if (DaLiJeZavrsioPranjeZubaSaSisaljkom())
                    {
                        if (DaLiJeZavrsioPranjeZubaSaCetkicom())
                        {
                            animacijePranjeZuba.PokazujeCisteZube();
                        }
                        else
                        {
                            animacijePranjeZuba.PokazujePrljaveZube();
                        }
                    }
                    else
                    {
                        efekatKadOpereZube.SetActive(false);
                        animacijePranjeZuba.PokazujePrljaveZube();
                        Debug.Log("NIJe zavrsio sa sisaljkom");
                    }

                }

            }
            else if (rez2dKamera == string.Empty)
            {
            }
        }
    }

    /// <summary>
    /// Runs on every suction ray hit; it awards coins once per enable when the teeth were dirty and
    /// no stroke piece is still active.
    /// </summary>
    public void HvataStrokuSisaljkom()
    {
        if (DaLiJeZavrsioPranjeZubaSaSisaljkom() && biliSuMuprljaviZubi && !dodajNovcicPoslePranjaSisaljkom)
        {
            dodajNovcicPoslePranjaSisaljkom = true;
            DodajNovcice();
        }
    }
    /// <summary>
    /// Finished means KontrolaStrokeNaZubima reports every piece inactive; with clean starting
    /// teeth the pieces are switched off on enable, so this is true from the start.
    /// </summary>
    public bool DaLiJeZavrsioPranjeZubaSaSisaljkom()
    {
        bool status = KontrolaStrokeNaZubima._instanca.ZavrsioPranje();
        if (status == true) return true;

        return false;
    }

    /// <summary>
    /// Brushing is done at 35 of 50; starting from 10, it takes 13 counted strokes to get there (10
    /// + 26 = 36).
    /// </summary>
    public bool DaLiJeZavrsioPranjeZubaSaCetkicom() {

        if (trCistocaZuba >= 35) return true;

        return false;
    }

    /// <summary>
    /// Each counted stroke adds 2, capped at 50, and fades the tint: 34 becomes 36, giving alpha 1
    /// - 36/50 = 0.28. Crossing 35 on dirty teeth awards coins once.
    /// </summary>
    private void PereZubeCetkicom() {
        trCistocaZuba += 2;
        if (trCistocaZuba > 50) {
            trCistocaZuba = 50;
        }

        strokaMaterijal.SetColor("_Color", new Color(pomocnaBoja.r,pomocnaBoja.g,pomocnaBoja.b,1f-(float)trCistocaZuba/50f));

        if (DaLiJeZavrsioPranjeZubaSaCetkicom() && biliSuMuprljaviZubi && !dodajNovcicPoslePranja)
        {

            dodajNovcicPoslePranja = true;
            DodajNovcice();

        }
       
    }

    /// <summary>
    /// Shows the coin effect and adds 10 coins; once both tasks are done the back button starts
    /// blinking, so one session yields at most 20 coins.
    /// </summary>
    private void DodajNovcice() {
        novcicEfekat.SetActive(true);
        kontrolaNovcica.PovecajBrojKoina(10);
        if (DaLiJeZavrsioPranjeZubaSaSisaljkom() && DaLiJeZavrsioPranjeZubaSaCetkicom()) {
            AnimirajDugmeBack();
        }
    }
    
 /// <summary>
 /// Hint priority: the suction hand while pieces remain, then the brush hand until cleanliness
 /// reaches 35, then none.
 /// </summary>
 private void ActivateHand() {
        if (!DaLiJeZavrsioPranjeZubaSaSisaljkom())
        {
            Hand.SetActive(false);
            HandSisaljka.SetActive(true);
        }
        else {
            if (!DaLiJeZavrsioPranjeZubaSaCetkicom()) {
                Hand.SetActive(true);
                HandSisaljka.SetActive(false);
            }
            else {
                DeactivateHand();
            }
        }
    }
    
 private void DeactivateHand() {
        HandSisaljka.SetActive(false);
        Hand.SetActive(false);
    }

    float timeStep = 5f;

  /// <summary>
  /// The first wait is 0 until the first tutorial key exists, otherwise 5 s, and later gaps follow
  /// the second key. The loop then alternates: whichAnim false shows the hand hint for 5 s, and
  /// true plays the tool animation for 4 s, each followed by the gap. Because whichAnim is a field,
  /// a restarted schedule continues the alternation where it stopped.
  /// </summary>
  IEnumerator ScheduleHandActivation() {
        if (!PlayerPrefs.HasKey("PranjeZubaTutorijal"))
        {
            timeStep = 0f;
        }
        else
        {
            timeStep = 5f;
        }
    
        yield return new WaitForSeconds(timeStep);

        if (!PlayerPrefs.HasKey("PranjeZubaTutorijal2"))
        {
            timeStep = 0f;
        }
        else
        {
            timeStep = 5f;
        }
        

        if (!whichAnim)
        {
            ActivateHand();
        }
        else
        {
            AnimirajCetkicu();
        }
        while (true)
        {
            if (!whichAnim)
            {
                whichAnim = true;
                yield return new WaitForSeconds(5f);
                DeactivateHand();
            }
            else
            {
                whichAnim = false;
                yield return new WaitForSeconds(4f);
                ZavrsiAnimacijuCetkice();
            }
            yield return new WaitForSeconds(timeStep);
            if (!whichAnim)
            {
                ActivateHand();
            } else
            {
                AnimirajCetkicu();
            }


        }
    }

    
 /// <summary>
 /// Called on press, so no hint or tool animation runs while a tool is held.
 /// </summary>
 private void DeactivateHandAndStopSchedule() {
        StopCoroutine("ScheduleHandActivation");
        DeactivateHand();
        ZavrsiAnimacijuCetkice();
    }

    
 /// <summary>
 /// Enables the Animator with param false on the suction tool while pieces remain, otherwise on the
 /// brush until brushing is done, and otherwise ends both animations.
 /// </summary>
 public void AnimirajCetkicu()
    {
        if (!DaLiJeZavrsioPranjeZubaSaSisaljkom())
        {
           SisaljkaCelaTransform.gameObject.GetComponent<Animator>().enabled = true;
           SisaljkaCelaTransform.gameObject.GetComponent<Animator>().SetBool("param", false);

        }
        else
        {
            if (!DaLiJeZavrsioPranjeZubaSaCetkicom())
            {
                CetkicaCelaTransform.gameObject.GetComponent<Animator>().enabled = true;
                CetkicaCelaTransform.gameObject.GetComponent<Animator>().SetBool("param", false);
            }
            else {
                ZavrsiAnimacijuCetkice();
            }
        }
    }

 /// <summary>
 /// Sets param true and disables both Animators, then zeroes the first child's offsets so the
 /// models return to rest; the brush child keeps a fixed Euler tilt.
 /// </summary>
 public void ZavrsiAnimacijuCetkice()
    {
        CetkicaCelaTransform.gameObject.GetComponent<Animator>().SetBool("param", true);
        CetkicaCelaTransform.gameObject.GetComponent<Animator>().enabled = false;
        SisaljkaCelaTransform.gameObject.GetComponent<Animator>().SetBool("param", true);
        SisaljkaCelaTransform.gameObject.GetComponent<Animator>().enabled = false;
        SisaljkaCelaTransform.GetChild(0).transform.localPosition = new Vector3(0, 0, 0);
        SisaljkaCelaTransform.GetChild(0).transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));

        CetkicaCelaTransform.GetChild(0).transform.localPosition = new Vector3(0, 0, 0);
        CetkicaCelaTransform.GetChild(0).transform.localRotation = Quaternion.Euler(new Vector3(350.981f, 25.5979f, 8.2115f));
    }

    /// <summary>
    /// Blinks for 3 s, pauses for 6 s, then AnimirajDugmeBack starts the cycle again; it repeats
    /// until OnDisable stops UgasiAnimaciju by name.
    /// </summary>
    void AnimirajDugmeBack() {
        dugmeBackAnimator.SetBool("treperiDugme", true);
        StartCoroutine("UgasiAnimaciju");
    }

    IEnumerator UgasiAnimaciju() {
        yield return new WaitForSeconds(3f);
        dugmeBackAnimator.SetBool("treperiDugme", false);
        yield return new WaitForSeconds(6f);
        AnimirajDugmeBack();
        
    }

    /// <summary>
    /// Destroy is deferred to the end of the frame, so childCount stays unchanged while the loop
    /// visits every child index.
    /// </summary>
    void UnistiPenu() {
        if(drzacPene.childCount > 0)
        {
            for(int i = 0; i < drzacPene.childCount; i++)
            {
                Destroy(drzacPene.GetChild(i).gameObject);
            }
        }
        
        
    }

    /// <summary>
    /// Returns the name of the first collider within 30 units along the HUD camera ray through the
    /// pointer, or an empty string when nothing is hit.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        Ray ray2D = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        RaycastHit hit2D;
        if (Physics.Raycast(ray2D, out hit2D, 30f))
        {
            return hit2D.transform.name;
        }
        return string.Empty;
    }

}
