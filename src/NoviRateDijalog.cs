/*
 * Runs the rate-us dialog. On enable it fills textIgre with interface text 208, puts the game name
 * (text 309) in place of the placeholder, and logs a Flurry event through Komunikacija when that
 * object exists. OK asks Komunikacija to run "RateUS", logs a second event and closes all dialogs.
 * The x button and Escape only close. Clicks are found by raycasting through HudCamera on press
 * and release.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoviRateDijalog : MonoBehaviour {

    public Camera HudCamera;
    private string rez2dKamera;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;

    public xmlParserKojiVracaTekst xmlParser;

    public Text textIgre;

    private string pom = string.Empty;
    void Start () {
		
	}
    void OnEnable()
    {
        // Raised while the dialog is shown and cleared again in OnDisable.
        Konstante.dialogActive = true;

        // Language read from PlayerPrefs "jezik", with "Engleski" when it is not set; it only
        // selects the placeholder form below.
        string pomZJezik = PlayerPrefs.GetString("jezik", "Engleski");
        string imeIgre = xmlParser.GetComponent<xmlParserKojiVracaTekst>().VratiMiTekstInterfejs(309);

        int index = 9999;

        index = 208;

        // Interface text 208 is the message template; it is written to textIgre first and then
        // rewritten below.
        textIgre.text = xmlParser.GetComponent<xmlParserKojiVracaTekst>().VratiMiTekstInterfejs(index);

        string pomFormat = string.Empty;
        // For Arabic the placeholder is matched without square brackets; every other language uses
        // "[Game Name]". If the placeholder is missing, Replace leaves the text unchanged.
        if (pomZJezik == "Arapski")
        {
            pomFormat = textIgre.text.ToString().Replace("Game Name", imeIgre);
        }
        else
        {
            pomFormat = textIgre.text.ToString().Replace("[Game Name]", imeIgre);
        }

        textIgre.text = pomFormat;
        // The event is logged only when a Komunikacija object exists.
        if (GameObject.Find("Komunikacija") != null)
           GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "rate_us_dijalog_prikazan");

    }
     void OnDisable()
    {
        Konstante.dialogActive = false;
    }

    void Update () {
		 if(Input.GetKeyUp(KeyCode.Escape))
        {
            // When the Chartboost flag is set, Escape only asks Komunikacija to dismiss
            // Chartboost; otherwise it closes the dialogs.
            if (Konstante.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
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
            // Names alone are compared; an empty hit reaches KlikNa2DObjekat but matches no
            // button.
            if (rez2dKamera == pom)
            {
                KlikNa2DObjekat(pom);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

     void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "xDugmeRate") // klik na x DUGME
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
            kontrolaProtoka.UgasiSveDijaloge();
        }
        else if (imeObjekta == "OkDugme") // klik na OK DUGME
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
            if (GameObject.Find("Komunikacija") != null)
            {
                // Passes "RateUS" and false to Komunikacija.RazneFunkcije, then logs that the
                // player went on; both steps are skipped without Komunikacija.
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("RateUS",false);
            }
            if (GameObject.Find("Komunikacija") != null)
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "rate_us_dijalog_otisao_na_GP");
            // The dialogs close whether or not Komunikacija was found.
            kontrolaProtoka.UgasiSveDijaloge();
        }
    }

    /// <summary>
    /// With on == 0 it stores the name and sets "dugmePritisnuto"; any other value clears it on the
    /// stored name.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on) // aktiviranje animacije pritiska dugmeta
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
        }
        else
        {
            if (GameObject.Find(pom) != null)
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }

    }

     /// <summary>
     /// Returns the name of the object hit within 30 units along HudCamera's ray, or an empty
     /// string.
     /// </summary>
     private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray;
        ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }
}
