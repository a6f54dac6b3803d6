/*
 * Runs a dialog that rewards the player with coins or diamonds for following or subscribing on
 * external social services, with Konstante.coinsShop choosing which currency is shown and paid.
 * Clicks are found by raycasting from HudCamera on mouse down and up. A click on a "PoljeN" object
 * sets a pending flag and asks the Komunikacija object to run the matching external call. When the
 * application resumes from pause, the first pending flag starts a coroutine that, after two
 * seconds, marks the offer as claimed in PlayerPrefs, pays the reward, refreshes which offer
 * buttons are visible and opens the reward dialog. An offer stays visible only while its
 * "ponudaFollow" + RedniBroj key is absent and CheckExternalApps reports its app type as
 * installed.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using Malee;

public class ShareFollowPonude : MonoBehaviour
{

    /// <summary>
    /// Closes the dialogs and sets up and opens the reward dialog after a claim.
    /// </summary>
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    /// <summary>
    /// Receives the coin or diamond reward once a claim's coroutine runs.
    /// </summary>
    public CoinsKontroler coinsKontroler;
    /// <summary>
    /// Camera used by RaycastFunct2DCamera to turn the mouse position into a ray.
    /// </summary>
    public Camera HudCamera;
    /// <summary>
    /// Name of the object hit on mouse down. Mouse up compares against it, so a click counts only
    /// if press and release hit the same object.
    /// </summary>
    string rez2dKamera;
    /// <summary>
    /// Pending flags, one per offer. Set when the external call is made and cleared on the next
    /// resume, which starts the matching reward coroutine.
    /// </summary>
    bool poceoFBLike1, poceoFBLike2, poceoYTLike, poceoTwitterLike, poceoViberLike, poceoVKLike, poceoLine, poceoInstagramFollow;
    /// <summary>
    /// Stays false until Start runs. Until then OnApplicationPause ignores resumes.
    /// </summary>
    bool pauza;
    /// <summary>
    /// True from the resume that starts a reward coroutine until that coroutine finishes two
    /// seconds later. Meanwhile clicks and the Escape close are ignored, though the click sound
    /// still plays.
    /// </summary>
    bool blokirajKlik;


    /// <summary>
    /// Ordered list of offers. Every visibility check, total and reward lookup walks it by index.
    /// </summary>
    [Reorderable]
    public SorterFinal sorter;

    /// <summary>
    /// One offer entry, combining its reward values, its app requirement and its HUD objects.
    /// </summary>
    [Serializable]
    public class Sorter
    {
        /// <summary>
        /// Lookup key used by the reward coroutines, for example "LikeTaldevo", to find this
        /// entry's reward value.
        /// </summary>
        public string ime_Elementa;
        /// <summary>
        /// App type passed to CheckExternalApps. The offer is shown and counted only when this app
        /// is reported installed.
        /// </summary>
        public CheckExternalApps.appList tip;

        /// <summary>
        /// Suffix of this offer's PlayerPrefs key. The coroutines write fixed keys ponudaFollow0 to
        /// ponudaFollow7, so the entry with RedniBroj 0 is the one hidden after UspesanLikeTaldevo
        /// runs.
        /// </summary>
        public int RedniBroj;
        /// <summary>
        /// Reward paid and shown when Konstante.coinsShop is true.
        /// </summary>
        public int vrednostNovcici;
        /// <summary>
        /// Reward paid and shown when Konstante.coinsShop is false.
        /// </summary>
        public int vrednostDijmanti;

        //ovo su polja na hudu
        public Text vrednostTXT;
        /// <summary>
        /// Only one of the two icons is active at a time, chosen by PodesiKoineIliDijamantPonudu.
        /// </summary>
        public GameObject icoCoin, icoDiamonds;
        /// <summary>
        /// Root object of the offer button. PodesiPonude turns it on or off.
        /// </summary>
        public GameObject dugmeHolder;
    }
    /// <summary>
    /// Concrete subclass of the generic reorderable array, so Unity can serialize the list and the
    /// Reorderable attribute can draw it.
    /// </summary>
    [System.Serializable]
    public class SorterFinal : Malee.ReorderableArray<Sorter>
    {
    }

    /// <summary>
    /// Turns on resume handling in OnApplicationPause only after the first frame's Start.
    /// </summary>
    void Start()
    {
        pauza = true;
    }

    /// <summary>
    /// Runs every time the dialog is shown. It relabels values for the current currency, marks a
    /// dialog as open, refreshes offer visibility and asks Komunikacija to re-check the network.
    /// </summary>
    void OnEnable()
    {
        PodesiKoineIliDijamantPonudu();

        // Read elsewhere to know a dialog is open. OnDisable sets it back to false.
        Konstante.dialogActive = true;
        PodesiPonude();

        // Komunikacija is optional here. Every call to it in this class is guarded by a Find null
        // check.
        if (GameObject.Find("Komunikacija") != null)
            GameObject.Find("Komunikacija").SendMessage("ProveriNet");
    }

    /// <summary>
    /// Clears the open-dialog marker set in OnEnable.
    /// </summary>
    void OnDisable()
    {
        Konstante.dialogActive = false;
    }


    // Update is called once per frame
    void Update()
    {
        // Escape first dismisses a Chartboost view if Konstante.Chartboost says one is up.
        // Otherwise it closes all dialogs, but not while a reward coroutine holds blokirajKlik.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Konstante.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else
            {
                if (!blokirajKlik)
                    kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
            }
        }

        //ovo je for mouse down
        if (Input.GetMouseButtonDown(0))
        {
            // Remembers the pressed object and plays its pressed animation.
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // Re-raycasts on release. An empty hit on both press and release also matches, but
            // KlikNa2DObjekat does nothing for an empty name.
            string x = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera == x)
            {
                //dugme up
                KlikNa2DObjekat(x);
            }
            // Releases the animation of the object pressed earlier, even if the pointer moved off
            // it.
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    /// <summary>
    /// Dispatches a confirmed click by object name. The close button shuts the dialogs. Each
    /// "PoljeN" either records a pending flag and starts its external call, or shows a no-network
    /// toast when Konstante.ImaNet is false.
    /// </summary>
    void KlikNa2DObjekat(string imeObjekta)
    {
        // Plays the interface sound for any named hit, before the blokirajKlik check, so the sound
        // plays even while clicks are blocked.
        if (!string.IsNullOrEmpty(imeObjekta))
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

        if (blokirajKlik)
            return;

        if (imeObjekta == "xDugmeFollowPonude")
        {
            kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
        }
        else if (imeObjekta == "Polje1")
        {
            if (Konstante.ImaNet)
            {
                // The flag is set before the call because the reward is granted only when the app
                // later resumes in OnApplicationPause, not on return from this call.
                poceoFBLike1 = true;
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("CallFBLikeCompany", false);
            }
            else
            {
                // With no network, no flag is set, so a later resume grants nothing for this
                // offer.
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast", true);
            }
        }
        else if (imeObjekta == "Polje2")
        {
            if (Konstante.ImaNet)
            {
                poceoFBLike2 = true;
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("CallFBLikePage", false);
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast", true);
            }
        }
        else if (imeObjekta == "Polje3")
        {
            if (Konstante.ImaNet)
            {
                poceoYTLike = true;
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("CallSubscribeYoutube", false);
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast", true);
            }
        }
        else if (imeObjekta == "Polje4")
        {
            if (Konstante.ImaNet)
            {
                poceoTwitterLike = true;
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("CallFollowOnTwitter", false);
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast", true);
            }
        }
        else if (imeObjekta == "Polje5")
        {
            if (Konstante.ImaNet)
            {
                poceoViberLike = true;
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("CallViberSubscribe", false);
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast", true);
            }
        }
        else if (imeObjekta == "Polje6")
        {
            if (Konstante.ImaNet)
            {
                poceoVKLike = true;
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("CallFollowVK", false);
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast", true);
            }
        }
        else if (imeObjekta == "Polje7")
        {
            if (Konstante.ImaNet)
            {
                poceoLine = true;
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("CallFollowLine", false);
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast", true);
            }
        }
        else if (imeObjekta == "Polje8")
        {
            if (Konstante.ImaNet)
            {
                poceoInstagramFollow = true;
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("CallFollowInstagram", false);
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast", true);
            }
        }
    }




    /// <summary>
    /// Reward step for the "LikeTaldevo" entry, started by name from OnApplicationPause. Renaming
    /// this method breaks the StartCoroutine string. The seven methods below follow the same steps
    /// with their own key and entry name.
    /// </summary>
    IEnumerator UspesanLikeTaldevo()
    {
        // While the coroutine waits, blokirajKlik stays true. The PodesiPonude call in
        // OnApplicationPause has already run without the key, so the button stays visible until
        // the refresh below.
        yield return new WaitForSeconds(2f);
        blokirajKlik = false;

        // Only the key's presence is checked elsewhere. Its value is never read.
        PlayerPrefs.SetString("ponudaFollow0", "sss");
        // The currency is read again here, so it can differ from the one shown when the offer was
        // clicked.
        if (Konstante.coinsShop)
        {
            coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("LikeTaldevo"));
            // The reward value is looked up a second time. Both lookups give the same number, for
            // example 50 coins paid and 50 shown in the dialog.
            kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("LikeTaldevo"), true);
        }
        else
        {
            coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("LikeTaldevo"));
            kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("LikeTaldevo"), false);
        }

        // Now that the key exists, this refresh hides the claimed button before the reward dialog
        // opens.
        PodesiPonude();
        kontrolaProtoka.UpaliRewardDijalog();
    }
    IEnumerator UspesanLikePets()
    {
        yield return new WaitForSeconds(2f);
        blokirajKlik = false;

        PlayerPrefs.SetString("ponudaFollow1", "sss");
        if (Konstante.coinsShop)
        {
            coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("LikePets"));
            kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("LikePets"), true);
        }
        else
        {
            coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("LikePets"));
            kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("LikePets"), false);
        }

        PodesiPonude();
        kontrolaProtoka.UpaliRewardDijalog();
    }
    IEnumerator UspesanYTSubscribe()
    {
        yield return new WaitForSeconds(2f);
        blokirajKlik = false;

        PlayerPrefs.SetString("ponudaFollow2", "sss");
        if (Konstante.coinsShop)
        {
            coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("YTSubscribe"));
            kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("YTSubscribe"), true);
        }
        else
        {
            coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("YTSubscribe"));
            kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("YTSubscribe"), false);
        }

        PodesiPonude();
        kontrolaProtoka.UpaliRewardDijalog();
    }
    IEnumerator UspesanTWFollow()
    {
        yield return new WaitForSeconds(2f);
        blokirajKlik = false;

        PlayerPrefs.SetString("ponudaFollow3", "sss");
        if (Konstante.coinsShop)
        {
            coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("TWFollow"));
            kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("TWFollow"), true);
        }
        else
        {
            coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("TWFollow"));
            kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("TWFollow"), false);
        }

        PodesiPonude();
        kontrolaProtoka.UpaliRewardDijalog();
    }
    IEnumerator UspesanViberFollow()
    {
        yield return new WaitForSeconds(2f);
        blokirajKlik = false;

        PlayerPrefs.SetString("ponudaFollow4", "sss");
        if (Konstante.coinsShop)
        {
            coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("ViberFollow"));
            kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("ViberFollow"), true);
        }
        else
        {
            coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("ViberFollow"));
            kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("ViberFollow"), false);
        }

        PodesiPonude();
        kontrolaProtoka.UpaliRewardDijalog();
    }
    IEnumerator UspesanVKFollow()
    {
        yield return new WaitForSeconds(2f);
        blokirajKlik = false;

        PlayerPrefs.SetString("ponudaFollow5", "sss");
        if (Konstante.coinsShop)
        {
            coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("VKFollow"));
            kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("VKFollow"), true);
        }
        else
        {
            coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("VKFollow"));
            kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("VKFollow"), false);
        }

        PodesiPonude();
        kontrolaProtoka.UpaliRewardDijalog();

    }
    IEnumerator UspesanLineFollow()
    {
        yield return new WaitForSeconds(2f);
        blokirajKlik = false;

        PlayerPrefs.SetString("ponudaFollow6", "sss");
        if (Konstante.coinsShop)
        {
            coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("LineFollow"));
            kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("LineFollow"), true);
        }
        else
        {
            coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("LineFollow"));
            kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("LineFollow"), false);
        }

        PodesiPonude();
        kontrolaProtoka.UpaliRewardDijalog();
    }
    IEnumerator UspesanInstagramFollow()
    {
        yield return new WaitForSeconds(2f);
        blokirajKlik = false;

        PlayerPrefs.SetString("ponudaFollow7", "sss");
        if (Konstante.coinsShop)
        {
            coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("InstaFollow"));
            kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("InstaFollow"), true);
        }
        else
        {
            coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("InstaFollow"));
            kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("InstaFollow"), false);
        }

        PodesiPonude();
        kontrolaProtoka.UpaliRewardDijalog();
    }

    /// <summary>
    /// Handles the return to the game after an external call. Because of the else-if chain, only
    /// one pending offer is processed per resume. Any other set flags wait for a later resume.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        
        // Acts only on resume, when paused is false, and only after Start has set pauza.
        if (pauza && !paused)
        {
            if (poceoFBLike1)
            {
                poceoFBLike1 = false;
                // Blocks clicks and Escape at once, before the coroutine's two-second wait begins.
                blokirajKlik = true;
                StartCoroutine("UspesanLikeTaldevo");
            }
            else if (poceoFBLike2)
            {
                poceoFBLike2 = false;
                blokirajKlik = true;
                StartCoroutine("UspesanLikePets");
            }
            else if (poceoYTLike)
            {
                poceoYTLike = false;
                blokirajKlik = true;
                StartCoroutine("UspesanYTSubscribe");
            }
            else if (poceoTwitterLike)
            {
                poceoTwitterLike = false;
                blokirajKlik = true;
                StartCoroutine("UspesanTWFollow");
            }
            else if (poceoViberLike)
            {
                poceoViberLike = false;
                blokirajKlik = true;
                StartCoroutine("UspesanViberFollow");
            }
            else if (poceoVKLike)
            {
                poceoVKLike = false;
                blokirajKlik = true;
                StartCoroutine("UspesanVKFollow");
            }
            else if (poceoLine)
            {
                poceoLine = false;
                blokirajKlik = true;
                StartCoroutine("UspesanLineFollow");
            }
            else if (poceoInstagramFollow)
            {
                poceoInstagramFollow = false;
                blokirajKlik = true;
                StartCoroutine("UspesanInstagramFollow");
            }

            // Runs on every resume while pauza is true, even with no pending flag, so visibility
            // follows app installs or uninstalls made outside the game.
            PodesiPonude();
            if (GameObject.Find("Komunikacija") != null)
                GameObject.Find("Komunikacija").SendMessage("ProveriNet");
        }

    }




    /// <summary>
    /// Asks CheckExternalApps whether the app type of the entry at this list index is installed.
    /// </summary>
    bool CheckAppInstalled(int indeks)
    {
        if (CheckExternalApps._instanca.ifAppInstalled(sorter[indeks].tip))
            return true;

        return false;
    }

    /// <summary>
    /// Sums the coin values of offers that are still claimable, meaning unclaimed and with the app
    /// installed. For example, entries worth 50 and 100 with the 50 one claimed give "100". Returns
    /// "0" for an empty list.
    /// </summary>
    public string VratiBrojKoinaZaFollow()
    {
        int brojKoinaZaFollow = 0;
        for (int i = 0; i < sorter.Length; i++)
        {
            int dugmeIndeks = sorter[i].RedniBroj;
            if (!PlayerPrefs.HasKey("ponudaFollow" + dugmeIndeks) && CheckAppInstalled(i))
            {
                brojKoinaZaFollow += sorter[i].vrednostNovcici;
            }
        }

        return brojKoinaZaFollow.ToString();
    }
    /// <summary>
    /// Same as the coin total but sums vrednostDijmanti. The local variable name is reused from the
    /// coin version.
    /// </summary>
    public string VratiBrojDijamanataZaFollow()
    {
        int brojKoinaZaFollow = 0;
        for (int i = 0; i < sorter.Length; i++)
        {
            int dugmeIndeks = sorter[i].RedniBroj;
            if (!PlayerPrefs.HasKey("ponudaFollow" + dugmeIndeks) && CheckAppInstalled(i))
            {
                brojKoinaZaFollow += sorter[i].vrednostDijmanti;
            }
        }

        return brojKoinaZaFollow.ToString();
    }
    /// <summary>
    /// Counts claimable offers using the same rule as the totals.
    /// </summary>
    public int PrebrojAktivnePonude()
    {
        int br = 0;

        for (int i = 0; i < sorter.Length; i++)
        {
            int dugmeIndeks = sorter[i].RedniBroj;
            if (!PlayerPrefs.HasKey("ponudaFollow" + dugmeIndeks) && CheckAppInstalled(i))
            {
                br++;
            }
        }

        return br;
    }


    /// <summary>
    /// Shows each claimable offer's button and hides the rest.
    /// </summary>
    void PodesiPonude()
    {
        float steper = 0;
        int brojakPonuda = PrebrojAktivnePonude();
        Debug.Log("brojAktPon: " + brojakPonuda);
        // When nothing is claimable, only entries whose key exists are hidden. Unclaimed entries
        // whose app is missing keep whatever active state they already had.
        if (brojakPonuda == 0)
        {
            for (int i = 0; i < sorter.Length; i++)
            {
                if (PlayerPrefs.HasKey("ponudaFollow" + sorter[i].RedniBroj))
                    sorter[i].dugmeHolder.SetActive(false);
            }
            return;
        }


        int brojac = 0;
        // Normal case: each entry's button is set active exactly when its key is absent and its
        // app is installed.
        for (int i = 0; i < sorter.Length; i++)
        {
            if (!PlayerPrefs.HasKey("ponudaFollow" + sorter[i].RedniBroj) && CheckAppInstalled(i))
            {
                sorter[i].dugmeHolder.SetActive(true);

                brojac += 1;
            }
            else
            {
                sorter[i].dugmeHolder.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Writes "+value" and the matching icon for every entry according to the current currency. It
    /// is called from OnEnable, so a currency change shows up the next time the dialog opens.
    /// </summary>
    void PodesiKoineIliDijamantPonudu()
    {
        for (int i = 0; i < sorter.Length; i++)
        {
            if (Konstante.coinsShop)
            {
                sorter[i].vrednostTXT.text = "+" + sorter[i].vrednostNovcici;
                sorter[i].icoDiamonds.SetActive(false);
                sorter[i].icoCoin.SetActive(true);
            }
            else
            {
                sorter[i].vrednostTXT.text = "+" + sorter[i].vrednostDijmanti;
                sorter[i].icoDiamonds.SetActive(true);
                sorter[i].icoCoin.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Finds the first entry whose ime_Elementa equals the given name and returns its reward in the
    /// current currency.
    /// </summary>
    int NadjiIndkesDugmetaIVratiVrednost(string ime)
    {
        // Stays 0 if no entry matches, so the first entry's value is returned in that case.
        int indeksBtn = 0;

        for (int i = 0; i < sorter.Length; i++)
        {
            if (sorter[i].ime_Elementa == ime)
            {
                indeksBtn = i;
                break;
            }
        }


        // The currency chosen here is the one paid by the calling coroutine, since both read
        // Konstante.coinsShop.
        int vratiNagradu = 0;
        if (Konstante.coinsShop)
            vratiNagradu = sorter[indeksBtn].vrednostNovcici;
        else
            vratiNagradu = sorter[indeksBtn].vrednostDijmanti;


        return vratiNagradu;
    }


    /// <summary>
    /// Returns the total claimable reward for the requested currency, using the same availability
    /// rule as VratiBrojKoinaZaFollow and VratiBrojDijamanataZaFollow, but as an int.
    /// </summary>
    public int VratiVrednostSvihDostupnihPonuda(bool koini)
    {
        int vratiVrednost = 0;
        if (koini)
        {
            for (int i = 0; i < sorter.Length; i++)
            {
                int dugmeIndeks = sorter[i].RedniBroj;
                if (!PlayerPrefs.HasKey("ponudaFollow" + dugmeIndeks) && CheckAppInstalled(i))
                {
                    vratiVrednost += sorter[i].vrednostNovcici;
                }
            }
            return vratiVrednost;
        }
        else
        {
            for (int i = 0; i < sorter.Length; i++)
            {
                int dugmeIndeks = sorter[i].RedniBroj;
                if (!PlayerPrefs.HasKey("ponudaFollow" + dugmeIndeks) && CheckAppInstalled(i))
                {
                    vratiVrednost += sorter[i].vrednostDijmanti;
                }
            }
            return vratiVrednost;
        }
    }



    /// <summary>
    /// Name of the object pressed last. The release step animates this object, not the one under
    /// the pointer.
    /// </summary>
    string pom = string.Empty;
    /// <summary>
    /// Passing 0 stores arg and sets the Animator's "dugmePritisnuto" bool to true. Any other value
    /// clears that bool on the stored object. The object is skipped if it cannot be found or has no
    /// Animator.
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
            // An empty or stale name makes Find return null, so the release step does nothing.
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

    /// <summary>
    /// Returns the name of the first collider hit within 30 units along the HudCamera ray through
    /// the given screen point, or an empty string if nothing is hit.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;

        }
        else
        {
            return string.Empty;
        }
    }

}
