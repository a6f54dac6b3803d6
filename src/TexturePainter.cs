/*
 * Paints makeup onto a character by spawning sprite prefabs under brushContainer and
 * brushContainerGlitter. Each sprite is placed at the UV coordinate found by raycasting from a
 * chosen Transform through the face mesh. UzetaCetka turns a brush name into a type and an index;
 * PostaviCetku and PostaviBojuCetke then pick the ray origins, the color and the glitter flag.
 * While the mouse is held, Update hands each frame to DoAction, DoActionTus or
 * PodesiPozicijuTribala, chosen by four static flags. On release, SaveTextureToFile renders each
 * container through its own camera and copies the result into novaTekstura or novaTeksturaGlitter,
 * then destroys the sprites. The animator integer brojkaDeoGlave and the PreIdle coroutine play
 * reactions and sounds between strokes.
 */
using System;
using System.Collections;
using UnityEngine;

public class TexturePainter : MonoBehaviour
{
    /// <summary>
    /// Indexed by the zero-based brush index, after UzetaCetka subtracts one from the name's
    /// suffix. A true entry turns glitterUpaljen on for tip 0. The array needs an entry for every
    /// suffix that a brush name can carry.
    /// </summary>
    public bool[] imaGlitterSenke;
    /// <summary>
    /// Same rule as imaGlitterSenke, but read for tips 2 and 12.
    /// </summary>
    public bool[] imaGlitterKarmin;
    /// <summary>
    /// Holds the companion sprites spawned next to every stroke. virtuCameraGlitter renders this
    /// container into canvasTextureGlitter.
    /// </summary>
    public Transform brushContainerGlitter;
    /// <summary>
    /// Holds the collider name hit at mouse-down. It is compared with the name hit at mouse-up, so
    /// KlikNa3DObjekat fires only when press and release land on the same object.
    /// </summary>
    private string rez3dKamera;

    /// <summary>
    /// Update checks these in the order puder, farbanje, tribal, tus. Only the first flag that is
    /// true acts in a given frame.
    /// </summary>
    public static bool puderAktivan, farbanjeAktivno, tusAktivan, tribalAktivno;

    /// <summary>
    /// Ray origins. vrhCetke serves HitTestUVPosition and HitTestUVPositionZaTus; the other three
    /// are read only by the tip 5 hit tests.
    /// </summary>
    public Transform vrhCetke, vrhCetke2,vrhCetkeDesno,vrhCetkeLevo;
    /// <summary>
    /// Indexed by brojCetke. vrhTrepavice is read at brojCetke through brojCetke+3, so it needs at
    /// least brojCetke+4 entries.
    /// </summary>
    public Transform[] vrhoviCetkeSenka, vrhoviCetkeRumenilo, vrhoviCetkeRuz,vrhTrepavice;
    public Transform vrhBrisanje,vrhPuder;
    public Color[] bojeCetkeSenka, bojeCetkeRumenilo, bojeCetkeRuz, bojeCetkeTrepavica;
    /// <summary>
    /// Holds 0 to 5 or 12, as chosen by UzetaCetka. DoAction, PreIdle and both color and origin
    /// setup branch on it.
    /// </summary>
    private int tipCetke;
    private int brojCetke;

    public GameObject brushSingle;
    public Texture2D novaTekstura;
    public Texture2D novaTeksturaGlitter;
    public Material finalniMat;

    public Transform dugme;
    public GameObject brushCursor;
    public Transform brushContainer;
    public Camera sceneCamera, canvasCam;
    /// <summary>
    /// ReadPixels copies a square of this side from the active RenderTexture. The square must fit
    /// inside canvasTexture, canvasTextureGlitter, novaTekstura and novaTeksturaGlitter.
    /// </summary>
    public int textureSize = 1024;
    /// <summary>
    /// DoAction scales sprites by this value and sets brushColor.a to twice it. For example, the
    /// default 1 gives alpha 2.
    /// </summary>
    private float brushSize = 1;
    public Sprite cursorPaint;
    public Sprite cursorDecal;
    public RenderTexture canvasTexture, canvasTextureGlitter;
    public Material baseMaterial;
    private Painter_BrushMode mode;
    private Color brushColor;
    private int brushCounter;
    private int MAX_BRUSH_COUNT = 1000;
    /// <summary>
    /// DoAction returns early while this is true, and ShowCursor clears it. UpdateBrushCursor hides
    /// the cursor while it is set.
    /// </summary>
    private bool saving;
    /// <summary>
    /// Static, so the value outlives this component. Start sets 4 or -1. The value 4 makes
    /// PodesiMaske hide celaMaska, makes SaveTextureToFile stop before baking, and makes
    /// SacuvajNaKraju clear the sprites first.
    /// </summary>
    public static int tipAktivneSminke = -1;
    public Animator zechicaAnimator;
    /// <summary>
    /// Index of the maskeSminka entry that UkljuciBrisanje hid, or 3 when it hid none.
    /// IskljuciBrisanje restores only indexes below 3.
    /// </summary>
    private int kojaSminka = 3;

    /// <summary>
    /// False from brush pickup until release. Update calls PustioCetku and starts the bake only
    /// when the button comes up while this is false.
    /// </summary>
    private bool idle = true;
    /// <summary>
    /// Every hit test overwrites this with the vector from sceneCamera to the ray origin. The
    /// initial value is never used as a ray direction.
    /// </summary>
    private Vector3 pomocniSmer = new Vector3(0.0f, 0.005f, 1.0f);

    public GameObject podesavanjeKolajdera,drugiKolajderi;

    /// <summary>
    /// Set by UkljuciBrisanje. At the end of SaveTextureToFile it decides whether IskljuciBrisanje
    /// runs to bring the hidden mask back.
    /// </summary>
    private bool poceoBrisanje;
    public GameObject[] maskeSminka, maskeKapci, maskeObrazi;

    public Material bubuljiceMat;

    /// <summary>
    /// Decides the color of the companion sprite in DoAction and PoceoTribal: black when true,
    /// white when false. Most brush choices overwrite it, so the default true matters only before
    /// the first pickup.
    /// </summary>
    public static bool glitterUpaljen=true;

    /// <summary>
    /// Created by PoceoTribal and moved every held frame by PodesiPozicijuTribala, which
    /// dereferences both without a null check.
    /// </summary>
    GameObject brushObjTribal, brushObjTribalGlitter;

    public Camera HudCamera;

    /// <summary>
    /// Set by KlikNa3DObjekat to a value from 0 to 3. The udarac branch of PreIdle reads it to pick
    /// a reaction.
    /// </summary>
    private int brojDela;

    /// <summary>
    /// Hides celaMaska in mode 4 and shows it otherwise. It then shows maskeObrazi[1] and hides
    /// [0], reversing the swap UzetaCetka makes for CetkaRumenilo. SaveTextureToFile calls it right
    /// after the main bake.
    /// </summary>
    public void PodesiMaske()
    {

        Debug.Log("PodesiMaske:   "+tipAktivneSminke);
        if (tipAktivneSminke == 4)
        {
            celaMaska.SetActive(false);
        }
        else
        {
            celaMaska.SetActive(true);
        }

        maskeObrazi[0].SetActive(false);
        maskeObrazi[1].SetActive(true);
    }

