/*
 * Shows a weekly special offer for diamonds: on enable it fills the price and reward texts from
 * Konstante and starts a countdown to the next Sunday at 23:59:59 local time. Update ticks the
 * countdown and shows it as h:m:s or m:s. When it runs out, Update clears Konstante.prikaziSpecial
 * and closes all dialogs. Collect starts the SpecialOfferDijamanti in-app purchase through
 * Komunikacija without closing the dialog, while x closes it. Returning from an application pause
 * recomputes the countdown from the clock.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SpecialOfferDijalogNovo : MonoBehaviour
{

    public Camera HudCamera;
    private string rez2dKamera;

    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public Text manjiDobitakTXT;
    public Text veciDobitakTXT;
    public Text cenaTXT;
    public Text tajmerTXT;

    /// <summary>
    /// ukljuciTajmer gates the countdown in Update; pauza stays false until Start runs, so pause
    /// events before that are ignored.
    /// </summary>
    private bool ukljuciTajmer;
    private bool pauza;
    double preostaloVremeSpecialOffer = -1;

    private string pom = string.Empty;

    // Use this for initialization
    void Start()
    {
        pauza = true;
    }

    void OnEnable()
    {
        Konstante.dialogActive = true;

        cenaTXT.text = Konstante.cenaSpecialOfferD;

        int manji = Konstante.dobitakDiamondsShop[0];
        // The smaller amount is half of the first shop entry by integer division, e.g. 25 shows 12
        // and 25.
        manjiDobitakTXT.text = (manji / 2).ToString();
        veciDobitakTXT.text = manji.ToString();

        PodesiTajmer();
    }

    void OnDisable()
    {

        Konstante.dialogActive = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (ukljuciTajmer)
        {
            preostaloVremeSpecialOffer -= Time.deltaTime;
            // Crossing zero clamps the time to 0 and expires the offer once; the rest of this
            // block still runs, so the label shows 00m:00s.
            if (preostaloVremeSpecialOffer < 0) { preostaloVremeSpecialOffer = 0; ukljuciTajmer = false; IstekloVreme(); }

            // The ceiling rounds partial seconds up, e.g. 3724.3 becomes 3725: hours 1, minutes 2,
            // seconds 5, shown as 01h:02m:05s.
            int intTimer = Mathf.CeilToInt((float)preostaloVremeSpecialOffer);
            float hours = intTimer / 3600;
            float minutes = (intTimer / 60) % 60;
            float seconds = intTimer % 60;

            if (hours >= 1)
                tajmerTXT.text = string.Format("{0:00}h:{1:00}m:{2:00}s", hours, minutes, seconds);
            else
                tajmerTXT.text = string.Format("{0:00}m:{1:00}s", minutes, seconds);
        }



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
            if (rez2dKamera == pom)//ako je kliknuo na isti trougao sa koliko je poceo da dodirkuje
            { // DA
                KlikNa2DObjekat(pom);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }
    private void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "CollectDugme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
            // The dialog flag is set only when the purchase was not already marked as started from
            // the button.
            if (Konstante.pokreceSpecialOfferSaDugmeta == false)
                Konstante.pokreceSpecialOfferSaDijaloga = true;

            if (GameObject.Find("Komunikacija") != null)
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("SpecialOfferDijamanti");

        }
        else if (imeObjekta == "xDugmeSpecial")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
            kontrolaProtoka.UgasiSveDijaloge();
        }
    }

    private void PodesiTajmer()
    {
        DateTime naDan = System.DateTime.Now;
        DateTime naPlan = GetNextWeekday(DayOfWeek.Sunday);
        TimeSpan ts = naPlan.Subtract(naDan);
        preostaloVremeSpecialOffer = ts.TotalSeconds;

        // Only an exact value of -1 skips the timer and expires the offer at once.
        if (preostaloVremeSpecialOffer != -1)
        {
            ukljuciTajmer = true;
        }
        else
        {
            IstekloVreme();
        }
    }

    private void IstekloVreme()
    {
        Konstante.prikaziSpecial = false;
        ukljuciTajmer = false;
        kontrolaProtoka.UgasiSveDijaloge();
    }

    DateTime GetNextWeekday(DayOfWeek day)
    {
        DateTime date = System.DateTime.Now;

        // Stepping starts from today, so a Sunday counts as its own target; e.g. Friday 10:00:00
        // gives a countdown of 61h:59m:59s.
        while (date.DayOfWeek != day)
            date = date.AddDays(1);

        //Pokusaj da dobije najveci broj minuta i sekundi za odredjeni dan
        System.DateTime returnDate = new DateTime(date.Year, date.Month, date.Day, 23, 59, 59);

        return returnDate;
    }

    void OnApplicationPause(bool arg)
    {
        if (pauza)
        {
            if (arg == true)
            {
            }
            else if (arg == false)
            {
                // Resuming (arg false) recomputes the remaining time from the system clock instead
                // of relying on the per-frame subtraction; pausing (arg true) does nothing.
                PodesiTajmer();
            }
        }
    }

    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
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
