/*
 * Runs the tooth-cleaning minigame. The player grabs a suction tool or a brush by clicking it
 * through the HUD camera, drags it with the mouse, and each frame a ray is cast from the tool's
 * tip into the mouth. Suction contacts call UsisajSe on plaque pieces, whose overall progress is
 * held by the KontrolaStrokeNaZubima singleton. Brush contacts raise a local score, fade the
 * plaque material and spawn foam. Releasing a tool snaps it back, clears the foam and picks clean
 * or dirty animations, telling the energy controller once the brush score is reached. A looping
 * coroutine shows hint hands and tool animations between drags, suction first and brush second.
 */
using UnityEngine;
using System.Collections;

public class KontrolaPranjaZubaTut : MonoBehaviour
{
    public KontrolaAnimacija animacijePranjeZuba;
    public KontrolaEnergijaTut energije;
    public PodesavanjeModela podModel;
    public Camera HudCamera;

    public GameObject penaPasta;

    string rez2dKamera;

    bool UzeoCetkicu, UzeoSisaljku;

    public Transform CetkicaCelaTransform, SisaljkaCelaTransform, pozicijaUsta;
    public Transform vrhCetkice, vrhSisaljke;
    Quaternion pocetRot, pocetRotSisaljka;
    /// <summary>
    /// Local offset the brush snaps to when grabbed, before Update starts following the mouse.
    /// </summary>
    Vector3 pocPozCetkice = new Vector3(0.011f, 0.012f, 0.006f);
    Vector3 pocPozSisaljke = new Vector3(-0.0262f, -0.0013f, 0.0304f);

    /// <summary>
    /// Contact counter shared by both tools; only every fifth frame with a qualifying hit acts,
    /// such as the 5th, 10th and 15th.
    /// </summary>
    int brojac;



    RaycastHit hit;

    bool opraozubejednom;

    public GameObject[] komadiciHraneNaZubima;

    public GameObject efekatKadOpereZube;

    public Transform drzacPene;

    public Animator sisaljkaAnimator;
    public GameObject efekatSisaljke;

    public GameObject glavaDefault, glavaPranjeZuba;

    /// <summary>
    /// brzinaKretanja is 0.05 times the speed in world units per second, so granica 0.5 means 10
    /// units per second. prekoGranice keeps the brush sound from repeating while the speed stays
    /// above that.
    /// </summary>
    float brzinaKretanja;
    float granica = 0.5f;
    bool prekoGranice;

    /// <summary>
    /// Starts negative so the very first fast stroke can play the sound.
    /// </summary>
    float vremePoslednjegZvukaCetkice = -0.1f;
    bool biliSuMuprljaviZubi;

    /// <summary>
    /// Brush score from 0 to 50; the plaque material's alpha is 1 - score / 50.
    /// </summary>
    int trCistocaZuba;

    bool jednomPustiZvuk;

    Vector3 oldPos;
    float currnetSpeed;

    public Material strokaMaterijal;
	Color pomocnaBoja;

    /// <summary>
    /// Ensure the coin hand and the suction finish sound are granted only once per enable.
    /// </summary>
    bool dodajNovcicPoslePranja, dodajNovcicPoslePranjaSisaljkom;

    private void PodesiPrljavostZubaNaPocetku()
	{
        komadiciHraneNaZubima[0].SetActive(true);
        komadiciHraneNaZubima[1].SetActive(true);

        trCistocaZuba = 0;
        biliSuMuprljaviZubi = false;
        // The flag always ends up true here, so food bits are shown and the dirty-teeth branches
        // below are the ones taken.
        biliSuMuprljaviZubi = true;
        if (biliSuMuprljaviZubi)
        {
            KontrolaStrokeNaZubima._instanca.PodesiKomadiceHrane(true);
        }
        else
        {
            KontrolaStrokeNaZubima._instanca.PodesiKomadiceHrane(false);
        }
		// The starting colour is kept in pomocnaBoja so later SetColor calls change only the
		// alpha; with a score of 0 the alpha is 1 and the plaque is fully visible.
		pomocnaBoja = strokaMaterijal.GetColor("_Color");
		strokaMaterijal.SetColor("_Color", new Color(pomocnaBoja.r, pomocnaBoja.g, pomocnaBoja.b, (1 - trCistocaZuba / 50f)));
        
    }

    private void Start()
    {
    }