    /// <summary>
    /// Enters erase mode. It hides celaMaska, marks poceoBrisanje, and hides the first active entry
    /// of maskeSminka[0..2]. It stores that entry's index, or 3 if none is active, so
    /// IskljuciBrisanje can restore exactly that mask.
    /// </summary>
    private void UkljuciBrisanje()
    {
        Debug.Log("UkljuciBrisanje Tip Cetke:  " + tipAktivneSminke);
        if (tipAktivneSminke == 4)
        {
            celaMaska.SetActive(false);
        }
        else
        {
            celaMaska.SetActive(false);
        }
        poceoBrisanje = true;
        
        // Checked in order 0, 1, 2. If several masks are active, only the first is hidden and
        // remembered; the others stay visible.
        if (maskeSminka[0].activeInHierarchy)
        {
            kojaSminka = 0;
            maskeSminka[0].SetActive(false);
            
        }else if (maskeSminka[1].activeInHierarchy)
        {
            kojaSminka = 1;
             maskeSminka[1].SetActive(false);
            
        }else if (maskeSminka[2].activeInHierarchy)
        {
            kojaSminka = 2;
            maskeSminka[2].SetActive(false);
            
            
        }
        else
        {
            kojaSminka = 3;
        }
    }

    /// <summary>
    /// Brings back the single mask UkljuciBrisanje hid. It leaves kojaSminka unchanged, so a
    /// repeated call reactivates the same mask.
    /// </summary>
    private void IskljuciBrisanje()
    {
        
        poceoBrisanje = false;
        if (kojaSminka < 3)
        {
            maskeSminka[kojaSminka].SetActive(true);
        }
    }

    private void Start()
    {
        // spa salon direktno iz dijaloga za bubuljice, inace obicno sminkanje
        tipAktivneSminke = Konstante.spaSalonDirektno ? 4 : -1;
        Konstante.spaSalonDirektno = false;
    }

    private void OnDisable()
    {
    }

   

    /// <summary>
    /// Turns a brush name into a type, a one-based number and an animator value, then calls
    /// PostaviCetku with a zero-based index. For example, "CetkaSenka3" gives Substring(10) = "3",
    /// so rBroj 3 becomes index 2. A suffix that is not an integer makes int.Parse throw a
    /// FormatException. A name that matches no branch leaves tip 0 and rBroj 0, so the index
    /// becomes -1 and vrhoviCetkeSenka[-1] throws.
    /// </summary>
    public void UzetaCetka(string imeCetke)
    {
        idle = false;
        drugiKolajderi.SetActive(false);
        podesavanjeKolajdera.SetActive(true);
        // PreIdle ends by setting brojkaDeoGlave to 4. Stopping it here keeps the value this
        // method sets from being reset by a reaction still in progress. The stop by name works
        // because PreIdle is always started by its string name.
        StopCoroutine("PreIdle");

        int tip = 0;

        int rBroj=0;

        int brojardelaglave=0;

        // The Contains checks match names that have a numeric suffix. The prefix lengths 10, 13
        // and 8 passed to Substring must equal the lengths of "CetkaSenka", "CetkaRumenilo" and
        // "CetkaRuz".
        if (imeCetke.Contains("CetkaSenka"))
        {
            rBroj = int.Parse(imeCetke.Substring(10));
            tip = 0;
            brojardelaglave = 0;
        }
        else if (imeCetke.Contains("CetkaRumenilo"))
        {
            glitterUpaljen = false;
            rBroj = int.Parse(imeCetke.Substring(13));
            tip = 1;
            brojardelaglave = 1;
            maskeObrazi[0].SetActive(true);
            maskeObrazi[1].SetActive(false);
        }
        else if (imeCetke.Contains("CetkaRuz"))
        {
            rBroj = int.Parse(imeCetke.Substring(8));

            // Random.Range with int bounds returns 0 to 99, so tips 2 and 12 each come up for half
            // the values. In this class both tips paint the same way and differ only in the
            // animator value.
            int rucica = UnityEngine.Random.Range(0, 100);
            if (rucica < 50)
            {
                brojardelaglave = 2;
                tip = 2;
            }
            else
            {
                tip = 12;
                brojardelaglave = 12;
            }
            
        }
        else if (imeCetke == "CetkaSkidanje")
        {
            glitterUpaljen = false;
            rBroj = 0;
            tip = 3;
            brojardelaglave = 3;
        }
        else if (imeCetke == "CetkaPuder")
        {
            glitterUpaljen = false;
            rBroj = 0;
            tip = 4;
            brojardelaglave = 4;
        }
        else if (imeCetke.Contains("Krastavac"))
        {
            glitterUpaljen = false;
            rBroj = 1;
            tip = 5;
            brojardelaglave = 5;
        }
        else if(imeCetke == "cetkica_spa")
        {
            // Disables the BoxColliders on every stamped sprite so nothing blocks the new stroke.
            // tus_spa_salon re-enables them because DoActionTus needs colliders to hit and destroy
            // sprites. Here rBroj 1 becomes index 0; for tus, 2 becomes index 1, which shifts the
            // four vrhTrepavice origins by one.
            UpaliUgasiKolajdereZaMaskuZaSpaSalon(false);
            glitterUpaljen = false;
            rBroj = 1;
            tip = 5;
            brojardelaglave = 13;
        }
        else if (imeCetke == "tus_spa_salon")
        {
            glitterUpaljen = false;
            rBroj = 2;
            tip = 5;
            brojardelaglave = 13;
            UpaliUgasiKolajdereZaMaskuZaSpaSalon(true);
        }

        zechicaAnimator.SetInteger("brojkaDeoGlave", brojardelaglave);
        // Converts the one-based number to an array index. It also applies to the fixed values, so
        // CetkaSkidanje and CetkaPuder end up with -1, which their branches never use as an index.
        rBroj -= 1;
        PostaviCetku(tip, rBroj);

    }

