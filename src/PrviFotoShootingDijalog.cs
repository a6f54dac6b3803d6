/*
 * Runs a first photo-shoot popup. Enabling it stores a PlayerPrefs value under
 * "RukaOtkljucanMagazinTut" and raises dialogActive. OK opens the photo session room through
 * kontrolaProtoka, while x and Escape close all dialogs. Clicks are found by raycasting through
 * HudCamera on press and release.
 */
using UnityEngine;

public class PrviFotoShootingDijalog : MonoBehaviour {

    public Camera HudCamera;
    private string rez2dKamera;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;

    private string pom = string.Empty;
    void Start () {
		
	}
    void OnEnable()
    {
        // The value is written every time the dialog is shown; nothing in this class reads it.
        PlayerPrefs.SetString("RukaOtkljucanMagazinTut", "sss");
        Konstante.dialogActive = true;
    }
     void OnDisable()
    {
        Konstante.dialogActive = false;
    }

    void Update () {
		 if(Input.GetKeyUp(KeyCode.Escape))
        {
            // When the Chartboost flag is set, Escape only asks Komunikacija to dismiss
            // Chartboost.
            if (Konstante.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                // Escape closes like the x button, with no sound.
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
            // A click needs the same non-empty name on press and release.
            if (rez2dKamera == pom && pom != string.Empty)
            {
                KlikNa2DObjekat(pom);
            }
            // The pressed button's animation is released in every case.
            AnimacijaDugmeta(rez2dKamera, 1);
        }

    }


     void KlikNa2DObjekat(string imeObjekta)
    {
        // The sound plays for any counted click, before the button is checked.
        KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
        if (imeObjekta == "xDugme") // klik na x DUGME
        {
            kontrolaProtoka.UgasiSveDijaloge();
        }
        else
        if (imeObjekta == "OkDugme") // klik na OK DUGME
        {
            // OK switches to the photo session room rather than simply closing.
            kontrolaProtoka.UpaliPhotoSesionSobu();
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
    /// Returns the name of the collider hit within 30 units along HudCamera's ray, or an empty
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
