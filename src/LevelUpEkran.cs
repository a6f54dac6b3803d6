/*
 * Runs a level-up screen. On enable it sets Konstante.dialogActive and resets the Animator, then
 * ignores clicks for five seconds. Clicks are found by raycasting from HudCamera, and a press and
 * release on the same object name counts as one click. Clicking an object whose name contains
 * WatchVideoButton asks Komunikacija to play a video ad, and OdgledaoVideoZaLevelUp later pays
 * coins and opens a reward dialog. Any other click hides the screen and returns to the previous
 * room. The blokirajReklame flag stops OnDisable from showing an interstitial ad when a video was
 * requested.
 */
using UnityEngine;
using System.Collections;

public class LevelUpEkran : MonoBehaviour {

    public KontrolaAnimacija animacije;
    public LevelKontroler levelKontrola;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public ItemsControllScript itemsControll;
    public CoinsKontroler kontrolaNovcica;
    
    private bool mozeKlik;
    private bool blokirajReklame;

    public Camera HudCamera;

    string rez2dKamera;
    string pom = string.Empty;

    void OnEnable()
    {
        Konstante.dialogActive = true;
        GetComponent<Animator>().SetBool("hideLevelUp", false);
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        itemsControll.SetLevelUp();
        mozeKlik = false;
        blokirajReklame = false;
        // OmoguciKlik runs after five seconds and stays pending if the object is disabled sooner.
        Invoke("OmoguciKlik", 5);
    }

    void OmoguciKlik()
    {
        Debug.Log("sad moze");
        mozeKlik = true;
        // Without video ads the screen closes by itself as soon as the delay ends, with no click
        // needed.
        if (!Konstante.imaVideoReklame)
        {
            levelKontrola.OmoguciPovecanjeLevela();
            StartCoroutine("SrediPosleLevelUp", false);
        }
    }

    void OnDisable()
    {
        Konstante.dialogActive = false;
        // This is set only by the video button, so the interstitial is skipped for that one
        // closing and the flag is cleared for the next showing.
        if (blokirajReklame)
        {
            blokirajReklame = false;
        }
        else
        {
            if (GameObject.Find("Komunikacija")!=null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PrikaziInterstitalReklamu("LevelUp");
            }
           
        }
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string end = RaycastFunct2DCamera(Input.mousePosition);
            // A miss on both press and release gives two empty strings, which match, so after the
            // delay a tap on empty space also reaches KlikNa2DObjekat and closes the screen.
            if (rez2dKamera == end && mozeKlik)
            {
                KlikNa2DObjekat(end);
            }
            // Releases the button stored in pom at press time, not the object under the release
            // point.
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        if (!mozeKlik)
        {
            return;
        }
        else
        {
            levelKontrola.OmoguciPovecanjeLevela();
            if (!string.IsNullOrEmpty(imeObjekta))
            {
                KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
            }
        }

        if (imeObjekta.Contains("WatchVideoButton"))
        {
            blokirajReklame = true;
          
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("levelUP");
            }
            
        }
        else
        {
            StartCoroutine("SrediPosleLevelUp", false);
        }
    }

    public void OdgledaoVideoZaLevelUp()
    {
        int coini = itemsControll.ReturnCoinsForLevel();
        // The reward dialog gets twice the level's coins while the counter is raised by the single
        // amount; for example, 50 passes 100 and 50.
        kontrolaProtoka.PodesiRewardDijalog(coini * 2, true);
        kontrolaNovcica.PovecajBrojKoina(coini);
        StartCoroutine("SrediPosleLevelUp", true);//true da znaci da iskoci reward dijalog
    }

    IEnumerator SrediPosleLevelUp(bool rewardDijalog)
    {
        GetComponent<Animator>().SetBool("hideLevelUp", true);
        // The half second lets the hide animation play before rooms and dialogs change.
        yield return new WaitForSeconds(0.5f);
        if (rewardDijalog)
        {
            // The reward path keeps the dialogs open and turns on the reward dialog after the
            // room; the other path closes every dialog first.
            kontrolaProtoka.UpaliPrethodnuSobu();
            kontrolaProtoka.UpaliRewardDijalog();
        }
        else
        {
            kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
            kontrolaProtoka.UpaliPrethodnuSobu();
        }
        
    }


    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            // pom keeps the pressed name so the release call (on == 1) resets the same object's
            // animation.
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else if (on == 1)
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }



    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // The screen point is moved 4.71 along z before the ray is built; hits beyond 30 units are
        // ignored, and an empty string means nothing was hit.
        Ray ray = HudCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
        if (Physics.Raycast(ray, out hit, 30))
        {
            return (hit.transform.name);
        }
        return string.Empty;
    }

}