    /// <summary>
    /// Chooses brushColor and glitterUpaljen from the tip and index. Tip 0 also swaps which of
    /// maskeKapci[0] and [1] is visible, depending on the glitter entry. Tips 3 and 4 get white and
    /// leave glitterUpaljen as it is; UzetaCetka has already cleared it for them.
    /// </summary>
    private void PostaviBojuCetke(int tip, int rBroj)
    {
        if (tip == 0)
        {
            if (imaGlitterSenke[rBroj])
            {
                glitterUpaljen = true;
                maskeKapci[0].SetActive(true);
                maskeKapci[1].SetActive(false);
                
            }
            else
            {
                glitterUpaljen = false;
                maskeKapci[0].SetActive(false);
                maskeKapci[1].SetActive(true);
            }
            brushColor = bojeCetkeSenka[rBroj];
        }
        else if (tip == 1)
        {
            brushColor = bojeCetkeRumenilo[rBroj];
        }
        else if (tip == 2 || tip==12)
        {
            if (imaGlitterKarmin[rBroj])
            {
                glitterUpaljen = true;
            }
            else
            {
                glitterUpaljen = false;
            }
            brushColor = bojeCetkeRuz[rBroj];
        }
        else if (tip == 5)
        {
            glitterUpaljen = false;
            brushColor = bojeCetkeTrepavica[0];
        }
        else
        {
            brushColor = Color.white;
        }
    }
    /// <summary>
    /// Stores the tip and index and points vrhCetke, plus three more origins for tip 5, at the
    /// Transforms the hit tests will cast from. Tip 0 indexes above 17 start a tribal at once. For
    /// example, "CetkaSenka19" gives index 18, which loads Tribal19. Erasing (tip 3) also switches
    /// the masks here. The color is chosen last.
    /// </summary>
    private void PostaviCetku(int tip, int rBroj)
    {

        Debug.Log("PostaviCetku : " + tip + " rb: " + rBroj);
        tipCetke = tip;
        brojCetke = rBroj;

        if (tipCetke == 0)
        {
            vrhCetke = vrhoviCetkeSenka[brojCetke];
            if (brojCetke > 17)
            {
                // glitterUpaljen is set before PoceoTribal because PoceoTribal reads it to color
                // the glitter copy. PostaviBojuCetke later sets it again from the same array
                // entry.
                if (imaGlitterSenke[brojCetke])
                {
                    glitterUpaljen = true;
                    
                }
                else
                {
                    glitterUpaljen = false;
                }
                PoceoTribal(brojCetke);
            }
        }
        else if (tipCetke == 1)
        {
            vrhCetke = vrhoviCetkeRumenilo[brojCetke];
        }
        else if (tipCetke == 2 || tipCetke == 12)
        {
            vrhCetke = vrhoviCetkeRuz[brojCetke];
        }
        else if (tipCetke == 3)
        {
            vrhCetke = vrhBrisanje;
            UkljuciBrisanje();
        }
        else if (tipCetke == 4)
        {
            vrhCetke = vrhPuder;            
        }
        else if (tipCetke == 5)
        {
            // Reads four consecutive origins for the four tus probes used by DoActionTus.
            vrhCetke = vrhTrepavice[brojCetke];
            vrhCetke2 = vrhTrepavice[brojCetke+1];
            vrhCetkeDesno = vrhTrepavice[brojCetke + 2];
            vrhCetkeLevo = vrhTrepavice[brojCetke + 3];
        }

        PostaviBojuCetke(tipCetke, brojCetke);
    }


    void Update()
    {
        if (Input.GetKeyUp(KeyCode.A))
        {
        }
        // Any of these three overlays being active blocks all pointer handling, including the
        // mouse-up bake.
        if(ShareEkran.activeInHierarchy)
        {
            return;
        }
        if (makeUpDijalog1.activeInHierarchy)
        {
            return;
        }
        if (makeUpDijalog2.activeInHierarchy)
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {

            // Each unblocked press hides slushanjeObjekat before the raycast result is recorded.
            UgasiSlusanje("aaa");
            //kamera za proveru
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
        }

        if (Input.GetMouseButtonUp(0))
        {
            if(!idle)
            {
                // PustioCetku starts PreIdle(false) before the bake coroutine starts. The bake
                // then waits one frame before it renders.
                PustioCetku();

                StartCoroutine("SaveTextureToFile");
                           
            }

            podesavanjeKolajdera.SetActive(false);
            drugiKolajderi.SetActive(true);


            //kamera za proveru
            string nst=RaycastFunct3DCamera(Input.mousePosition);

            // When both raycasts miss, both names are empty and equal. KlikNa3DObjekat matches no
            // name with that, so nothing happens.
            if (nst == rez3dKamera)
            {
                KlikNa3DObjekat(nst);
            }
        }

        // Runs every frame while the button is held, including the frame of the press.
        if (Input.GetMouseButton(0))
        {
            if(puderAktivan)
            {
                ProveriPuder();
            }
            else if(farbanjeAktivno)
            {
                DoAction();
            }
            else if(tribalAktivno)
            {
                PodesiPozicijuTribala();
            }
            else if(tusAktivan)
            {
                DoActionTus();
            }          

        }

    }

    /// <summary>
    /// Loads the prefab named "Tribal" plus broj+1 from Resources and places it at the mouse
    /// position in HudCamera world space with z 0. A second copy goes 20 units to the right under
    /// brushContainerGlitter, tinted black when glitter is on and white otherwise. If the prefab is
    /// missing, Resources.Load returns null and Instantiate fails.
    /// </summary>
    private void PoceoTribal(int broj)
    {
        idle = false;
        zechicaAnimator.SetInteger("brojkaDeoGlave", 13);
        Debug.Log("pocinje tribal");
        int tbr = broj + 1;
        Vector3 mousePosTribal;
        mousePosTribal = HudCamera.ScreenToWorldPoint(Input.mousePosition);
        mousePosTribal.z = 0;
        brushObjTribal = (GameObject)Instantiate(Resources.Load("TexturePainter-Instances/Tribal" +tbr.ToString()), mousePosTribal, Quaternion.identity);
        brushObjTribal.transform.parent = brushContainer;

        // PodesiPozicijuTribala applies the same +20 x offset. The two values must stay equal or
        // the copy drifts from its original when dragged.
        Vector3 mousePosTribal2 = new Vector3(mousePosTribal.x + 20, mousePosTribal.y, 0);

        if (glitterUpaljen)
        {
            brushObjTribalGlitter = (GameObject)Instantiate(Resources.Load("TexturePainter-Instances/Tribal" + tbr.ToString()), mousePosTribal2, Quaternion.identity);
            brushObjTribalGlitter.transform.parent = brushContainerGlitter;
            brushObjTribalGlitter.transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.black;
        }
        else 
        {
            brushObjTribalGlitter = (GameObject)Instantiate(Resources.Load("TexturePainter-Instances/Tribal" + tbr.ToString()), mousePosTribal2, Quaternion.identity);
            brushObjTribalGlitter.transform.parent = brushContainerGlitter;
            brushObjTribalGlitter.transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.white;
        }
        
        
    }

    /// <summary>
    /// Moves both tribal objects to the current mouse position in HudCamera space every held frame.
    /// The glitter copy keeps its 20-unit x offset, and z is forced to 0 as at creation.
    /// </summary>
    private void PodesiPozicijuTribala()
    {
        Vector3 mousePosTribal;
        mousePosTribal = HudCamera.ScreenToWorldPoint(Input.mousePosition);
        brushObjTribal.transform.position = new Vector3(mousePosTribal.x, mousePosTribal.y, 0);

        brushObjTribalGlitter.transform.position=new Vector3(mousePosTribal.x+20, mousePosTribal.y, 0);
    }

    /// <summary>
    /// Maps a collider name to brojDela and restarts PreIdle(true). Any other name, including the
    /// empty string, leaves brojDela and the coroutine untouched.
    /// </summary>
    private void KlikNa3DObjekat(string imeObjekta)
    {
        if (imeObjekta == "LevoOkoColl")
        {
            brojDela = 1;
            this.StopCoroutine("PreIdle");
            this.StartCoroutine("PreIdle", true);
        }
        else if (imeObjekta == "DesnoOkoColl")
        {
            brojDela = 0;
            this.StopCoroutine("PreIdle");
            this.StartCoroutine("PreIdle", true);
        }
        else if (imeObjekta == "GlavaCelaColl")
        {
            brojDela = 2;
            this.StopCoroutine("PreIdle");
            this.StartCoroutine("PreIdle", true);
        }

        else if (imeObjekta == "ZubiCeliColl")
        {
            brojDela = 3;
            this.StopCoroutine("PreIdle");
            this.StartCoroutine("PreIdle", true);
        }
    }