    private void OnEnable()
    {

        glavaPranjeZuba.SetActive(true);
        glavaDefault.SetActive(false);
        Konstante.aktivnaPranjeZubaSoba = true;
        
        DeactivateHand();
		// The hint coroutine waits 0 s on its first pass, so a hint appears right after the room
		// opens.
		StartCoroutine("ScheduleHandActivation");

		if (efekatKadOpereZube != null)
			efekatKadOpereZube.SetActive(false);

       

        dodajNovcicPoslePranja = false;
        dodajNovcicPoslePranjaSisaljkom = false;
        // Rest rotations are captured here so that release and OnDisable can restore them.
        pocetRot = CetkicaCelaTransform.rotation;
        pocetRotSisaljka = SisaljkaCelaTransform.localRotation;
       
        podModel.PodesiModelPranjeZuba();
        PodesiPrljavostZubaNaPocetku();

        // Suction progress lives in the singleton, so if suction is already done the room opens in
        // idle instead of showing dirty teeth.
        if (DaLiJeZavrsioPranjeZubaSaSisaljkom())
        {
            animacijePranjeZuba.IdlePranjeZuba();
        }
        else
        {
            animacijePranjeZuba.PokazujePrljaveZube();
        }
    }

    private void OnDisable()
    {

        if (glavaDefault != null)
            glavaDefault.SetActive(true);

        if (glavaPranjeZuba != null)
            glavaPranjeZuba.SetActive(false);

        komadiciHraneNaZubima[0].SetActive(false);
        komadiciHraneNaZubima[1].SetActive(false);
        Konstante.aktivnaPranjeZubaSoba = false;

		// Stopping by name matches a coroutine that was started with a string.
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
        CetkicaCelaTransform.position = zalepiLevoCasa.pocPozCetkice;
        CetkicaCelaTransform.rotation = pocetRot;

        SisaljkaCelaTransform.position = ZalepiDesnoCasa.pocPozCetkice;
        SisaljkaCelaTransform.localRotation = pocetRotSisaljka;
    }

    private void Update()
    {
        if (UzeoSisaljku)
        {
            // The mouse is converted to a world point at a fixed distance from the HUD camera, so
            // the tool moves on a plane; the brush uses a slightly different depth.
            Vector3 mousePos = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 11.29868f));

            float cl1 = mousePos.x;
            float cl2 = mousePos.y;
            SisaljkaCelaTransform.position = new Vector3(cl1, cl2, mousePos.z);

            // The animator gets the tool's world x minus 100.
            sisaljkaAnimator.SetFloat("PozicijaSisaljka", SisaljkaCelaTransform.position.x - 100);

            Vector3 jemenu = HudCamera.transform.position - vrhSisaljke.position;
            // The ray goes along world +Z from the tip, not along the camera's view, and plaque
            // colliders are recognised by fragments of their names.
            if (Physics.Raycast(vrhSisaljke.position, Vector3.forward, out hit))
            {
                Debug.DrawRay(vrhSisaljke.position, Vector3.forward * 1000, Color.red);

                if (hit.collider.name.Contains("Crveni") || hit.collider.name.Contains("Plavi") || hit.collider.name.Contains("Zeleni") || hit.collider.name.Contains("Zuti"))
                {

                    brojac++;
                    if (brojac % 5 == 0)
                    {
                        hit.collider.gameObject.GetComponent<SmanjiStrokuNaZubu>().UsisajSe();
                    }
                }

                // Called on every frame the ray hits anything; it grants the finish sound once the
                // singleton reports the suction work done.
                HvataStrokuSisaljkom();

            }

            Vector2 positionOfCopy = new Vector2(pozicijaUsta.position.x, pozicijaUsta.position.y);
            Vector2 _lookAtTarget = new Vector2(vrhSisaljke.position.x, vrhSisaljke.position.y);

            // Only the horizontal offset of the tip from the mouth drives the finger animation. It
            // is scaled by 1 / 1.5 for suction and by 4 for the brush, and the vertical value is
            // always 0.
            float _lookAtAngleX = _lookAtTarget.x - positionOfCopy.x;
            float _lookAtAngleY = _lookAtTarget.y - positionOfCopy.y;

