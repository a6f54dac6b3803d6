/*
 * Takes an in-game photo. Slikaj hides the bubbles and starts the ScreenShot coroutine. The
 * coroutine hides the current screen's buttons, writes a numbered PNG under persistentDataPath,
 * waits for the file and hands it to Komunikacija when present. It then restores the buttons,
 * shows the picture in slikaHolder and opens the share dialog. The Konstante screenShot flags
 * choose which button set is hidden, and PlayerPrefs key "brojka" keeps the photo counter.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using UnityEngine.UI;

public class ScreenShotKontroler : MonoBehaviour
{
    public RectTransform slikaHolder;
    public RectTransform frame1;
    public GameObject HudKamera;

    /// <summary>
    /// Screen width divided by height, refreshed at the start of each capture; 1920×1080 gives
    /// about 1.78.
    /// </summary>
    public static float odnosShareSlika = 0;
    string putanja;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;

    public GameObject[] DugmiciDnevnaZagasenje;
    public GameObject[] DugmiciPranjeZubaZagasenje;
    public GameObject[] DugmiciFotoSobaZagasenje;
    public GameObject[] DugmiciDressUpZagasenje;
    public GameObject[] DugmiciSlikajSeKameromZagasenje;

    /// <summary>
    /// Cleared when a capture starts and set again only at the end of ScreenShot, so taps during a
    /// capture are ignored.
    /// </summary>
    bool mozeSlika = true;

    // Use this for initialization
    void Start ()
    {
        //Napravi folder ako ne postoji
        if(!Directory.Exists(Application.persistentDataPath + "/MyTalkingKimmy"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/MyTalkingKimmy");
        }
	}
	

    public void Slikaj()
    {
        if (mozeSlika)
        {
            kontrolaProtoka.UgasiSveBubblove();
            mozeSlika = false;
            // Started by name, so renaming the ScreenShot method would stop it being found at
            // runtime.
            StartCoroutine("ScreenShot");
        }
    }
    IEnumerator ScreenShot()
    {
        odnosShareSlika = (float)Screen.width / (float)Screen.height;
        // Waits until the current frame has finished rendering before continuing.
        yield return new WaitForEndOfFrame();

      

        int brojka;
        // With no saved counter the first number is 1, giving Photo01.png; a saved 12 becomes 13,
        // giving Photo013.png.
        if (PlayerPrefs.HasKey("brojka"))
        {
            brojka = PlayerPrefs.GetInt("brojka");
        }
        else
        {
            brojka = 0;
        }
        brojka++;
        HudKamera.SetActive(true);

        // The flags are tested in a fixed order and only the first true one counts. The restore
        // block below uses the same order and clears that flag, so the same set is shown again.
        if (Konstante.screenShotIzPranjaZuba)
        {

            for (int i = 0; i < DugmiciPranjeZubaZagasenje.Length; i++)
            {
                if (DugmiciPranjeZubaZagasenje[i] != null)
                {
                    DugmiciPranjeZubaZagasenje[i].SetActive(false);
                }
            }
        }
        else if (Konstante.screenShotIzFotoSobe)
        {

            for (int i = 0; i < DugmiciFotoSobaZagasenje.Length; i++)
            {
                if (DugmiciFotoSobaZagasenje[i] != null)
                {
                    DugmiciFotoSobaZagasenje[i].SetActive(false);
                }
            }
        }
        else if (Konstante.screenShotIzDressUp)
        {

            for (int i = 0; i < DugmiciDressUpZagasenje.Length; i++)
            {
                if (DugmiciDressUpZagasenje[i] != null)
                {
                    DugmiciDressUpZagasenje[i].SetActive(false);
                }
            }
        }
        else if (Konstante.screenShootEkranIzSlikanjaSaKamerom)
        {

            for (int i = 0; i < DugmiciSlikajSeKameromZagasenje.Length; i++)
            {
                if (DugmiciSlikajSeKameromZagasenje[i] != null)
                {
                    DugmiciSlikajSeKameromZagasenje[i].SetActive(false);
                }
            }
        }
        else
        {

            for (int i = 0; i < DugmiciDnevnaZagasenje.Length; i++)
            {
                if (DugmiciDnevnaZagasenje[i] != null)
                {
                    DugmiciDnevnaZagasenje[i].SetActive(false);
                }
            }
        }

            // Skips numbers whose file already exists: if Photo013.png and Photo014.png exist, 15
            // is used, and that result is saved before capturing.
            while (File.Exists(Application.persistentDataPath + "/MyTalkingKimmy/Photo0" + brojka.ToString() + ".png"))
        {
            brojka++;
        }
        PlayerPrefs.SetInt("brojka", brojka);
        putanja = Application.persistentDataPath + "/MyTalkingKimmy/Photo0" + brojka.ToString() + ".png";
        yield return new WaitForFixedUpdate();
        Resources.UnloadUnusedAssets();

        if(Screen.width < 800)
        {
            // CaptureScreenshot with a size factor of 1 saves at screen resolution and writes the
            // file some frames later, hence the polling loop below.
            Application.CaptureScreenshot("/MyTalkingKimmy/Photo0" + brojka.ToString() + ".png", 1);
        }
        else
        {
            Application.CaptureScreenshot("/MyTalkingKimmy/Photo0" + brojka.ToString() + ".png", 1);
        }



        while (!System.IO.File.Exists(putanja))
        {
            yield return null;
            yield return null;
        }
        yield return new WaitForSeconds(0.3f);
 

        string put = string.Empty;
        put = (Application.persistentDataPath + "/MyTalkingKimmy/Photo0" + brojka.ToString() + ".png");

        // AddWatermark runs before OsveziGaleriju, and each is skipped if no object named
        // "Komunikacija" is found.
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().AddWatermark(put);
        }
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OsveziGaleriju(put);
        }

        HudKamera.SetActive(true);
        if (Konstante.screenShotIzPranjaZuba)
        {
            Konstante.screenShotIzPranjaZuba = false;
            for (int i = 0; i < DugmiciPranjeZubaZagasenje.Length; i++)
            {
                if (DugmiciPranjeZubaZagasenje[i] != null)
                {
                    DugmiciPranjeZubaZagasenje[i].SetActive(true);
                }
            }
        }
        else if (Konstante.screenShotIzFotoSobe)
        {
            Konstante.screenShotIzFotoSobe = false;
            for (int i = 0; i < DugmiciFotoSobaZagasenje.Length; i++)
            {
                if (DugmiciFotoSobaZagasenje[i] != null)
                {
                    DugmiciFotoSobaZagasenje[i].SetActive(true);
                }
            }
        }
        else if (Konstante.screenShotIzDressUp)
        {
            Konstante.screenShotIzDressUp = false;
            for (int i = 0; i < DugmiciDressUpZagasenje.Length; i++)
            {
                if (DugmiciDressUpZagasenje[i] != null)
                {
                    DugmiciDressUpZagasenje[i].SetActive(true);
                }
            }
        }
        else if (Konstante.screenShootEkranIzSlikanjaSaKamerom)
        {
            Konstante.screenShootEkranIzSlikanjaSaKamerom = false;
            for (int i = 0; i < DugmiciSlikajSeKameromZagasenje.Length; i++)
            {
                if (DugmiciSlikajSeKameromZagasenje[i] != null)
                {
                    DugmiciSlikajSeKameromZagasenje[i].SetActive(true);
                }
            }
        }
        else
        {
            for (int i = 0; i < DugmiciDnevnaZagasenje.Length; i++)
            {
                if (DugmiciDnevnaZagasenje[i] != null)
                {
                    DugmiciDnevnaZagasenje[i].SetActive(true);
                }
            }
        }
            



        // If the file can't be found, the holder keeps its previous texture, but the flag is still
        // reset and the share dialog still opens.
        Texture2D tex = null;
        if (File.Exists(put))
        {
            byte[] fileData;
            string filePath = put;
            fileData = File.ReadAllBytes(filePath);
            tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
            // Load image https://docs.unity3d.com/ScriptReference/Texture2D.LoadImage.html
            tex.LoadImage(fileData); //..this will auto-resize the texture dimensions.

            // Height is fixed at 1200 and width follows the screen's aspect: on 1920×1080 it is
            // 1200 / 1080 × 1920 ≈ 2133.3, and frame1 gets 2213.3.
            slikaHolder.sizeDelta = new Vector2(1200f / Screen.height * Screen.width, 1200f);
            frame1.sizeDelta = new Vector2(slikaHolder.sizeDelta.x +80, frame1.sizeDelta.y);

            slikaHolder.GetComponent<RawImage>().texture = tex;
        }
        
        mozeSlika = true;
        kontrolaProtoka.ShareSlikeDijalog();
    }
}
