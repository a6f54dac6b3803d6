/*
 * Closes the makeup dialog on the back key or on taps on its HUD buttons. Update raycasts from
 * HudCamera on press and on release and presses the hit object's button animation. A tap counts as
 * a click only when both raycasts return the same object name. The pressed name is kept in pom so
 * the release lifts the same button.
 */
using UnityEngine;

public class MakeupDijalog2 : MonoBehaviour
{
    private string pom = string.Empty;

    public Camera HudCamera;
    private string rez2dKamera;

    public AudioSource kojiZvuk;

    // Use this for initialization
    void Start ()
    {
	
	}

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // The dialog is deactivated only when the Konstante flag is false. Otherwise a message
        // goes to the object named Komunikacija, if one exists, and the dialog stays open.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Konstante.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);  
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);
            // Comparing names filters out drags: pressing one button and releasing over another
            // does nothing. Two misses both give the empty string and are not counted as a click.
            if(rez2dKamera == rez2dKamera2 && rez2dKamera2 != string.Empty)
            {
                KlikNa2DObjekat(rez2dKamera2);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    void KlikNa2DObjekat(string imeObjekta)
    {

        // The sound plays on every matched tap, before the name is checked.
        kojiZvuk.Play();

        if (imeObjekta == "xDugmeMakeUp")
        {
            gameObject.SetActive(false);
        }

        else if (imeObjekta == "OKMakeupDugme")
        {
            gameObject.SetActive(false);
        }

        else if (imeObjekta == "IspredGlavneKamere")
        {
            gameObject.SetActive(false);
        }
    }

    void AnimacijaDugmeta(string arg, int on)
    {

        if (on == 0)
        {
            // Stored so that the release call clears the flag on the pressed object even if the
            // pointer has moved.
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
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }

            }
        }
    }



    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }

        return string.Empty;
    }
}