            animacijePranjeZuba.PratiPrstVod(_lookAtAngleX / 1.5f);
		   animacijePranjeZuba.PratiPrstUsp(0);
        }
        if (UzeoCetkicu)
        {
            var pozCetkice = CetkicaCelaTransform.position;

            Vector3 mousePos = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 11.78157f));

            float cl1 = mousePos.x;
            float cl2 = mousePos.y;

            CetkicaCelaTransform.position = new Vector3(cl1, cl2, mousePos.z);

            Quaternion bozorun;

            // Pick a target tilt. With x between 99 and 102.4 and local y between 0.04 and 0.07,
            // the brush tilts one way left of 100.5 and another way right of it; everywhere else
            // it uses a default tilt.
            if (CetkicaCelaTransform.position.x > 99 && CetkicaCelaTransform.position.x <= 102.4f)
            {

                if (
                        CetkicaCelaTransform.localPosition.y > 0.04f
						&&
						CetkicaCelaTransform.localPosition.y < 0.07f
					)
                {
					if (CetkicaCelaTransform.position.x < 100.5f)
					{
						bozorun = new Quaternion(-0.6f, -0.7f, 0.4f, 0.1f);
					}
					else
					{
						bozorun = new Quaternion(-0.7f, -0.7f, 0f, -0.2f);
					}
			}
                else
                {
                    bozorun = new Quaternion(-0.6f, -0.7f, 0.2f, -0.2f);
                }
            }
            else
            {
                bozorun = new Quaternion(-0.6f, -0.7f, 0.2f, -0.2f);
            }



            // A blend factor of deltaTime * 10 closes about a sixth of the gap per frame at 60
            // fps, which smooths changes between tilt zones.
            CetkicaCelaTransform.localRotation = Quaternion.Lerp(CetkicaCelaTransform.localRotation, bozorun, Time.deltaTime * 10);
            // Example: moving 0.2 units in 0.02 s gives 0.05 * 0.2 / 0.02 = 0.5, which is not
            // above granica, so no sound plays yet.
            brzinaKretanja = (0.05f) * Vector3.Distance(CetkicaCelaTransform.position, pozCetkice) / Time.deltaTime;

            if (!prekoGranice)
            {
                //kada ne putuj brzo skaljicom
                if (brzinaKretanja > granica)
                {
                    prekoGranice = true;
                    //kada pocne da putuje brzo cetkicom
                    
                    var time = Time.time;
                    // Sound 18 plays only when the speed crosses upward, and at most once per 0.2
                    // s.
                    if ((time-vremePoslednjegZvukaCetkice) > 0.2f)
                    {
                        vremePoslednjegZvukaCetkice = time;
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

            Vector3 jemenu = HudCamera.transform.position - vrhCetkice.position;
            if (Physics.Raycast(vrhCetkice.position, Vector3.forward, out hit))
            {
                // Unlike suction, the mouth collider counts here too, so brushing anywhere in the
                // mouth scores.
                if (hit.collider.name.Contains("UstaKol") || hit.collider.name.Contains("Crveni") || hit.collider.name.Contains("Plavi") || hit.collider.name.Contains("Zeleni") || hit.collider.name.Contains("Zuti"))
                {


                    brojac++;
                    if (brojac % 5 == 0)
                    {
                        // Each fifth contact adds 2 points; reaching 35 needs 18 such contacts,
                        // which is 90 contact frames.
                        PereZubeCetkicom();

                        var pena = Instantiate(penaPasta, new Vector3(vrhCetkice.position.x, vrhCetkice.position.y, vrhCetkice.position.z), bozorun);
                        pena.transform.parent = drzacPene;

                        float velicina = UnityEngine.Random.Range(0.08f, 0.12f);
                        pena.transform.localScale = new Vector3(velicina, velicina, velicina);
                        // Foam is parented under drzacPene so UnistiPenu can clear it, and its z
                        // is set 0.5 less than the holder's, whatever the tip's depth.
                        pena.transform.position = new Vector3(pena.transform.position.x, pena.transform.position.y, drzacPene.transform.position.z - 0.5f);
                    }
                }
            }



            Vector2 positionOfCopy = new Vector2(pozicijaUsta.position.x, pozicijaUsta.position.y);
            Vector2 _lookAtTarget = new Vector2(vrhCetkice.position.x, vrhCetkice.position.y);

            float _lookAtAngleX = _lookAtTarget.x - positionOfCopy.x;
            float _lookAtAngleY = _lookAtTarget.y - positionOfCopy.y;

            animacijePranjeZuba.PratiPrstVod(_lookAtAngleX * 4);
            animacijePranjeZuba.PratiPrstUsp(0);
        }


        if (Input.GetMouseButtonDown(0))
        {
            // Any press hides the hints and stops their animations first, so a hint never overlaps
            // a drag.
            DeactivateHandAndStopSchedule();

            if (efekatKadOpereZube != null)
                efekatKadOpereZube.SetActive(false);

            // What gets grabbed is decided by the name of the first collider under the pointer.
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

            if (rez2dKamera == "Cetkica")
            {
                CetkicaCelaTransform.localPosition = pocPozCetkice;
                UzeoCetkicu = true;

                animacijePranjeZuba.PoceoPranjeZuba();
            }
            else if (rez2dKamera == "Sisaljka")
            {
                // Stopping by name does nothing if no such coroutine or invoke is running.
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


        else if (Input.GetMouseButtonUp(0))
        {
            // Stopping before starting keeps only one hint loop alive; its first hint shows right
            // away and reflects progress made during the drag.
            StopCoroutine("ScheduleHandActivation");
            StartCoroutine("ScheduleHandActivation");
            string rez3d = RaycastFunct2DCamera(Input.mousePosition);

            if (UzeoCetkicu)
            {
                UnistiPenu();
				UzeoCetkicu = false;

                jednomPustiZvuk = false;

                CetkicaCelaTransform.position = zalepiLevoCasa.pocPozCetkice;
                CetkicaCelaTransform.rotation = pocetRot;

                KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(18);

                
				// If the teeth were not dirty to begin with, releasing always shows clean teeth.
				if (!biliSuMuprljaviZubi)
				{

					animacijePranjeZuba.PokazujeCisteZube();
				}
				else if (DaLiJeZavrsioPranjeZubaSaCetkicom())
                {
                    animacijePranjeZuba.PokazujeCisteZube();
                    if (efekatKadOpereZube != null)
                        efekatKadOpereZube.SetActive(true);

                    if (biliSuMuprljaviZubi)
                    {
                        // Every release after the score reaches 35 calls OpraniZubi again. The
                        // alpha is forced to 0, although the score alone only fades it to 1 - 36 /
                        // 50 = 0.28.
                        energije.OpraniZubi();
						strokaMaterijal.SetColor("_Color", new Color(pomocnaBoja.r, pomocnaBoja.g, pomocnaBoja.b, 0));
                    }

                }
                else
                {
                    animacijePranjeZuba.PokazujePrljaveZube();
                    if (efekatKadOpereZube != null)
                        efekatKadOpereZube.SetActive(false);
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

                if (!biliSuMuprljaviZubi)
                {

                    animacijePranjeZuba.PokazujeCisteZube();
                }
                else if (DaLiJeZavrsioPranjeZubaSaSisaljkom())
                {
                    // Releasing the suction tool shows clean teeth only when the brush score is
                    // also reached.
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
            else if (rez2dKamera == string.Empty)
            {
            }
        }

    }


    public void HvataStrokuSisaljkom()
    {
        if (DaLiJeZavrsioPranjeZubaSaSisaljkom())
        {
            if (biliSuMuprljaviZubi)
            {
                if (!dodajNovcicPoslePranjaSisaljkom)
                {
                    dodajNovcicPoslePranjaSisaljkom = true;
                    KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(104);
                }
            }
        }
    }

    public bool DaLiJeZavrsioPranjeZubaSaSisaljkom()
    {
        // Suction completion is decided entirely by KontrolaStrokeNaZubima.
        if (KontrolaStrokeNaZubima._instanca.ZavrsioPranje())
        {
            return true;
        }
        else return false;

    }

    public bool DaLiJeZavrsioPranjeZubaSaCetkicom()
    {
        // 35 of the 50 possible points counts as brushed.
        if (trCistocaZuba >= 35)
        {
            return true;
        }
        else return false;

    }

    void PereZubeCetkicom()
    {
        // The score rises by 2 per call and caps at 50, so the alpha steps 0.96, 0.92 and so on
        // down to 0.
        trCistocaZuba += 2;
        if (trCistocaZuba > 50)
            trCistocaZuba = 50;

		strokaMaterijal.SetColor("_Color", new Color(pomocnaBoja.r, pomocnaBoja.g, pomocnaBoja.b, 1-trCistocaZuba / 50f));


        if (DaLiJeZavrsioPranjeZubaSaCetkicom())
        {
            if (biliSuMuprljaviZubi)
            {
                // The coin hand is shown once per enable, the first time the threshold is crossed.
                if (!dodajNovcicPoslePranja)
                {
                    dodajNovcicPoslePranja = true;
                    DodajNovcice();
                }
            }
        }

    }

    private void DodajNovcice()
    {
        rukaClose.SetActive(true);
    }


    private void ActivateHand()
    {
        // Hints guide in order: suction until its plaque is gone, then the brush until its score
        // is reached, then nothing.
        if (!DaLiJeZavrsioPranjeZubaSaSisaljkom())
        {
            Hand.SetActive(false);
            HandSisaljka.SetActive(true);
        }
        else if (!DaLiJeZavrsioPranjeZubaSaCetkicom())
        {
            Hand.SetActive(true);
            HandSisaljka.SetActive(false);
        }
        else
        {
            DeactivateHand();
        }
    }

    public GameObject rukaClose;

    public GameObject Hand, HandSisaljka;

    private bool activateHand;

    private void DeactivateHand()
    {
        HandSisaljka.SetActive(false);
        Hand.SetActive(false);
    }

    private bool whichAnim; 

    /// <summary>
    /// Alternates two hints: when whichAnim is false a hint hand shows for 5 s, and when it is true
    /// the tool plays its own animation for 4 s. The flag survives restarts, so a restarted loop
    /// resumes with the other hint.
    /// </summary>
    private System.Collections.IEnumerator ScheduleHandActivation()
    {
        // timeStep is zeroed before the first wait, so the 5 s initializer never delays anything
        // and the shared wait inside the loop is 0 as well.
        timeStep = 0;
		yield return new WaitForSeconds(timeStep);
		timeStep = 0;
        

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
                //ostan 5 sekundi
                yield return new WaitForSeconds(5);
                DeactivateHand();
            }
            else
            {
                whichAnim = false;
                yield return new WaitForSeconds(4);
                ZavrsiAnimacijuCetkice();

            }

            ///Opshti vajting 
            yield return new WaitForSeconds(timeStep);

            if (!whichAnim)
            {
                ActivateHand();
            }
            else
            {
                    AnimirajCetkicu();
                    

            }
        }

    }

	void DeactivateHandAndStopSchedule()
	{
		StopCoroutine("ScheduleHandActivation");

		DeactivateHand();

        ZavrsiAnimacijuCetkice();
	}

	float timeStep = 5f;

	#region ANIMACIJAS

	public void AnimirajCetkicu()
    {
        if (!DaLiJeZavrsioPranjeZubaSaSisaljkom())
        {
            // Enabling the animator plays the tool's hint motion; ZavrsiAnimacijuCetkice turns it
            // off again.
            SisaljkaCelaTransform.gameObject.GetComponent<Animator>().enabled = true;
            SisaljkaCelaTransform.gameObject.GetComponent<Animator>().SetBool("param", false);
        }
        else if (!DaLiJeZavrsioPranjeZubaSaCetkicom())
        {
            CetkicaCelaTransform.gameObject.GetComponent<Animator>().enabled = true;
            CetkicaCelaTransform.gameObject.GetComponent<Animator>().SetBool("param", false);
        }
        else
        {
            ZavrsiAnimacijuCetkice();
        }

    }
    public void ZavrsiAnimacijuCetkice()
    {


        CetkicaCelaTransform.gameObject.GetComponent<Animator>().SetBool("param", true);
        CetkicaCelaTransform.gameObject.GetComponent<Animator>().enabled = false;

        SisaljkaCelaTransform.gameObject.GetComponent<Animator>().SetBool("param", true);
        SisaljkaCelaTransform.gameObject.GetComponent<Animator>().enabled = false;


        // Disabling an Animator leaves its last pose on the children, so each animated child is
        // reset to its rest pose by hand.
        SisaljkaCelaTransform.GetChild(0).transform.localPosition = new Vector3(0, 0, 0);
        SisaljkaCelaTransform.GetChild(0).transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));

        CetkicaCelaTransform.GetChild(0).transform.localPosition = new Vector3(0, 0, 0);
        CetkicaCelaTransform.GetChild(0).transform.localRotation = Quaternion.Euler(new Vector3(350.981f, 25.5979f, 8.2115f));

    }

    public Animator dugmeBackAnimator;
    private void AnimirajDugmeBack()
    {
        dugmeBackAnimator.SetBool("treperiDugme", true);
        StartCoroutine("UgasiAnimaciju");
    }

    /// <summary>
    /// The back button blinks for 3 s, rests for 6 s and restarts itself, a 9 s cycle that runs
    /// until it is stopped by name.
    /// </summary>
    private IEnumerator UgasiAnimaciju()
    {
        yield return new WaitForSeconds(3);
        dugmeBackAnimator.SetBool("treperiDugme", false);
        yield return new WaitForSeconds(6);
        AnimirajDugmeBack();
    }

    #endregion



    private void UnistiPenu()
    {
        if (drzacPene.childCount > 0)
        {

            // Destroy takes effect at the end of the frame, so childCount stays constant during
            // the loop and every child is visited.
            for (int i = 0; i < drzacPene.childCount; i++)
            {
                GameObject.Destroy(drzacPene.GetChild(i).gameObject);
            }
        }
    }

    /// <summary>
    /// Returns the name of the object hit within 30 units, or an empty string when nothing is hit.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hitInfo;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hitInfo, 30f))
        {
            return hitInfo.transform.name;
        }
        return string.Empty;
    }

}