    /// <summary>
    /// Casts from Camera.main through the given screen point and returns the name of the first
    /// transform hit within 30 units, or an empty string on a miss. Update compares these names
    /// between press and release.
    /// </summary>
    private string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hit;

        Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * (4.71f));

        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }

        return string.Empty;
    }

    /// <summary>
    /// Starts the post-stroke reaction by string name so that the later StopCoroutine("PreIdle")
    /// calls can cancel it.
    /// </summary>
    private void PustioCetku()
    {
        idle = true;
        StartCoroutine("PreIdle",false);
    }
    /// <summary>
    /// Cancels any pending reaction and shows slushanjeObjekat, unless ShareEkran is open.
    /// </summary>
    public void UkljuciSlusanje(string pom)
    {
        this.StopCoroutine("PreIdle");
        if(!ShareEkran.activeInHierarchy)
        {
            slushanjeObjekat.SetActive(true);
        }
        
    }
    public void PustiIdle(string pom)
    {
        zechicaAnimator.SetInteger("brojkaDeoGlave", 4);
    }

    public void ZaustaviCekanje(int stanje)
    {

    }

    public void UgasiSlusanje(string nesto)
    {
        slushanjeObjekat.SetActive(false);
    }
    /// <summary>
    /// Waits the given number of seconds, then asks the KontrolaZvuka singleton to play the sound
    /// with that index.
    /// </summary>
    IEnumerator pustiSakasnjenje(int zvuk,float kasnjenje)
    {
        yield return new WaitForSeconds(kasnjenje);
        KontrolaZvuka.kontrolaZvuka.PustiZvuk(zvuk);
    }

    /// <summary>
    /// With udarac false, it reacts to the stroke just finished: tipCetke picks the animator value,
    /// the sounds and the wait. With udarac true, it sets 4, waits 0.1 s, and reacts to the part
    /// chosen by brojDela. Both paths then wait cekanje, set brojkaDeoGlave back to 4 and unload
    /// unused assets. A tipCetke or brojDela outside the listed values keeps cekanje at 1 and sets
    /// nothing beforehand.
    /// </summary>
    IEnumerator PreIdle(bool udarac)
    {
        float cekanje = 1;


        if (udarac==false)
        {

            if (tipCetke == 0)
            {
                zechicaAnimator.SetInteger("brojkaDeoGlave", 7);
                this.StopCoroutine("pustiSakasnjenje");
                this.StartCoroutine(pustiSakasnjenje(7,0.5f));
                int rndZvuk = UnityEngine.Random.Range(0, 100);
                if (rndZvuk < 50)
                {
                    this.StopCoroutine("pustiSakasnjenje");
                    this.StartCoroutine(pustiSakasnjenje(17, 0));
                }
                else
                {
                    this.StopCoroutine("pustiSakasnjenje");
                    this.StartCoroutine(pustiSakasnjenje(18, 0));
                }
                cekanje = 2;
            }
            else if (tipCetke == 1)
            {
                // Half the values, 0 to 49, give the same reaction as tip 0 with a 2 s wait. The
                // rest give value 8 and sound 15 with a 1.33 s wait.
                int rndIgra = UnityEngine.Random.Range(0, 100);
                if (rndIgra < 50)
                {
                    zechicaAnimator.SetInteger("brojkaDeoGlave", 7);
                    this.StopCoroutine("pustiSakasnjenje");
                    this.StartCoroutine(pustiSakasnjenje(7, 0.5f));
                    int rndZvuk = UnityEngine.Random.Range(0, 100);
                    if (rndZvuk < 50)
                    {
                        this.StopCoroutine("pustiSakasnjenje");
                        this.StartCoroutine(pustiSakasnjenje(17, 0));
                    }
                    else
                    {
                        this.StopCoroutine("pustiSakasnjenje");
                        this.StartCoroutine(pustiSakasnjenje(18, 0));
                    }
                    cekanje = 2;
                }
                else
                {
                    zechicaAnimator.SetInteger("brojkaDeoGlave", 8);
                    this.StopCoroutine("pustiSakasnjenje");
                    this.StartCoroutine(pustiSakasnjenje(15, 0));
                    cekanje = 1.33f;
                }
                
            }
            else if (tipCetke == 2 || tipCetke == 12)
            {
                zechicaAnimator.SetInteger("brojkaDeoGlave", 8);
                this.StopCoroutine("pustiSakasnjenje");
                this.StartCoroutine(pustiSakasnjenje(15, 0));
                cekanje = 1.33f;
            }
            else if (tipCetke == 3)
            {
                zechicaAnimator.SetInteger("brojkaDeoGlave", 7);
                this.StopCoroutine("pustiSakasnjenje");
                this.StartCoroutine(pustiSakasnjenje(7, 0.5f));
                int rndZvuk = UnityEngine.Random.Range(0, 100);
                if (rndZvuk < 50)
                {
                    this.StopCoroutine("pustiSakasnjenje");
                    this.StartCoroutine(pustiSakasnjenje(17, 0));
                }
                else
                {
                    this.StopCoroutine("pustiSakasnjenje");
                    this.StartCoroutine(pustiSakasnjenje(18, 0));
                }
                cekanje = 2;
            }
            else if (tipCetke == 4)
            {
                zechicaAnimator.SetInteger("brojkaDeoGlave", 8);

                this.StopCoroutine("pustiSakasnjenje");
                this.StartCoroutine(pustiSakasnjenje(15, 0));
                cekanje = 1.33f;
            }
            else if (tipCetke == 5)
            {
                zechicaAnimator.SetInteger("brojkaDeoGlave", 7);
                this.StopCoroutine("pustiSakasnjenje");
                this.StartCoroutine(pustiSakasnjenje(7, 0.5f));
                int rndZvuk = UnityEngine.Random.Range(0, 100);
                if (rndZvuk < 50)
                {
                    this.StopCoroutine("pustiSakasnjenje");
                    this.StartCoroutine(pustiSakasnjenje(17, 0));
                }
                else
                {
                    this.StopCoroutine("pustiSakasnjenje");
                    this.StartCoroutine(pustiSakasnjenje(18, 0));
                }
                cekanje = 2;
            }
        }
        else
        {
            zechicaAnimator.SetInteger("brojkaDeoGlave", 4);
            yield return new WaitForSeconds(0.10f);
            if (brojDela == 0)
            {
                zechicaAnimator.SetInteger("brojkaDeoGlave", 55);
                this.StartCoroutine(pustiSakasnjenje(6, 0.1f));
                cekanje = 0.5f;
            }
            else if (brojDela == 1)
            {
                zechicaAnimator.SetInteger("brojkaDeoGlave", 6);
                this.StartCoroutine(pustiSakasnjenje(6,0.1f));
                cekanje = 0.5f;
            }
            else if(brojDela == 2)
            {
                zechicaAnimator.SetInteger("brojkaDeoGlave", 10);

                KontrolaZvuka.kontrolaZvuka.PustiZvuk(8);
                 this.StopCoroutine("pustiSakasnjenje");

                // Values 0 to 32 pick sound 10, 33 to 65 pick 11, and 66 to 99 pick 12: 33, 33 and
                // 34 chances out of 100.
                int brojGlavicaZvuk = UnityEngine.Random.Range(0, 100);

                if (brojGlavicaZvuk < 33)
                {
                    this.StartCoroutine(pustiSakasnjenje(10, 0.2f));
                }
                else if (brojGlavicaZvuk < 66)
                {
                    this.StartCoroutine(pustiSakasnjenje(11, 0.2f));
                }
                else
                {
                    this.StartCoroutine(pustiSakasnjenje(12, 0.2f));
                }
                cekanje = 1.5f;
            }
            else if(brojDela == 3)
            {
                zechicaAnimator.SetInteger("brojkaDeoGlave", 9);
                this.StopCoroutine("pustiSakasnjenje");
                this.StartCoroutine(pustiSakasnjenje(16, 0.3f));
                cekanje = 0.5f;
            }

        }

        // The total delay includes the earlier 0.1 s on the udarac path. For example, brojDela 2
        // returns to 4 after 0.1 + 1.5 = 1.6 s.
        yield return new WaitForSeconds(cekanje);
        zechicaAnimator.SetInteger("brojkaDeoGlave", 4);
        Resources.UnloadUnusedAssets();
        
    }

        
    private void ProveriPuder()
    {
       
    }

    /// <summary>
    /// Stamps one stroke step per held frame. It raycasts from vrhCetke to find the UV, spawns the
    /// main sprite under brushContainer and a companion under brushContainerGlitter, and adjusts
    /// color, scale and prefab by tipCetke. While saving is set, nothing is stamped.
    /// </summary>
    private void DoAction()
    {
        if (saving) return;
        // brojac only grows. Each frame where it is a multiple of 10 is skipped, so 9 frames in 10
        // stamp.
        brojac++;

        if(brojac % 10 == 0)
        {
            return;
        }
        // set brush's drawing state
        Vector3 uv = Vector3.zero;

        if (HitTestUVPosition(ref uv))
        {

            GameObject brushObj;
            if (mode == Painter_BrushMode.PAINT)
            {
                if (tipCetke == 3)
                {
                    brushObj = (GameObject)Instantiate(Resources.Load("TexturePainter-Instances/BrushEntityBrisanje"));
                }
                else if(tipCetke==5)
                {                   
                    brushObj = (GameObject)Instantiate(Resources.Load("TexturePainter-Instances/BrushEntityTrepavice"));
                    brushObj.GetComponent<SpriteRenderer>().color = brushColor;
                    // Every second stamping frame moves bubuljiceMat's alpha toward 0 by
                    // Time.deltaTime. At 60 fps, alpha 1 becomes about 1 - 1/60 ≈ 0.983 per step.
                    if (brojac % 2 == 0)
                    {
                        Color c = bubuljiceMat.color;
                        bubuljiceMat.color = Color.Lerp(bubuljiceMat.color, new Color(c.r, c.g, c.b, 0), Time.deltaTime);
                    }
                    

                }
                else
                {
                    brushObj = (GameObject)Instantiate(Resources.Load("TexturePainter-Instances/BrushEntity"));
                    brushObj.GetComponent<SpriteRenderer>().color = brushColor;
                }

            }
            else
            {
                brushObj = (GameObject)Instantiate(Resources.Load("TexturePainter-Instances/DecalEntity"));
            }

            // The sprite above already copied brushColor, because Color is a struct. So this
            // alpha, brushSize × 2, only reaches sprites spawned on later calls. The same holds
            // for the alpha 1 set for tip 3.
            brushColor.a = brushSize * 2;
            brushObj.transform.parent = brushContainer;


            // Scales by tip: erase 2, tip 5 a fixed 0.05 × 0.05, lipstick 3 × brushSize,
            // everything else brushSize. Erase forces z to 0; the others use uv, whose z is
            // already 0.
            if (tipCetke == 3)
            {
                brushColor.a = 1;
                brushObj.transform.localPosition = new Vector3(uv.x, uv.y, 0);
                brushObj.transform.localScale = Vector3.one * 2;
                brushObj.transform.GetChild(0).GetComponent<SpriteRenderer>().color=Color.white;
            }
            else if(tipCetke==5)
            {
                brushObj.transform.localPosition = uv;
                brushObj.transform.localScale = new Vector3(0.05f,0.05f,1);
            }
            else if (tipCetke == 2 || tipCetke == 12)
            {
                brushObj.transform.localPosition = uv;
                brushObj.transform.localScale = Vector3.one * brushSize*3;
            }
            else
            {
                brushObj.transform.localPosition = uv;
                brushObj.transform.localScale = Vector3.one * brushSize;
            }

            // Picks the companion sprite. Erase comes first and always gives white. Glitter gives
            // black. Tip 5 reaches its own branch only because PostaviBojuCetke clears
            // glitterUpaljen for tip 5.
            if (tipCetke == 3)
            {
                GameObject g = (GameObject)Instantiate(Resources.Load("TexturePainter-Instances/BrushEntityBrisanjeGlitter"));
                g.transform.parent = brushContainerGlitter;
                g.transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.white;
                g.transform.localPosition = new Vector3(uv.x, uv.y, 0);
                g.transform.localScale = Vector3.one * 2;
            }
            else if(glitterUpaljen)
            {
                GameObject g = (GameObject)Instantiate(Resources.Load("TexturePainter-Instances/BrushEntityBrisanjeGlitter"));
                g.transform.parent = brushContainerGlitter;
                g.transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.black;
                g.transform.localPosition = uv;
                g.transform.localScale = Vector3.one * 2;
            }else if (tipCetke == 5)
            {
                GameObject g = (GameObject)Instantiate(Resources.Load("TexturePainter-Instances/BrushEntityBrisanjeTrepavice"));
                g.transform.parent = brushContainerGlitter;
                g.transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.white;
                g.transform.localPosition = uv;
                g.transform.localScale = new Vector3(0.05f, 0.05f, 1);
            }              
            else
            {
                GameObject g = (GameObject)Instantiate(Resources.Load("TexturePainter-Instances/BrushEntityBrisanjeGlitter"));
                g.transform.parent = brushContainerGlitter;
                g.transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.white;
                g.transform.localPosition = uv;
                g.transform.localScale = Vector3.one * 2;
            }

        }

        // Counts every call that gets past the skip, including hit-test misses. SaveTexture resets
        // it to 0.
        brushCounter++;
        
    }

    /// <summary>
    /// Probe objects for DoActionTus, one pair per tus origin. Only the first object of each pair
    /// is moved there; the glitter object casts from wherever it currently sits.
    /// </summary>
    public GameObject objekatZaRayCast, objekatZaRayCastGlitter;
    public GameObject objekatZaRayCast2, objekatZaRayCastGlitter2;
    public GameObject objekatZaRayCastDesno,objekatZaRayCastGlitterDesno;
    public GameObject objekatZaRayCastLevo, objekatZaRayCastGlitterLevo;

    /// <summary>
    /// For each of the four tus origins, it finds the UV on the mesh and moves that origin's probe
    /// to it, z 0, in the probe's parent space. It casts along +z for up to 200 units, skipping
    /// layer 8. A hit whose collider name contains the main or glitter sprite name is destroyed.
    /// Instantiated objects get "(Clone)" appended, hence Contains. "BrushEntityBrisanjeTrepavice"
    /// does not contain "BrushEntityTrepavice", so each check matches only its own kind. Each probe
    /// removes at most one sprite per frame, and only sprites whose BoxColliders are enabled.
    /// </summary>
    private void DoActionTus()
    {
        
        // set brush's drawing state
        Vector3 uv = Vector3.zero;

        if (HitTestUVPositionZaTus(ref uv))
        {
            objekatZaRayCast.transform.localPosition = new Vector3(uv.x, uv.y,0);

            RaycastHit hit;
            int layerMask = 1 << 8;

            // This would cast rays only against colliders in layer 8.
            // But instead we want to collide against everything except layer 8. The ~ operator does this, it inverts a bitmask.
            layerMask = ~layerMask;



            Debug.DrawRay(objekatZaRayCast.transform.position, Vector3.forward, Color.yellow);
            if (Physics.Raycast(objekatZaRayCast.transform.position, Vector3.forward, out hit, 200, layerMask))
            {
                if (hit.collider.name.Contains("BrushEntityTrepavice"))
                {
                    Destroy(hit.transform.gameObject);
                }
               
            }

            if (Physics.Raycast(objekatZaRayCastGlitter.transform.position, Vector3.forward, out hit, 200, layerMask))
            {
                if (hit.collider.name.Contains("BrushEntityBrisanjeTrepavice"))
                {
                    Destroy(hit.transform.gameObject);
                }
               
            }
        }

        Vector3 uv2 = Vector3.zero;

        if (HitTestUVPositionZaTus2(ref uv2))
        {
            
            objekatZaRayCast2.transform.localPosition = new Vector3(uv2.x, uv2.y, 0);

            RaycastHit hit;
            int layerMask = 1 << 8;

            // This would cast rays only against colliders in layer 8.
            // But instead we want to collide against everything except layer 8. The ~ operator does this, it inverts a bitmask.
            layerMask = ~layerMask;

            Debug.DrawRay(objekatZaRayCast2.transform.position, Vector3.forward, Color.green);
            if (Physics.Raycast(objekatZaRayCast2.transform.position, Vector3.forward, out hit, 200, layerMask))
            {
                
                if (hit.collider.name.Contains("BrushEntityTrepavice"))
                {
                    Destroy(hit.transform.gameObject);
                }
                
            }

            if (Physics.Raycast(objekatZaRayCastGlitter2.transform.position, Vector3.forward, out hit, 200, layerMask))
            {
                
                if (hit.collider.name.Contains("BrushEntityBrisanjeTrepavice"))
                {
                    Destroy(hit.transform.gameObject);
                }
                
            }
        }







        Vector3 uvDesno = Vector3.zero;

        if (HitTestUVPositionZaTusDesno(ref uvDesno))
        {
           
            objekatZaRayCastDesno.transform.localPosition = new Vector3(uvDesno.x, uvDesno.y, 0);

            RaycastHit hit;
            int layerMask = 1 << 8;

            // This would cast rays only against colliders in layer 8.
            // But instead we want to collide against everything except layer 8. The ~ operator does this, it inverts a bitmask.
            layerMask = ~layerMask;

            Debug.DrawRay(objekatZaRayCastDesno.transform.position, Vector3.forward, Color.red);
            if (Physics.Raycast(objekatZaRayCastDesno.transform.position, Vector3.forward, out hit, 200, layerMask))
            {
                
                if (hit.collider.name.Contains("BrushEntityTrepavice"))
                {
                    Destroy(hit.transform.gameObject);
                }
                
            }

            if (Physics.Raycast(objekatZaRayCastGlitterDesno.transform.position, Vector3.forward, out hit, 200, layerMask))
            {
                
                if (hit.collider.name.Contains("BrushEntityBrisanjeTrepavice"))
                {
                    Destroy(hit.transform.gameObject);
                }

            }
        }


        Vector3 uvLevo = Vector3.zero;

        if (HitTestUVPositionZaTusLevo(ref uvLevo))
        {

            objekatZaRayCastLevo.transform.localPosition = new Vector3(uvLevo.x, uvLevo.y, 0);

            RaycastHit hit;
            int layerMask = 1 << 8;

            // This would cast rays only against colliders in layer 8.
            // But instead we want to collide against everything except layer 8. The ~ operator does this, it inverts a bitmask.
            layerMask = ~layerMask;

            Debug.DrawRay(objekatZaRayCastLevo.transform.position, Vector3.forward, Color.red);
            if (Physics.Raycast(objekatZaRayCastLevo.transform.position, Vector3.forward, out hit, 200, layerMask))
            {

                if (hit.collider.name.Contains("BrushEntityTrepavice"))
                {
                    Destroy(hit.transform.gameObject);
                }

            }

            if (Physics.Raycast(objekatZaRayCastGlitterLevo.transform.position, Vector3.forward, out hit, 200, layerMask))
            {

                if (hit.collider.name.Contains("BrushEntityBrisanjeTrepavice"))
                {
                    Destroy(hit.transform.gameObject);
                }

            }
        }

    }

    /// <summary>
    /// Shows brushCursor at the hit UV, offset by brushContainer's world position, when the hit
    /// test succeeds and no save is running; otherwise it hides the cursor.
    /// </summary>
    private void UpdateBrushCursor()
    {
        Vector3 uv = Vector3.zero;
        if (HitTestUVPosition(ref uv) && !saving)
        {
            brushCursor.SetActive(true);
            brushCursor.transform.position = uv + brushContainer.position;
        }
        else
        {
            brushCursor.SetActive(false);
        }
    }

    /// <summary>
    /// Casts from vrhCetke along the camera-to-origin direction, so the ray continues past the
    /// origin into the mesh. RaycastHit.textureCoord is only meaningful for MeshColliders, so any
    /// other hit counts as a miss. For example, textureCoord (0.5, 0.5) with orthographicSize 0.5
    /// gives (0, 0), the canvas center.
    /// </summary>
    private bool HitTestUVPosition(ref Vector3 uvWorldPosition)
    {
        RaycastHit hit;
        Vector3 pommm = vrhCetke.position;
        int layerMask = 1 << 8;

        // This would cast rays only against colliders in layer 8.
        // But instead we want to collide against everything except layer 8. The ~ operator does this, it inverts a bitmask.
        layerMask = ~layerMask;

        pomocniSmer = pommm - sceneCamera.transform.position;
        Debug.DrawRay(pommm, pomocniSmer * 200, Color.yellow);
        if (Physics.Raycast(pommm, pomocniSmer, out hit, 200, layerMask))
        {
            MeshCollider meshCollider = hit.collider as MeshCollider;
            if (meshCollider == null || meshCollider.sharedMesh == null)
                return false;

            Vector2 pixelUV = new Vector2(hit.textureCoord.x, hit.textureCoord.y);
            uvWorldPosition.x = pixelUV.x - canvasCam.orthographicSize;//To center the UV on X
            uvWorldPosition.y = pixelUV.y - canvasCam.orthographicSize;//To center the UV on Y
            uvWorldPosition.z = 0.0f;
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Same computation as HitTestUVPosition from vrhCetke; DoActionTus uses it for its first
    /// probe.
    /// </summary>
    private bool HitTestUVPositionZaTus(ref Vector3 uvWorldPosition)
    {
        RaycastHit hit;
        Vector3 pommm = vrhCetke.position;
        int layerMask = 1 << 8;

        // This would cast rays only against colliders in layer 8.
        // But instead we want to collide against everything except layer 8. The ~ operator does this, it inverts a bitmask.
        layerMask = ~layerMask;

        pomocniSmer = pommm - sceneCamera.transform.position;
        Debug.DrawRay(pommm, pomocniSmer * 200, Color.yellow);
        if (Physics.Raycast(pommm, pomocniSmer, out hit, 200, layerMask))
        {
            MeshCollider meshCollider = hit.collider as MeshCollider;
            if (meshCollider == null || meshCollider.sharedMesh == null)
                return false;

            Vector2 pixelUV = new Vector2(hit.textureCoord.x, hit.textureCoord.y);
            uvWorldPosition.x = pixelUV.x - canvasCam.orthographicSize;//To center the UV on X
            uvWorldPosition.y = pixelUV.y - canvasCam.orthographicSize;//To center the UV on Y
            uvWorldPosition.z = 0.0f;
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Same computation, cast from vrhCetke2, for the second tus probe.
    /// </summary>
    private bool HitTestUVPositionZaTus2(ref Vector3 uvWorldPosition2)
    {
        RaycastHit hit;
        Vector3 pommm = vrhCetke2.position;
        int layerMask = 1 << 8;

        // This would cast rays only against colliders in layer 8.
        // But instead we want to collide against everything except layer 8. The ~ operator does this, it inverts a bitmask.
        layerMask = ~layerMask;

        pomocniSmer = pommm - sceneCamera.transform.position;
        Debug.DrawRay(pommm, pomocniSmer * 200, Color.green);
        if (Physics.Raycast(pommm, pomocniSmer, out hit, 200, layerMask))
        {
            MeshCollider meshCollider = hit.collider as MeshCollider;
            if (meshCollider == null || meshCollider.sharedMesh == null)
                return false;

            Vector2 pixelUV = new Vector2(hit.textureCoord.x, hit.textureCoord.y);
            uvWorldPosition2.x = pixelUV.x - canvasCam.orthographicSize;//To center the UV on X
            uvWorldPosition2.y = pixelUV.y - canvasCam.orthographicSize;//To center the UV on Y
            uvWorldPosition2.z = 0.0f;
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Same computation, cast from vrhCetkeDesno, for the third tus probe.
    /// </summary>
    private bool HitTestUVPositionZaTusDesno(ref Vector3 uvWorldPositionDesno)
    {
        RaycastHit hit;
        Vector3 pommm = vrhCetkeDesno.position;
        int layerMask = 1 << 8;

        // This would cast rays only against colliders in layer 8.
        // But instead we want to collide against everything except layer 8. The ~ operator does this, it inverts a bitmask.
        layerMask = ~layerMask;

        pomocniSmer = pommm - sceneCamera.transform.position;
        Debug.DrawRay(pommm, pomocniSmer * 200, Color.red);
        if (Physics.Raycast(pommm, pomocniSmer, out hit, 200, layerMask))
        {
            MeshCollider meshCollider = hit.collider as MeshCollider;
            if (meshCollider == null || meshCollider.sharedMesh == null)
                return false;

            Vector2 pixelUV = new Vector2(hit.textureCoord.x, hit.textureCoord.y);
            uvWorldPositionDesno.x = pixelUV.x - canvasCam.orthographicSize;//To center the UV on X
            uvWorldPositionDesno.y = pixelUV.y - canvasCam.orthographicSize;//To center the UV on Y
            uvWorldPositionDesno.z = 0.0f;
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Same computation, cast from vrhCetkeLevo, for the fourth tus probe.
    /// </summary>
    private bool HitTestUVPositionZaTusLevo(ref Vector3 uvWorldPositionLevo)
    {
        RaycastHit hit;
        Vector3 pommm = vrhCetkeLevo.position;
        int layerMask = 1 << 8;

        // This would cast rays only against colliders in layer 8.
        // But instead we want to collide against everything except layer 8. The ~ operator does this, it inverts a bitmask.
        layerMask = ~layerMask;

        Ray r = sceneCamera.ScreenPointToRay(pommm);

        pomocniSmer = pommm - sceneCamera.transform.position;
        Debug.DrawRay(pommm, pomocniSmer * 200, Color.green);
        if (Physics.Raycast(pommm, pomocniSmer, out hit, 200, layerMask))
        {
            MeshCollider meshCollider = hit.collider as MeshCollider;
            if (meshCollider == null || meshCollider.sharedMesh == null)
                return false;

            Vector2 pixelUV = new Vector2(hit.textureCoord.x, hit.textureCoord.y);
            uvWorldPositionLevo.x = pixelUV.x - canvasCam.orthographicSize;//To center the UV on X
            uvWorldPositionLevo.y = pixelUV.y - canvasCam.orthographicSize;//To center the UV on Y
            uvWorldPositionLevo.z = 0.0f;
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Copies canvasTexture into a new RGB24 Texture2D and makes it baseMaterial's main texture. It
    /// then destroys the stamped sprites and clears saving 0.1 s later. Each call allocates a fresh
    /// Texture2D.
    /// </summary>
    void SaveTexture()
    {
        brushCounter = 0;

        System.DateTime now = System.DateTime.Now;

        // ReadPixels reads from RenderTexture.active, so the source must be made active first and
        // reset to null afterwards.
        RenderTexture.active = canvasTexture;

        Texture2D tex = new Texture2D(canvasTexture.width, canvasTexture.height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, canvasTexture.width, canvasTexture.height), 0, 0);
        tex.Apply();

        RenderTexture.active = null;

        baseMaterial.mainTexture = tex;

        
        foreach (Transform child in brushContainer) {
            Destroy(child.gameObject);
        }

        Invoke("ShowCursor", 0.1f);
    }

    void ShowCursor()
    {
        saving = false;
    }

    /// <summary>
    /// Only the main sprite depends on the mode: outside PAINT, DoAction spawns DecalEntity. The
    /// companion sprite is spawned either way.
    /// </summary>
    public void SetBrushMode(Painter_BrushMode brushMode)
    {
        mode = brushMode;
        brushCursor.GetComponent<SpriteRenderer>().sprite = (mode == Painter_BrushMode.PAINT) ? cursorPaint : cursorDecal;
    }

    /// <summary>
    /// Scales the cursor to match. DoAction reads brushSize on later stamps.
    /// </summary>
    public void SetBrushSize(float newBrushSize)
    {
        brushSize = newBrushSize;
        brushCursor.transform.localScale = Vector3.one * brushSize;
    }

    /// <summary>
    /// Moves every child 200 units along its local x before calling Destroy. Destroy takes effect
    /// after the current frame's update, so the children remain until then, already moved.
    /// Enumerating the children while destroying them works for the same reason.
    /// </summary>
    private void ObrisiSveBrusheve()
    {
        for (var i = 0; i < brushContainer.childCount; i++)
        {
            brushContainer.GetChild(i).Translate(200, 0, 0);

        }
        foreach (Transform child in brushContainer)
        {
           
            Destroy(child.gameObject);            

        }
        
        Resources.UnloadUnusedAssets();
    }
    private void ObrisiSveBrusheveGlitter()
    {        
        for (var i = 0; i < brushContainerGlitter.childCount; i++)
        {
            brushContainerGlitter.GetChild(i).Translate(200, 0, 0);

        }
        foreach (Transform child in brushContainerGlitter)
        {
            
            Destroy(child.gameObject);

        }
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Each child is expected to carry a BoxCollider on its root. If one does not, GetComponent
    /// returns null and the assignment throws.
    /// </summary>
    private void UpaliUgasiKolajdereZaMaskuZaSpaSalon(bool stanje)
    {
        for (var i = 0; i < brushContainer.childCount; i++)
        {
            brushContainer.GetChild(i).GetComponent<BoxCollider>().enabled=stanje;

        }

        for (var i = 0; i < brushContainerGlitter.childCount; i++)
        {
            brushContainerGlitter.GetChild(i).GetComponent<BoxCollider>().enabled = stanje;

        }
        
    }

    /// <summary>
    /// Clears both sprite containers and unloads unused assets without baking anything.
    /// </summary>
    public void OcistiSveBraseve()
    {
        ObrisiSveBrusheve();
        ObrisiSveBrusheveGlitter();
    }

    /// <summary>
    /// In mode 4 the sprites are removed before the final bake, so it captures neither container's
    /// strokes. The bake itself runs as a coroutine.
    /// </summary>
    public void SacuvajNaKraju()
    {
        Debug.Log("SaveTextureToFileNaKraju tivneSminke: " + tipAktivneSminke);
        if (tipAktivneSminke == 4)
        {
            ObrisiSveBrusheve();
            ObrisiSveBrusheveGlitter();
        }
        StartCoroutine("SaveTextureToFileNaKraju");
    }

    /// <summary>
    /// Final bake. It waits a frame, renders the main container into canvasTexture, copies it into
    /// novaTekstura and clears it. After another frame it does the same for the glitter container.
    /// It then resets Konstante.izMiniIgrica and leaves through VratiSeUScenu.
    /// </summary>
    IEnumerator SaveTextureToFileNaKraju()
    {
        yield return null;
        

        int sqr = textureSize;
        
        // The camera is enabled only for the manual Render call, and its target is cleared
        // afterwards. Aspect 1 matches the square textureSize rect read back below.
        virtuCamera.gameObject.SetActive(true);

        virtuCamera.GetComponent<Camera>().aspect = 1.0f;
        virtuCamera.GetComponent<Camera>().targetTexture = canvasTexture;
        virtuCamera.GetComponent<Camera>().Render();
        RenderTexture.active = canvasTexture;
        novaTekstura.ReadPixels(new Rect(0, 0, sqr, sqr), 0, 0);
        novaTekstura.Apply();
        RenderTexture.active = null;
        virtuCamera.GetComponent<Camera>().targetTexture = null;
        virtuCamera.gameObject.SetActive(false);

        ObrisiSveBrusheve();
        yield return null;
        

        virtuCameraGlitter.gameObject.SetActive(true);

        virtuCameraGlitter.GetComponent<Camera>().aspect = 1.0f;
        virtuCameraGlitter.GetComponent<Camera>().targetTexture = canvasTextureGlitter;
        virtuCameraGlitter.GetComponent<Camera>().Render();
        RenderTexture.active = canvasTextureGlitter;
        novaTeksturaGlitter.ReadPixels(new Rect(0, 0, sqr, sqr), 0, 0);
        novaTeksturaGlitter.Apply();
        RenderTexture.active = null;
        virtuCameraGlitter.GetComponent<Camera>().targetTexture = null;
        virtuCameraGlitter.gameObject.SetActive(false);

        ObrisiSveBrusheveGlitter();

        Konstante.izMiniIgrica = false;
        VratiSeUScenu();
    }

    public GameObject ShareEkran;
    public GameObject makeUpDijalog1, makeUpDijalog2;
    public GameObject slushanjeObjekat;
    private int brojacSlusanje;
    private int brojac;
    public Camera virtuCamera;
    public GameObject celaMaska;
    public GameObject Loader;
    public Camera virtuCameraGlitter;

    /// <summary>
    /// Closes ShareEkran, then leaves the same way the final bake does.
    /// </summary>
    public void IzadjiIzSminkanja(string arg)
    {
        ShareEkran.SetActive(false);
        VratiSeUScenu();
    }

    /// <summary>
    /// If an object named Komunikacija exists, it sends it a PrikaziInterstitalReklamu message with
    /// "IzlazSminkanje" as the argument. Either way it activates Loader.
    /// </summary>
    private void VratiSeUScenu()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("PrikaziInterstitalReklamu", "IzlazSminkanje");
        }

        Loader.SetActive(true);
    }

    /// <summary>
    /// Runs after every stroke release. In mode 4 it only hides celaMaska and stops, leaving the
    /// sprites in place. Otherwise celaMaska stays inactive while virtuCamera renders. PodesiMaske
    /// then restores it, the main sprites are cleared, and the glitter container is baked on the
    /// next frame. Finally, any makeup mask hidden for erasing is brought back.
    /// </summary>
    IEnumerator SaveTextureToFile()
    {

        yield return null;

        int sqr = textureSize;
        if (tipAktivneSminke == 4)
        {
            celaMaska.SetActive(false);
            yield break;
        }
        else
        {
            celaMaska.SetActive(false);
        }

        Debug.Log("SaveTextureToFile tivneSminke: "+tipAktivneSminke);

        virtuCamera.gameObject.SetActive(true);

        virtuCamera.GetComponent<Camera>().aspect = 1.0f;
        virtuCamera.GetComponent<Camera>().targetTexture = canvasTexture;
        virtuCamera.GetComponent<Camera>().Render();
        RenderTexture.active = canvasTexture;
        novaTekstura.ReadPixels(new Rect(0, 0, sqr, sqr), 0, 0);
        novaTekstura.Apply();
        RenderTexture.active = null;
        virtuCamera.GetComponent<Camera>().targetTexture = null;
        virtuCamera.gameObject.SetActive(false);

        PodesiMaske();
        ObrisiSveBrusheve();
        yield return null;

        virtuCameraGlitter.gameObject.SetActive(true);

        virtuCameraGlitter.GetComponent<Camera>().aspect = 1.0f;
        virtuCameraGlitter.GetComponent<Camera>().targetTexture = canvasTextureGlitter;
        virtuCameraGlitter.GetComponent<Camera>().Render();
        RenderTexture.active = canvasTextureGlitter;
        novaTeksturaGlitter.ReadPixels(new Rect(0, 0, sqr, sqr), 0, 0);
        novaTeksturaGlitter.Apply();
        RenderTexture.active = null;
        virtuCameraGlitter.GetComponent<Camera>().targetTexture = null;
        virtuCameraGlitter.gameObject.SetActive(false);

        ObrisiSveBrusheveGlitter();

        if (poceoBrisanje)
        {
            IskljuciBrisanje();
        }
    }
}
