/*
 * Shows a countdown until a deadline stored in PlayerPrefs under "Vreme7DanaUnapred". On enable,
 * PodesiTajmer works out the seconds left. If time remains, a repeating PokreniTajmer call
 * subtracts one second per call and writes the time into tajmerTXT; otherwise IstekloVreme runs at
 * once. IstekloVreme stops the repeat, hides the text, tells KontrolerSpecDugmici the time is up
 * and closes the dialog through Exit. Button clicks are found by raycasting through HudCamera on
 * press and on release. When the application resumes, the countdown is computed again from the
 * stored deadline.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class NijeProslo7DanaDijalog : MonoBehaviour
{
    public Camera HudCamera;
    private string rez2dKamera;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public KontrolaAnimacija animacije;
    public Text tajmerTXT;

    /// <summary>
    /// Set to true in Start; OnApplicationPause only recomputes the timer once this is true, so
    /// resume events before Start has run are ignored.
    /// </summary>
    bool pauza;
    /// <summary>
    /// Seconds left until the stored deadline; it stays -1 until PodesiTajmer first sets it, and
    /// PokreniTajmer lowers it by one per call.
    /// </summary>
    private double preostaloVreme = -1;

    /// <summary>
    /// Name of the object pressed on mouse-down, kept so that the release resets the same button's
    /// animator; the local pom in Update hides this field.
    /// </summary>
    private string pom = string.Empty;
    void Start()
    {
        pauza = true;
    }
    void OnEnable()
    {
        // Raised while this dialog is shown and cleared again in OnDisable.
        Konstante.dialogActive = true;
        PodesiTajmer();
    }
     void OnDisable()
    {
        // Stops the countdown while the dialog is hidden; OnEnable starts it again through
        // PodesiTajmer.
        CancelInvoke("PokreniTajmer");
        Konstante.dialogActive = false;
    }

    void Update()
    {
        // When the Chartboost flag is set, Escape asks Komunikacija to dismiss Chartboost and
        // leaves this dialog open; otherwise it closes the dialog.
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
                Exit();
            }

        }
        if (Input.GetMouseButtonDown(0))
        {
            // Remembers what was under the pointer at press time, so the release can be compared
            // against it.
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string pom = RaycastFunct2DCamera(Input.mousePosition);
            // A click counts only if the release hits the same named object as the press and
            // something was hit, so dragging off a button cancels it.
            if (rez2dKamera == pom && pom != string.Empty)
            {
                KlikNa2DObjekat(pom);
            }
            // The pressed button's animation is always released, even when the click was
            // cancelled.
            AnimacijaDugmeta(rez2dKamera, 1);
        }

    }


    void KlikNa2DObjekat(string imeObjekta)
    {
        // The sound plays for any non-empty hit, including objects that are neither button.
        KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
        if (imeObjekta == "xDugme") // klik na x DUGME
        {
           Exit();

        }
        else
        if (imeObjekta == "OkDugme") // klik na OK DUGME
        {
            Exit();

        }
    }

    private void PodesiTajmer()
    {
        DateTime currentDate = System.DateTime.UtcNow;
        // The deadline is stored as DateTime.ToBinary text; with no stored value the default is
        // now, so the remaining time is about zero or less and the dialog expires at once.
        long temp = Convert.ToInt64(PlayerPrefs.GetString("Vreme7DanaUnapred", System.DateTime.UtcNow.ToBinary().ToString()));
        DateTime endDate = DateTime.FromBinary(temp);
        // Example: a deadline 2 days and 3 hours ahead gives 172800 + 10800 = 183600 seconds.
        TimeSpan razlika = endDate.Subtract(currentDate);
        preostaloVreme = razlika.TotalSeconds;
        if (preostaloVreme > 0)
        {
            tajmerTXT.gameObject.SetActive(true);
            // Cancelling first keeps a second enable or a resume from stacking two repeats, which
            // would subtract two seconds per second.
            CancelInvoke("PokreniTajmer"); 
            // The first call runs immediately, so the text is filled before a full second passes.
            InvokeRepeating("PokreniTajmer", 0f, 1f);
        }
        else
        {
            // The deadline has already passed.
            IstekloVreme();
        }
    
    }
    private void PokreniTajmer()
    {
        preostaloVreme = preostaloVreme - 1;
        // The value is clamped at zero before IstekloVreme runs; the rest of this method still
        // runs afterwards and formats the zero.
        if (preostaloVreme <= 0)
        {
            preostaloVreme = 0;
            IstekloVreme();
        }
        // The value is rounded up, so 59.4 seconds shows as 60, which formats as "01m:00s".
        int seconds = Mathf.CeilToInt((float)preostaloVreme);
        // The integer divisions run before the conversion to float, so every part is whole.
        // Example: 183600 gives days 2, hours 51 % 24 = 3, minutes 3060 % 60 = 0.
        float days = seconds / (24 * 3600);
        float hours = (seconds / 3600) % 24;
        float minutes = (seconds / 60) % 60;
        float secondss = seconds % 60;
        // Uses the coarsest format that fits: days and hours, then hours and minutes, then minutes
        // and seconds. The 183600 example shows "2d:03h".
        if (days >= 1)
        {
            tajmerTXT.text = string.Format("{0}d:{1:00}h", days, hours);
        }
        else
        if (hours >= 1)
        {
            tajmerTXT.text = string.Format("{0:00}h:{1:00}m", hours, minutes);
        }
        else
        {
            tajmerTXT.text = string.Format("{0:00}m:{1:00}s", minutes, secondss);
        }
    }
    private void IstekloVreme()
    {
       
        // The repeat is cancelled first so that no further tick runs after the dialog has closed.
        CancelInvoke("PokreniTajmer");
        tajmerTXT.gameObject.SetActive(false);
        KontrolerSpecDugmici._instanca.IstekloVreme();
        Exit();
    }

    private void Exit() // prozor
    {
        // If the dialog was opened from dress-up, that flag is cleared, the dress-up idle
        // animation plays and only this object is hidden; otherwise kontrolaProtoka closes every
        // dialog.
        if (Konstante.sedamDanaDijalogIzDressUp)
        {
            Konstante.sedamDanaDijalogIzDressUp = false;
            animacije.PustiIdleDressUpIzSobe();
            gameObject.SetActive(false);
        }
        else
        {
            kontrolaProtoka.UgasiSveDijaloge();
        }
    }

    /// <summary>
    /// With on == 0 it stores the name and sets the animator's "dugmePritisnuto" bool; any other
    /// value clears that bool on the stored name. Objects without an Animator are skipped.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on) // aktiviranje animacije pritiska dugmeta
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
            if(GameObject.Find(pom) != null)
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }

    }

    /// <summary>
    /// Casts a ray of at most 30 units through HudCamera at the pointer and returns the name of the
    /// transform it hits, or an empty string when nothing is hit. It uses 3D physics colliders.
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

    /// <summary>
    /// Only a resume does anything: the repeating call does not fire while the app is paused, so
    /// the counter would lag unless it is recomputed from the stored deadline.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauza == true)
        {
            if (pauseStatus)
            {
                
            }
            else
            {
                if (!pauseStatus)//kada se application ILI resume-uje
                {
                    PodesiTajmer();
                }
            }
        }
        
    }
}
