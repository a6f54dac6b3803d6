/*
 * Shows a feedback dialog with a text field: on enable it logs an analytics event and raises the
 * shared dialogActive flag. Matching press and release raycasts through HudCamera pick a button.
 * Send passes the field's text to PosaljiEmail and then closes all dialogs, and x closes them
 * without sending.
 */
using UnityEngine;
using UnityEngine.UI;

public class Rate3Dijalog : MonoBehaviour
{

    public Camera HudCamera;
    private string rez2dKamera;

    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public InputField input;

    private string pom = string.Empty;

    void OnEnable()
    {
        Konstante.dialogActive = true;

        if (GameObject.Find("Komunikacija") != null)
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "rate_us_dijalog_treci_prikazan");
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
            // Both raycasts must return the same name; releasing over another object cancels the
            // click.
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
        else if (imeObjekta == "SendDugme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

            string pomString = input.text;
            PosaljiEmail(pomString);

            // The dialog closes after Send whether or not anything was sent.
            kontrolaProtoka.UgasiSveDijaloge();
        }
    }

    void PosaljiEmail(string arg)
    {
        // The sender is labelled as the device name and model joined by a colon, e.g. name Phone
        // and model M1 give Phone : M1.
        string deviceName = SystemInfo.deviceName + " : " + SystemInfo.deviceModel;
        string starMessage = arg;

        // Nothing is sent when the text is null or empty, or when no FirebaseSve instance exists;
        // this method gives no notice in either case.
        if (string.IsNullOrEmpty(starMessage) == false && FirebaseSve._instanca != null)
        {
            FirebaseSve._instanca.PosaljiPorukuIzRateDijaloga(deviceName, starMessage);
        }
    }

    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            // The name saved here is the one the release branch clears.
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
        // Returns the name of the nearest 3D collider within 30 units, or an empty string.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }

        return string.Empty;
    }
}
