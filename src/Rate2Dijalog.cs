/*
 * Shows a star-choice rate prompt: on enable it fills template entry 324 with entry 309 for the
 * current language, displays it and logs an analytics event. Button clicks come from matching
 * press and release raycasts through HudCamera. Five stars calls Komunikacija.RazneFunkcije with
 * RateUS, logs a second event and closes all dialogs. Four stars asks the flow controller for the
 * third rate dialog, and x, DontSay and Escape (when the Chartboost flag is off) just close
 * dialogs.
 */
using UnityEngine;
using UnityEngine.UI;


public class Rate2Dijalog : MonoBehaviour
{

    public Camera HudCamera;
    private string rez2dKamera;

    public Text textIgre;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public xmlParserKojiVracaTekst xmlParser;

    private string pom = string.Empty;

    void OnEnable()
    {
        Konstante.dialogActive = true;

        //***** Menja se ime karaktera u zavisnosti od jezika ****
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");

        //Prvi deo sa [NAME]
        string textZaProne = xmlParser.GetComponent<xmlParserKojiVracaTekst>().VratiMiTekstInterfaceBezArabicFixera(324);
        //Drugi deo sa imenom igre
        string ImeKaraktera = xmlParser.GetComponent<xmlParserKojiVracaTekst>().VratiMiTekstInterfaceBezArabicFixera(309);


        string finalniTextPreStampanja = string.Empty;

        //Ako je arapski menja na isti nacin kao sve ostalo
        if (jezik == "Arapski")
        {
            textZaProne = textZaProne.Replace("CHARACTER NAME", ImeKaraktera);
            finalniTextPreStampanja = xmlParser.GetComponent<xmlParserKojiVracaTekst>().PrimeniArabicFixer(textZaProne);
        }
        //Ako je engleski samo ubaciva ime igra u tekst
        else
        {
            textZaProne = textZaProne.Replace("[CHARACTER NAME]", ImeKaraktera);
            finalniTextPreStampanja = textZaProne;
        }

        textIgre.text = finalniTextPreStampanja;
        //*****************************************************

        if (GameObject.Find("Komunikacija") != null)
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "rate_us_dijalog_drugi_prikazan");
    }

    void OnDisable()
    {

        Konstante.dialogActive = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // With the Chartboost flag set, Escape only forwards SkloniChartboost and keeps this
            // dialog open.
            if (Konstante.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else
            {
                kontrolaProtoka.UgasiSveDijaloge();
            }
        }



        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string pom = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera == pom)//ako je kliknuo na isti trougao sa koliko je poceo da dodirkuje
            { // DA
                KlikNa2DObjekat(pom);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }
    private void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "xDugme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
            kontrolaProtoka.UgasiSveDijaloge();

        }
        else if (imeObjekta == "5_StarsDugme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
            // Each Komunikacija call checks again that the object exists; when it is missing, the
            // rating call and the event are skipped, but the dialog still closes.
            if (GameObject.Find("Komunikacija") != null)
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("RateUS", false);

            if (GameObject.Find("Komunikacija") != null)
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "rate_us_dijalog_fivestars");


            kontrolaProtoka.UgasiSveDijaloge();
        }
        else if (imeObjekta == "4_StarsDugme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
            kontrolaProtoka.UpaliNoviRate3Dijalog();
        }
        else if (imeObjekta == "DontSayDugme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
            kontrolaProtoka.UgasiSveDijaloge();
        }
    }

    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            // Stores the pressed button so the later release, called with rez2dKamera, clears the
            // same Animator bool.
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }
    }

    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // The mouse position gets a z offset before conversion; a hit beyond 30 units or a miss on
        // all 3D colliders returns an empty string.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }

        return string.Empty;
    }
}
