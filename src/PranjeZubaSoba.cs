/*
 * Handles input in the tooth-brushing room other than tool dragging: Escape, UI buttons and taps
 * on the head. A press records the name of what the HUD ray hit and presses that button's
 * animator. A release counts as a click only when it hits the same object; names containing Dugme
 * go to button actions and all others go to head reactions. Every way out of the room passes
 * through UpaliKupatiloSobu.
 */
using UnityEngine;
using System;

public class PranjeZubaSoba : MonoBehaviour {

    public Camera HudCamera;

    public KontrolaAnimacija animacijePranjeZuba;

    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public ScreenShotKontroler screenShootKontroler;

    private string rez2dKamera;
    private string pom = string.Empty;

    public GameObject kolajderiZaOci;

    private void OnEnable()
    {
        // Eye colliders exist only while this room is active.
        kolajderiZaOci.SetActive(true);
    }

    private void OnDisable()
    {
        kolajderiZaOci.SetActive(false);
    }
    void Update()
    {
            // When Konstante.Chartboost is set, Escape only sends SkloniChartboost to a
            // Komunikacija object if one exists; otherwise it returns to the bathroom.
            if(Input.GetKeyUp(KeyCode.Escape))
            {
                if(Konstante.Chartboost)
                {                
                    if (GameObject.Find("Komunikacija") != null)
                    { 
                        GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                    }

                }
                else
                {
                    UpaliKupatiloSobu();
                }
            }

        if (Input.GetMouseButtonDown(0))
        {
            // Cleared first so that, while either makeup dialog exists, the release cannot match a
            // non-null name and no click fires.
            rez2dKamera = null;
            if (GameObject.Find("MakeupDialog1") != null)
            {
                return;
            }

            if (GameObject.Find("MakeupDialog2") != null)
            {
                return;
            }

            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // For example, pressing ScreenshotDugme and releasing on it takes a screenshot;
            // releasing elsewhere does nothing except release the pressed animation.
            string rezKamera = RaycastFunct2DCamera(Input.mousePosition);
            if (rezKamera.Contains("Dugme"))
            {
                if (rez2dKamera == rezKamera)
                {
                    KlikNa2DObjekat(rezKamera);
                }
            }
            else if (rez2dKamera == rezKamera) {
                KlikNa3DObjekat(rezKamera);
            }
            AnimacijaDugmeta(rez2dKamera,1);
        }
    }

    /// <summary>
    /// Button names map to a sound plus room change, a screenshot flagged as coming from this room,
    /// or one of the two shops.
    /// </summary>
    void KlikNa2DObjekat(string imeObjekta)
    {
        if(imeObjekta == "CloseDugme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
            UpaliKupatiloSobu();
        }
        else if(imeObjekta == "ScreenshotDugme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvuk(4);
            Konstante.screenShotIzPranjaZuba = true;
            screenShootKontroler.Slikaj();
        }
        else if(imeObjekta == "CoinsHolderDugme")
        {
            kontrolaProtoka.UpaliShopZaCoins();
        }
        else if(imeObjekta == "DiamondsHolderDugme")
        {
            kontrolaProtoka.UpaliShopZaDijamante();
        }

    }

    /// <summary>
    /// A tap on the mouth or a coloured stroke collider plays the bite reaction, each eye collider
    /// plays its matching eye hit, and GlavaKol does nothing.
    /// </summary>
    void KlikNa3DObjekat(string imeObjekta)
    {
        Debug.Log(imeObjekta);
        if (imeObjekta == "GlavaKol")
        {
        } else if(imeObjekta.Contains("UstaKol") || imeObjekta.Contains("Crveni") || imeObjekta.Contains("Plavi") || imeObjekta.Contains("Zeleni") || imeObjekta.Contains("Zuti"))
        {
            animacijePranjeZuba.KadTeGricnePranjeZuba();
        }
        else if(imeObjekta == "LevoOkoKol") {
            animacijePranjeZuba.UdaracLevoOko();
        }
        else if(imeObjekta == "DesnoOkoKol") {
            animacijePranjeZuba.UdaracDesnoOKo();
        }
    }

    /// <summary>
    /// Cancels effects, asks Komunikacija, if present, for an interstitial tagged with this room's
    /// name, stops all sounds, then switches to the bathroom.
    /// </summary>
    void UpaliKupatiloSobu()
    {
        animacijePranjeZuba.OtkaziSpecEfekte();
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PrikaziInterstitalReklamu("PranjeZubaSoba");
        }
        KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke();
        kontrolaProtoka.UpaliSobuKupatilo();
    }

    /// <summary>
    /// With on equal to 0 it stores the pressed name in pom and sets dugmePritisnuto. Any other
    /// value clears the flag on the object named by the stored pom, so release works even if the
    /// pointer moved off the button.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

    /// <summary>
    /// Same lookup as the brushing controller's, but with a 50 unit range.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        Ray ray2D = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
        RaycastHit hit2D;
        if (Physics.Raycast(ray2D, out hit2D, 50f))
        {
            return hit2D.transform.name;
        }
        return string.Empty;
    }
}
