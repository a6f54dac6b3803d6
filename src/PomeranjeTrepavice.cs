/*
 * Drives the drag tools of a spa-salon face scene: a press raycasts from the pointer and, by the
 * name of the object hit, picks up a brush, one of two cucumber slices or the shower. Each frame
 * the held object follows the pointer, and the release branch puts it back, drops the cucumber on
 * a free eye holder, or puts the shower back. The flags poceoCetka, uzeoKrastavacLevi/Desni and
 * uzeoTus hold the current tool and are tested in a fixed priority order. Static flags on
 * TexturePainter tell the painter which tool is active. Releasing the shower after a brush stroke
 * clears the pimple material and may award coins. OnEnable and OnDisable return both cucumbers to
 * the default parent and rest pose.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class PomeranjeTrepavice : MonoBehaviour
{
    public Animator zechicaAnimator;
    Transform cetkaTransform;
    /// <summary>
    /// Name of the object hit on the last press, or empty when nothing was hit.
    /// </summary>
    string rez3dKamera;
    private Vector3 PozicijaMisPocetna;
    private Vector3 PozicijaMisKrajnja;
    /// <summary>
    /// True from pressing on a brush until the button is released.
    /// </summary>
    private bool poceoCetka;
    /// <summary>
    /// Set while the matching cucumber is being dragged; PustioKrastavac clears both.
    /// </summary>
    private bool uzeoKrastavacLevi, uzeoKrastavacDesni;
    private bool uzeoTus;
    /// <summary>
    /// World position of the brush when it was picked up; ZavrshioSaCetkom moves it back here.
    /// </summary>
    private Vector3 pocetnaPozCetka;

    public Transform cetkaJedna; 
    public TexturePainter painter;
    public Transform tusHolder;
    public GameObject tusVoda;
    public Transform krastavacLevo, krastavacDesno;
    public Transform OkoDesnoParent;
    public Transform OkoLevoParent;
    public Transform DefaultParent;
    public GameObject desnoOkoKolajder;
    public GameObject levoOkoKolajder;
    /// <summary>
    /// Marks an eye holder as occupied, so PustioKrastavac will not place a second slice on it.
    /// </summary>
    private bool postavljenKrastavacLevo, postavljenKrastavacDesno;
    /// <summary>
    /// The slice being dragged, chosen on press so PustioKrastavac knows which transform to place.
    /// </summary>
    private Transform krastavac;
    /// <summary>
    /// Set by picking up a brush; a shower release clears pimples only while this is true, and then
    /// resets it.
    /// </summary>
    private bool koristioMasku;
    private bool imaBubuljice;
    /// <summary>
    /// Coins are awarded at most once while this stays true; OnEnable rearms it only when pimples
    /// are visible.
    /// </summary>
    bool dodajNoviceJednom=true;
    public GameObject novcicEfekat;
    public CoinsKontroler kontrolaNovcica;
    /// <summary>
    /// True while the brush loop sound is playing, so each crossing of the height threshold starts
    /// or fades it only once.
    /// </summary>
    private bool jednomPusti;
    public Material bubuljiceMat;
    public Animator dugmeBackAnimator;


    // Start is called before the first frame update
    void Start()
    {
        
    }
     

    void OnEnable()
    {
        // Pimples count as present when the material alpha is above zero; a material already
        // cleared to 0 gives no coins this visit.
        imaBubuljice = false;
        if (bubuljiceMat.color.a>0f)
        {
            imaBubuljice = true;
            dodajNoviceJednom = true;
        }
        Debug.Log("Avatar ima bubuljice: " + imaBubuljice);
        koristioMasku = false;
        postavljenKrastavacLevo = false;
        postavljenKrastavacDesno = false;
        uzeoKrastavacLevi = false;
        uzeoKrastavacDesni = false;
        // These rest poses (left x -0.053, right x 0.047, scale 1.5) recur in OnDisable, Update
        // and PustioKrastavac and must be changed together.
        krastavacLevo.parent = DefaultParent;
        krastavacDesno.parent = DefaultParent;
        krastavacLevo.localPosition = new Vector3(-0.053f, -0.005f, 0.026f);
        krastavacLevo.transform.localRotation = Quaternion.Euler(0, 0, 0);
        krastavacLevo.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        krastavacDesno.localPosition = new Vector3(0.047f, -0.005f, 0.026f);
        krastavacDesno.transform.localRotation = Quaternion.Euler(0, 0, 0);
        krastavacDesno.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);

    }

    void OnDisable()
    {
        // Both eye colliders come back on, so the next visit starts with both eyes accepting a
        // slice.
        desnoOkoKolajder.SetActive(true);
        levoOkoKolajder.SetActive(true);
        painter.OcistiSveBraseve();
        // If the scene is left while the shower is still held, it is put back and its loop sound
        // is stopped.
        if (uzeoTus)
        {
            PustioTus();
        }

        krastavacLevo.parent = DefaultParent;
        krastavacDesno.parent = DefaultParent;
        krastavacLevo.localPosition = new Vector3(-0.053f,-0.005f,0.026f);
        krastavacLevo.transform.localRotation = Quaternion.Euler(0, 0, 0);
        krastavacLevo.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        krastavacDesno.localPosition = new Vector3(0.047f, -0.005f, 0.026f);
        krastavacDesno.transform.localRotation = Quaternion.Euler(0, 0, 0);
        krastavacDesno.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);

    }

    // Update is called once per frame
    void Update()
    {
     
        if (Input.GetMouseButtonDown(0))
        {
            PozicijaMisPocetna = Input.mousePosition;
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
            // A substring match, so any brush whose name contains the text qualifies, and the
            // painter gets the full hit name.
            if (rez3dKamera.Contains("cetkica_spa"))
            {
                painter.UzetaCetka(rez3dKamera);
                UzeoJeCetku();
                poceoCetka = true;
                koristioMasku = true;
                // Cucumber colliders stay off for the whole stroke; the release branch turns them
                // back on.
                krastavacDesno.GetComponent<BoxCollider>().enabled = false;
                krastavacLevo.GetComponent<BoxCollider>().enabled = false;
            }
            else if (rez3dKamera == "Krastavac")
            {
                // A slice counts as free unless its parent is one of the eye holders, by name; a
                // free slice is picked up enlarged to 5 and turned 90 degrees on X.
                if (krastavacLevo.parent.name!="HolderLevoOko" && krastavacLevo.parent.name!= "HolderDesnoOko")
                { 
                    krastavac = krastavacLevo;
                    painter.UzetaCetka("Krastavac");
                    krastavacLevo.transform.localRotation = Quaternion.Euler(90f, 0, 0);
                    krastavacLevo.transform.localScale = new Vector3(5f, 5f, 5f);
                    uzeoKrastavacLevi = true;
                }
                else
                {
                    // The left slice may sit on either eye, because PustioKrastavac chooses the
                    // holder by distance, so the occupied flag is cleared by checking its actual
                    // parent.
                    if (krastavacLevo.parent == OkoDesnoParent)
                    {
                        postavljenKrastavacDesno = false;
                    }
                    else
                    {
                        postavljenKrastavacLevo = false;
                    }
                    krastavacLevo.parent = DefaultParent;
                    krastavacLevo.localPosition = new Vector3(-0.053f, -0.005f, 0.026f);
                    krastavacLevo.transform.localRotation = Quaternion.Euler(0, 0, 0);
                    krastavacLevo.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                    // Each eye collider is active only while its holder has no child.
                    if (OkoDesnoParent.childCount > 0)
                    {
                        desnoOkoKolajder.SetActive(false);
                    }
                    else
                    {
                        desnoOkoKolajder.SetActive(true);

                    }
                    if (OkoLevoParent.childCount > 0)
                    {
                        levoOkoKolajder.SetActive(false);
                    }
                    else
                    {
                        levoOkoKolajder.SetActive(true);

                    }
                    KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
                }

            }
            else if (rez3dKamera == "Krastavac2")
            {
                if (krastavacDesno.parent.name != "HolderLevoOko" && krastavacDesno.parent.name != "HolderDesnoOko")
                {
                    krastavac = krastavacDesno;
                    painter.UzetaCetka("Krastavac");
                    krastavacDesno.transform.localRotation = Quaternion.Euler(90f, 0, 0);
                    krastavacDesno.transform.localScale = new Vector3(5f, 5f, 5f);
                    uzeoKrastavacDesni = true;
                }
                else
                {
                    if (krastavacDesno.parent == OkoLevoParent)
                    {
                        postavljenKrastavacLevo = false;
                    }
                    else
                    {
                        postavljenKrastavacDesno = false;
                    }
                    krastavacDesno.parent = DefaultParent;
                    krastavacDesno.localPosition = new Vector3(0.047f, -0.005f, 0.026f);
                    krastavacDesno.transform.localRotation = Quaternion.Euler(0, 0, 0);
                    krastavacDesno.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                    if (OkoDesnoParent.childCount > 0)
                    {
                        desnoOkoKolajder.SetActive(false);
                    }
                    else
                    {
                        desnoOkoKolajder.SetActive(true);

                    }
                    if (OkoLevoParent.childCount > 0)
                    {
                        levoOkoKolajder.SetActive(false);
                    }
                    else
                    {
                        levoOkoKolajder.SetActive(true);

                    }
                    KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

                }
            }
            else if (rez3dKamera=="tus")
            {
                // The static flag tells the painter the shower is in use; loop sound 19 runs until
                // PustioTus stops it.
                TexturePainter.tusAktivan = true;
                painter.UzetaCetka("tus_spa_salon");
                tusVoda.SetActive(true);
                tusHolder.localScale = new Vector3(1.9f, 1.9f, 1.9f);
                tusHolder.transform.localRotation = Quaternion.Euler(-73f, 75f, 15f);
                uzeoTus = true;
                KontrolaZvuka.kontrolaZvuka.PustiLoop(19);
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            PozicijaMisKrajnja = Input.mousePosition;

            string rezMiseveZatim = RaycastFunct3DCamera(Input.mousePosition);

            // Only one branch runs per release, in priority order: brush, left slice, right slice,
            // shower.
            if (poceoCetka)
            {
                poceoCetka = false;
                // Resetting this lets the next stroke start the sound again; ZavrshioSaCetkom
                // fades the sound out in any case.
                jednomPusti = false;
                ZavrshioSaCetkom();
                krastavacDesno.GetComponent<BoxCollider>().enabled = true;
                krastavacLevo.GetComponent<BoxCollider>().enabled = true;
                // After a stroke, coins are checked too, so wiping the alpha below 0.05 with the
                // brush alone can pay out.
                DodajNovciceBeatySalon();
            }
            else if (uzeoKrastavacLevi)
            {
                PustioKrastavac();
            }
            else if (uzeoKrastavacDesni)
            {
                PustioKrastavac();
            }
            else  if (uzeoTus)
            {
                // The shower clears pimples only after a brush was used; showering without a brush
                // just puts the shower back.
                if (koristioMasku)
                {
                    koristioMasku = false;
                    SkloniBubuljice();
                }
                PustioTus();
            }
            else if (rezMiseveZatim==rez3dKamera)//ovo je dodato zbog toga da nekad game ne zagubi objekat koji drzi na sceni
            {
                    
            }

            
        }


        // Held objects follow the pointer at a fixed depth from the camera: 3 units for the
        // shower, 3.0461 for cucumbers, 2.430924 for the brush.
        if (uzeoTus)
        {
            Vector3 location = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 3f));// 3f is Z-axis distance from camera
            tusHolder.position = location;
            zechicaAnimator.SetFloat("pozicijaXSenka", 1.0f);
            zechicaAnimator.SetFloat("pozicijaYSenka", 1.0f);

        }
        else  if (uzeoKrastavacLevi)
        {
            Vector3 location1 = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 3.04610f));
            krastavacLevo.position = location1;

            // Shadow parameters follow the slice, each clamped to -1..1: x 0.004 gives 0.6 and x
            // 0.01 gives 1.5, clamped to 1; y -0.15 gives -7.5+7.5 = 0 and y -0.13 gives 1.
            float sX = Mathf.Clamp(location1.x * 150f, -1f,1f);
            float sY = Mathf.Clamp(location1.y * 50f +7.5f, -1f, 1f);
            zechicaAnimator.SetFloat("pozicijaXSenka",sX);
            zechicaAnimator.SetFloat("pozicijaYSenka",sY);
        }
        else if (uzeoKrastavacDesni)
        {
            Vector3 location1 = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 3.04610f));
            krastavacDesno.position = location1;
            float sX = Mathf.Clamp(location1.x * 150f, -1f, 1f);
            float sY = Mathf.Clamp(location1.y * 50f + 7.5f, -1f, 1f);
            zechicaAnimator.SetFloat("pozicijaXSenka", sX);
            zechicaAnimator.SetFloat("pozicijaYSenka", sY);
        }
        else if (poceoCetka)
        {
            
            Vector3 location = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 2.430924f));
            cetkaJedna.position = location;
            float cetkica_x;
            if (TexturePainter.tipAktivneSminke == 4)
            {
                    // For makeup type 4 the brush tilt uses a linear map clamped to 70..110
                    // degrees: x 0 gives 90.79, x -0.1 gives 75.0, and x 0.2 gives 122.4, clamped
                    // to 110.
                    float estimiranaVrednost = 157.89473f * location.x + 90.789474f;
                    cetkica_x = Mathf.Clamp(estimiranaVrednost, 70, 110);
                
            }
            else
            {
                 // Other types tilt 400 degrees per world unit, clamped to ±90: x 0.1 gives 40 and
                 // x 0.3 gives 120, clamped to 90.
                 cetkica_x = Mathf.Clamp(location.x * 400, -90f,90f);
            }
            cetkaJedna.transform.rotation = Quaternion.Euler(0f, 0f, cetkica_x);

            // Loop sound 13 starts when the brush rises above world y -0.08 and fades out when it
            // drops back below.
            if (cetkaJedna.position.y>-0.08f)
            {
                if (!jednomPusti)
                {
                    jednomPusti = true;
                    PustiZvukJednom();
                }
            }
            else
            {
                
                if (jednomPusti)
                {
                    jednomPusti = false;
                    ZaustaviZvukJednom();
                }
            }
        }
        
    }

    /// <summary>
    /// Returns the shower to its rest pose under its parent, hides the water and stops sound 19. It
    /// runs both on release and on disable.
    /// </summary>
    void PustioTus()
    {
        TexturePainter.tusAktivan = false;
        uzeoTus = false;
        tusHolder.localPosition = new Vector3(0.303f, 0.079f, 0.021f);
        tusHolder.localScale = new Vector3(1.26f, 1.26f, 1.26f);
        tusHolder.transform.localRotation = Quaternion.Euler(-11f, 125f, 11f);
        tusVoda.SetActive(false);
        KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(19);
    }

    void PustioKrastavac()
    {
        
        // The left holder is tested first, so a slice within 0.09 of both eyes goes to the left
        // one if that is free.
        float distLevo = Vector3.Distance(krastavac.position, OkoLevoParent.position);
        float distDesno = Vector3.Distance(krastavac.position, OkoDesnoParent.position);
        if (distLevo < 0.09f  && !postavljenKrastavacLevo)
        {
            krastavac.parent = OkoLevoParent;
            // The placed slice takes its holder's origin, rotation and unit scale, so the holder
            // transform sets its final pose.
            krastavac.localPosition = Vector3.zero;
            krastavac.transform.localEulerAngles = Vector3.zero;
            krastavac.transform.localScale = Vector3.one;
            postavljenKrastavacLevo = true;

        }
        else if (distDesno < 0.09f  && !postavljenKrastavacDesno)
        {
            krastavac.parent = OkoDesnoParent;
            krastavac.localPosition = Vector3.zero;
            krastavac.transform.localEulerAngles = Vector3.zero;
            krastavac.transform.localScale = Vector3.one;
            postavljenKrastavacDesno = true;
        }
        else if (uzeoKrastavacLevi)
        {
            // A slice not dropped near a free eye returns to its rest pose under its current
            // parent.
            krastavac.localPosition = new Vector3(-0.053f, -0.005f, 0.026f);
            krastavac.transform.localRotation = Quaternion.Euler(0, 0, 0);
            krastavac.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
            postavljenKrastavacLevo = false;
        }
        else if (uzeoKrastavacDesni)
        {
            krastavac.localPosition = new Vector3(0.047f, -0.005f, 0.026f);
            krastavac.transform.localRotation = Quaternion.Euler(0, 0, 0);
            krastavac.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
            postavljenKrastavacDesno = false;
        }
        uzeoKrastavacLevi = false;
        uzeoKrastavacDesni = false;
        // (0, -1) is the shadow's idle value; ZavrshioSaCetkom uses it too.
        zechicaAnimator.SetFloat("pozicijaXSenka", 0);
        zechicaAnimator.SetFloat("pozicijaYSenka", -1f);
        Debug.Log("distLevo: " + distLevo);
        Debug.Log("postavljenKrastavacLevo: " + postavljenKrastavacLevo);
        Debug.Log("distDesno: " + distDesno);
        Debug.Log("postavljenKrastavacDesno: " + postavljenKrastavacDesno);
        // Eye colliders are recomputed after every drop, so an occupied holder's collider is off.
        if (OkoDesnoParent.childCount > 0)
        {
            desnoOkoKolajder.SetActive(false);
        }
        else
        {
            desnoOkoKolajder.SetActive(true);

        }
        if (OkoLevoParent.childCount > 0)
        {
            levoOkoKolajder.SetActive(false);
        }
        else
        {
            levoOkoKolajder.SetActive(true);

        }
    }

    void PustiZvukJednom()
    {
        KontrolaZvuka.kontrolaZvuka.PustiLoop(13);
    }

    void ZaustaviZvukJednom()
    {
        KontrolaZvuka.kontrolaZvuka.FadeOutZvuk(13);
    }

    /// <summary>
    /// The Color(255, 255, 255, 0) to Color32 conversion clamps channels to 255 but keeps alpha 0,
    /// so the pimples become fully transparent. The blink loop is stopped by name before
    /// AnimirajDugmeBack restarts it, leaving one loop running. The coin check then sees alpha 0.
    /// </summary>
    void SkloniBubuljice()
    {

        Color32 color3 = new Color(255, 255, 255, 0);
        bubuljiceMat.color = color3;
        StopCoroutine("UgasiAnimaciju");
        AnimirajDugmeBack();
        DodajNovciceBeatySalon();

    }

    /// <summary>
    /// The brush's own collider is turned off and the static flag lets the painter paint;
    /// ZavrshioSaCetkom reverses both.
    /// </summary>
    void UzeoJeCetku()
    {
        pocetnaPozCetka = cetkaJedna.position;
        cetkaJedna.GetComponent<BoxCollider>().enabled = false;
        TexturePainter.farbanjeAktivno = true;
       
    }

    void ZavrshioSaCetkom()
    {
        KontrolaZvuka.kontrolaZvuka.FadeOutZvuk(13);

        // Stores the current local time as DateTime.ToBinary text in PlayerPrefs under
        // StaroVremeBubuljice.
        PlayerPrefs.SetString("StaroVremeBubuljice", System.DateTime.Now.ToBinary().ToString());
        TexturePainter.tribalAktivno = false;
        TexturePainter.farbanjeAktivno = false;

        // The brush returns to where it was picked up and takes a fixed rest rotation.
        cetkaJedna.position = pocetnaPozCetka;
        cetkaJedna.transform.rotation = Quaternion.Euler(-73.86f, -136.318f, 24.72f);
        cetkaJedna.GetComponent<BoxCollider>().enabled = true;
        zechicaAnimator.SetFloat("pozicijaXSenka", 0);
        zechicaAnimator.SetFloat("pozicijaYSenka", -1f);

    }

    /// <summary>
    /// Pays 10 coins and shows the coin effect only when pimples were present at enable, alpha is
    /// now under 0.05, and nothing has been paid since.
    /// </summary>
    public void DodajNovciceBeatySalon()
    {
        Debug.Log( "DodajNovciceBeatySalon: "+bubuljiceMat.color.a);
        if (imaBubuljice)
        {
            if (bubuljiceMat.color.a<0.05f && dodajNoviceJednom)
            {
                dodajNoviceJednom = false;
                novcicEfekat.SetActive(true);
                kontrolaNovcica.PovecajBrojKoina(10);
            }
        }
    }

    /// <summary>
    /// Starts the back-button blink cycle; it repeats until stopped by name.
    /// </summary>
    void AnimirajDugmeBack()
    {
        dugmeBackAnimator.SetBool("treperiDugme", true);
        StartCoroutine("UgasiAnimaciju");
    }

    /// <summary>
    /// One cycle keeps the blink on for 3 seconds, off for 6, then starts a new cycle.
    /// </summary>
    IEnumerator UgasiAnimaciju()
    {
        yield return new WaitForSeconds(3f);
        dugmeBackAnimator.SetBool("treperiDugme", false);
        yield return new WaitForSeconds(6f);
        AnimirajDugmeBack();
    }

    /// <summary>
    /// Casts up to 30 units from the main camera through the screen point and returns the hit
    /// transform's name, or an empty string on a miss.
    /// </summary>
    private string RaycastFunct3DCamera(Vector3 tach) //kastuje fizicki na odredjeni tackaTouch i vraca ime trafenog objekta
    {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
   
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
