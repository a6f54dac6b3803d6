/*
 * Runs the end-of-game screen for a mini game. When the object is enabled, it shows either a
 * native ad built from Konstante values or a cross-promotion for the first of four apps found not
 * installed. If neither is shown, it moves the panel instead, then shows coins, score and the
 * stored high score. Update turns screen clicks into button actions by raycasting from
 * smashCamera; it acts only when press and release hit the same object name. Other work goes out
 * by SendMessage to a scene object named Komunikacija, and the global score is reset when the
 * object is disabled.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;


public class KrajIgriceConnect : MonoBehaviour
{
    public Camera smashCamera;
    public AudioSource KlikZvuk;
    public AudioSource pozadinskiZvuk;
    /// <summary>
    /// Holds the object name hit on mouse press, so that the release can compare against it.
    /// </summary>
    string rez;
    public int KojaIgrica;
    public GameObject loader;
    public Text brojKoina;
    public Text score;
    public Text highScore;
    
    [Header("NativeAd")]
    public RectTransform panelTransform;
    public GameObject nativeAdCeo;
    public Text callToActionTXT;
    public Text titleTXT;
    public Text descriptionTXT;
    public Image ikonica;
    
    [Header("CrossPromo")]
    public GameObject crossPromoCeo;
    /// <summary>
    /// Indexes 0 to 3 follow the order of the four install checks in OnEnable, so the array needs
    /// at least four entries for every branch to work.
    /// </summary>
    public GameObject[] games;
   

    /// <summary>
    /// Copies the three ad texts from Konstante and loads the icon only if the file exists;
    /// otherwise the icon keeps whatever sprite it already had.
    /// </summary>
    void SetNativeAd()
    {
        titleTXT.text = Konstante.adtitleMiniGames;
        callToActionTXT.text = Konstante.adCalltoActionMiniGames;
        descriptionTXT.text = Konstante.adDescriptionMiniGames;

        byte[] fileData;
        string filePath = Konstante.putanjaDoLogoaMiniGames;
        if (File.Exists(filePath))
        {
            fileData = System.IO.File.ReadAllBytes(filePath);
            Texture2D tex = new Texture2D(128, 128);
            tex.LoadImage(fileData); //..this will auto-resize the texture dimensions.
   
            // The rect uses the width and height read after LoadImage, so the sprite covers the
            // whole loaded image rather than the 128x128 starting size.
            ikonica.sprite = Sprite.Create(tex, new Rect(0.0f, 0.0f, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        }

        nativeAdCeo.SetActive(true);
    }

    //proveravamo da li mozemo da prikazemo native ads
    private bool ProveriDaLiImaNativeAd()
    {
        // Requires the flag and all three texts to be non-empty; the icon file is not needed for
        // the ad to count as available.
        if (Konstante.imaNativeAdMiniGames && !string.IsNullOrEmpty(Konstante.adtitleMiniGames) && !string.IsNullOrEmpty(Konstante.adCalltoActionMiniGames) && !string.IsNullOrEmpty(Konstante.adDescriptionMiniGames))
            return true;
        else
            return false;
    }

    void OnEnable()
    {
        // Everything starts hidden so that only the one branch chosen below ends up visible, even
        // when the object is enabled again.
        for (int i = 0; i < games.Length; i++)
        {
            games[i].SetActive(false);
        }
        crossPromoCeo.SetActive(false);
        nativeAdCeo.SetActive(false);

        // The native ad wins unless a "BlokirajReklame" key exists with any value; in that case
        // the first promoted app that is not installed is shown. The panel offsets are left
        // unchanged when the ad is shown.
        if (ProveriDaLiImaNativeAd() && !PlayerPrefs.HasKey("BlokirajReklame"))
        {
            SetNativeAd();
        }
        /*   EMMA XPROMO   */
        else if (!CheckExternalApps._instanca.ifAppInstalled(CheckExternalApps.appList.Emma))
        {
            games[0].SetActive(true);
            crossPromoCeo.SetActive(true);
        }
        /*  MASHA XPROMO  */
        else if (!CheckExternalApps._instanca.ifAppInstalled(CheckExternalApps.appList.Masha))
        {
            games[1].SetActive(true);
            crossPromoCeo.SetActive(true);
        }
        /*  OSCAR XPROMO  */
        else if (!CheckExternalApps._instanca.ifAppInstalled(CheckExternalApps.appList.Oscar))
        {
            games[2].SetActive(true);
            crossPromoCeo.SetActive(true);
        }
        /*  LADYDOG XPROMO  */
        else if (!CheckExternalApps._instanca.ifAppInstalled(CheckExternalApps.appList.LadyDog))
        {
            games[3].SetActive(true);
            crossPromoCeo.SetActive(true);
        }
        else
        {
            // With nothing to show, the panel gets the same offsets that SkloniNativeAdConnect
            // applies.
            crossPromoCeo.SetActive(false);
            panelTransform.offsetMax = new Vector2(panelTransform.offsetMax.x, -591.7f);
            panelTransform.offsetMin = new Vector2(panelTransform.offsetMin.x, 653.8f);
        }

        brojKoina.text = "+" + LevelManager.THIS.CoinsWon.ToString();
        score.text = LevelManager.GlobalScore.ToString();

        // For example, with 120 stored and a score of 150, 150 is saved and shown; with a score of
        // 90, 120 stays.
        if (PlayerPrefs.GetInt("ConnectHighScore", 0) < LevelManager.GlobalScore)
        {
            PlayerPrefs.SetInt("ConnectHighScore", LevelManager.GlobalScore);
        }
        highScore.text = PlayerPrefs.GetInt("ConnectHighScore", 0).ToString();

		// The message is sent only if an object named Komunikacija exists in the scene.
		if (GameObject.Find ("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("ScoreZaConnect", LevelManager.GlobalScore);
        }
        
     
    }

    void OnDisable()
    {
        // OnEnable must read GlobalScore before this reset runs, or the screen would show zero.
        LevelManager.GlobalScore = 0;
    }

    // Use this for initialization
    void Start()
    {
        if (pozadinskiZvuk != null)
        {
            pozadinskiZvuk.Stop();
        }

        // Start runs once per instance, so the game counter grows once per scene load and not on
        // every OnEnable.
        Konstante.odigraoMiniIgricu = true;
        //povecavamo brojac za 1
        Konstante.brojacPartijaMiniGames++;

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "diamond_splash_endgame");
        }

        if (Konstante.pustenVideoMiniIgre)
        {
            Konstante.pustenVideoMiniIgre = false;
            return;
        }

       
        
    }

    void PustiReklame()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("PrikaziInterstitalReklamu", "diamonds_splash_kliknuonareklamu");
        }
    }

    void Update()
    {

        //sprecavamo da se izadje iz igrice
        if (Input.GetKeyUp(KeyCode.Escape))
        {
          
                // Escape never leaves directly: it either shows the loader or, when the Konstante
                // flag is set, asks Komunikacija to dismiss the shown ad.
                if (Konstante.Chartboost == false)
                {
                    loader.SetActive(true);
                }
                else
                {
                    //moramo da sklonimo chartboost reklamu koja je prikazana
                    if (GameObject.Find("Komunikacija") != null)
                    {
                        GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                    }
                }
        }

        // A press only records and animates the hit object; the action waits for the release.
        if (Input.GetMouseButtonDown(0))
        {
            rez = RaycastFunct(Input.mousePosition);
            if (rez != "")
            {
                AnimacijaDugmeta(rez, 0);
            }

        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (rez != "")
            {
                string rez2 = RaycastFunct(Input.mousePosition);
                // Dragging off the button before release gives a different name, so no action
                // fires.
                if (rez == rez2)
                {
                    if (rez2 == "LeaderboardDugme")
                    {
                        KlikZvuk.Play();
                        if (GameObject.Find("Komunikacija") != null)
                        {
                            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriLeaderBoard(KojaIgrica);
                        }
                    }
                    else if (rez2 == "RestartDugme")
                    {
                        // Restart requests an interstitial, clears the score and reloads the
                        // current scene by index.
                        PustiReklame();

                        Debug.Log("Klik na restart");
                        LevelManager.GlobalScore = 0;
                        KlikZvuk.Play();
                        Application.LoadLevel(Application.loadedLevel);
                    }
                    else if (rez2 == "QuitDugme")
                    {
                        PustiReklame();
                        KlikZvuk.Play();
                        // Quit loads nothing here itself; it only activates the loader object.
                        loader.SetActive(true);
                    }
                    else if (rez2 == "DoubleCoinsDugme")
                    {

                        KlikZvuk.Play();
                        //doubloujemo
                        if (GameObject.Find("Komunikacija") != null)
                        {
                            GameObject.Find("Komunikacija").SendMessage("InAppKupovina", "DoubleCoins");
                        }
                    }
                    else if (rez2 == "emmaDugme")
                    {//OTVARANJE URL ZA PORODICU///////////////
                        // Each of the four promo buttons opens a fixed store page for its app.
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.mycatemma.virtualpet");
                    }
                    else if (rez2 == "oscarDugme")
                    {//OTVARANJE URL ZA PORODICU///////////////
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.oscarthecat.myvirtualpet");
                    }
                    else if (rez2 == "mashaDugme")
                    {//OTVARANJE URL ZA PORODICU///////////////
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.mashathedog.myvirtualpet");
                    }
                    else if (rez2 == "ladyDogDugme")
                    {//OTVARANJE URL ZA PORODICU///////////////
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.mytalkingladydog.virtualpet");
                    }
                    else if (rez2 == "nativeAdDugme")
                    {
                        // The ad is hidden and the panel moved before Komunikacija is asked to
                        // open the ad.
                        SkloniNativeAdConnect();
                        if (GameObject.Find("Komunikacija") != null)
                        {
                            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeAdMiniGames();
                        }

                    }
                    else if (rez2 == "adchoiceDugme")
                    {
                        Application.OpenURL(Konstante.adAdChoiceUrlMiniGames);
                    }

                }

            }
            // Every release clears the pressed state of the object remembered in pom, whether or
            // not an action fired.
            AnimacijaDugmeta(rez, 1);
        }
    }

    public void SkloniNativeAdConnect()
    {
        Debug.Log("SkloniNativeAdConnect");

        nativeAdCeo.SetActive(false);
        panelTransform.offsetMax = new Vector2(panelTransform.offsetMax.x, -591.7f);
        panelTransform.offsetMin = new Vector2(panelTransform.offsetMin.x, 653.8f);
    }

    string pom = "";
    /// <summary>
    /// An on value of 0 stores arg in pom and sets "dugmePritisnuto"; any other value ignores arg
    /// and clears the flag on pom, so press and release must alternate.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {

        if (on == 0)
        {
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

    /// <summary>
    /// Casts up to 30 units from smashCamera and returns the hit transform's name, or an empty
    /// string on a miss. Buttons are therefore matched by GameObject name.
    /// </summary>
    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = smashCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }

        return string.Empty;
    }

}
