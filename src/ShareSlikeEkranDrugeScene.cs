/*
 * Shows the saved photos as a two-panel carousel. The PNG for the target photo is loaded into one
 * of two RawImage panels, and then both animators are triggered so the panels swap. Photos are
 * identified by a number. The highest number comes from the PlayerPrefs key "brojka", and every
 * search walks that range, skipping numbers whose file no longer exists. Update turns a press and
 * release on the same HUD-camera collider into a button action: step left or right, delete, close,
 * or pass the current photo's path by SendMessage to a GameObject named "Komunikacija". While the
 * screen is enabled, the objects listed in ugasi are hidden; OnDisable shows them again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.IO;

public class ShareSlikeEkranDrugeScene : MonoBehaviour
{
    /// <summary>
    /// Screen rays from this camera pick the buttons, and the name of the hit transform is what
    /// KlikNa2DObjekat matches on.
    /// </summary>
    public Camera HudCamera;
    /// <summary>
    /// Holds the object name hit on press; Update compares it with the name hit on release, so a
    /// click counts only if both land on the same object.
    /// </summary>
    private string rez2dKamera;
    /// <summary>
    /// Highest photo number, reread from PlayerPrefs on every enable; it bounds every file search
    /// in this class.
    /// </summary>
    private int brojka;
    //sve slike budu saucuvane u posebnom folderu
    public RectTransform slika1, slika2, frame1, frame2;
    public Animator anim1Slika, anim2Slika;
    /// <summary>
    /// Chooses the panel for the next navigation load: PromeniMaterijal receives its negation, so
    /// true writes slika2 and false writes slika1. It flips after every move that found a photo.
    /// </summary>
    private bool prikazanPrimarni = true;
    /// <summary>
    /// Number of the photo now on screen; delete and all four share paths are built from it.
    /// </summary>
    private int trenutnoPrikazan;
    public GameObject StrelicaLevo, StrelicaDesno;
    public KontrolaZvuka kojiZvuk;
    public ScreenShotKontrolerDrugeScene screenShotKontorola;
    private Komunikacija kom;

    /// <summary>
    /// Path passed to the receiver; each share coroutine sets it before its wait.
    /// </summary>
    private string putanjaZaSerovanje = string.Empty;

    /// <summary>
    /// Each panel keeps its last texture here so the next load can destroy it, leaving at most one
    /// loaded texture per panel.
    /// </summary>
    private Texture2D teksturaSlika1, teksturaSlika2;

    /// <summary>
    /// Null entries are skipped both when hiding and when showing.
    /// </summary>
    public GameObject[] ugasi;

	void Start ()
    {		
	}

    void OnDisable()
    {
        for (int i = 0; i < ugasi.Length; i++)
        {
            if (ugasi[i] != null)
            {
                ugasi[i].SetActive(true);
            }
        }
    }


    /// <summary>
    /// Finds the newest photo by counting down from brojka to 0. File names are "Photo0" followed
    /// by the number, so 5 gives Photo05.png and 12 gives Photo012.png. For example, brojka 5 with
    /// Photo05 missing and Photo04 present shows number 4.
    /// </summary>
    void OnEnable ()
	{
        // If the object is absent, kom stays at its earlier value.
        if (GameObject.Find("Komunikacija") != null)
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }

        prikazanPrimarni = true;

        // PlayerPrefs.GetInt returns 0 for a missing key, so in that case only number 0 is
        // checked.
        brojka = PlayerPrefs.GetInt("brojka");

        // This stays as the current number when no file is found.
        trenutnoPrikazan = brojka;

        //najpre nadji poslednje slike

        int brojSlike = brojka;
        string putanjaSlike = string.Empty;

        int petlja = brojka;
        bool prvaNasao = false;
            
        // Stops at the first hit or after checking number 0.
        while (!prvaNasao && petlja>-1)
        {
            string proveriPutanju = Application.persistentDataPath + "/MyTalkingKimmy/Photo0" + petlja.ToString() + ".png";

            if(File.Exists(proveriPutanju))
            {
                prvaNasao = true;
                brojSlike = petlja;
                trenutnoPrikazan = petlja;
                putanjaSlike = proveriPutanju;
                Debug.Log("Nasao sliku sa brojem: " + brojSlike);
            } 
            else
            {
                Debug.Log("NIJE Nasao sliku sa brojem: " + brojSlike);
            }

            petlja--;
        }

        // Arrows are shown as soon as one photo exists; hiding them by count happens only after a
        // move, in ProveriKolikoSlikaIma.
        if(prvaNasao)
        {
            // Passing false writes the first photo into slika2.
            PromeniMaterijal(putanjaSlike, false);

            StrelicaLevo.SetActive(true);
            StrelicaDesno.SetActive(true);
        }
        else
        {
            StrelicaLevo.SetActive(false);
            StrelicaDesno.SetActive(false);
        }

        for (int i = 0; i < ugasi.Length; i++)
        {
            if (ugasi[i] != null)
            {
                ugasi[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Counts existing files for every number from brojka down to 0. With fewer than two, both
    /// arrows are hidden. With none, the share screen is closed through the controller. The string
    /// argument's content is not used here.
    /// </summary>
    private void ProveriKolikoSlikaIma()
    {
        int brojSlike = PlayerPrefs.GetInt("brojka");

        int slikeCount = 0;

        for (int i = brojSlike; i > -1; i--)
        {
            string proveriPutanju = Application.persistentDataPath + "/MyTalkingKimmy/Photo0" + i.ToString() + ".png";

            if (File.Exists(proveriPutanju))
            {
                slikeCount++;
            }
        }


        if (slikeCount<2)
        {
            StrelicaLevo.SetActive(false);
            StrelicaDesno.SetActive(false);
        }

        if (slikeCount == 0)
        {
            screenShotKontorola.UgasiShareEkran("ddddd");
        }


    }


    /// <summary>
    /// Reads the whole file and decodes it into a new texture. LoadImage replaces the 2x2
    /// placeholder size with the image's own size. The panel is sized 1200 units tall, with its
    /// width scaled by the screen aspect.
    /// </summary>
    private void PromeniMaterijal(string putanjaNew, bool primarni)
    {
        Debug.Log("Putanja do slike: " + putanjaNew);
        Texture2D testureForShareScene = null;

        // File.ReadAllBytes throws if the file has disappeared since the existence check.
        byte[] fileData = File.ReadAllBytes(putanjaNew);

        testureForShareScene = new Texture2D(2, 2, TextureFormat.RGB24, false);
        testureForShareScene.LoadImage(fileData);

        int texWidth = testureForShareScene.width;
        int texHeight = testureForShareScene.height;

        float rt = (float)texWidth / (float)texHeight;

        if(primarni)
        {
            // Evaluated left to right as (1200 / height) * width. On a 1920x1080 screen the width
            // is 2133.3, and the frame becomes 80 wider at 2213.3 while keeping its own height.
            slika1.sizeDelta = new Vector2(1200f / Screen.height*Screen.width, 1200f);
            frame1.sizeDelta = new Vector2(slika1.sizeDelta.x + 80f, frame1.sizeDelta.y);
            slika1.gameObject.GetComponent<RawImage>().texture = testureForShareScene;
            // The old texture is destroyed only after the panel already points at the new one.
            if (teksturaSlika1 != null) Destroy(teksturaSlika1);
            teksturaSlika1 = testureForShareScene;
        }
        else
        {
            slika2.sizeDelta = new Vector2(1200f / Screen.height * Screen.width, 1200f);
            frame2.sizeDelta = new Vector2(slika2.sizeDelta.x + 80f, frame2.sizeDelta.y);
            slika2.gameObject.GetComponent<RawImage>().texture = testureForShareScene;
            if (teksturaSlika2 != null) Destroy(teksturaSlika2);
            teksturaSlika2 = testureForShareScene;
        }
    }

    /// <summary>
    /// Searches downward from the current number minus one to 0. If nothing is found, it wraps to
    /// the highest existing number other than the current one. For example, with photos 1, 3 and 4
    /// and current 1, the downward search fails and the wrap picks 4. When only the current photo
    /// exists, both arrows are hidden and nothing animates.
    /// </summary>
    void PomeriLevo()
    {
        int brojSlike = trenutnoPrikazan;
        string putanjaSlike = string.Empty;

        int petlja = trenutnoPrikazan - 1;
        bool nasao = false;

        while (!nasao && petlja > -1)
        {
            string proveriPutanju = Application.persistentDataPath + "/MyTalkingKimmy/Photo0" + petlja.ToString() + ".png";

            if (File.Exists(proveriPutanju))
            {
                nasao = true;
                brojSlike = petlja;
                putanjaSlike = proveriPutanju;
            }

            petlja--;
        }

        if(nasao)
        {
            trenutnoPrikazan = brojSlike;
            PromeniMaterijal(putanjaSlike, !prikazanPrimarni);
        }
        else
        {
            // Wrap search, counting down from brojka.
            int brojSlike3 = brojka;
            string putanjaSlike3 = string.Empty;

            int petlja3 = brojka;
            bool nasao3 = false;

            while (!nasao3 && petlja3 > -1)
            {
                string proveriPutanju = Application.persistentDataPath + "/MyTalkingKimmy/Photo0" + petlja3.ToString() + ".png";

                // Excluding the current number stops a lone photo from being "moved" onto itself.
                if (File.Exists(proveriPutanju) && petlja3 != trenutnoPrikazan)
                {
                    nasao3 = true;
                    brojSlike3 = petlja3;
                    putanjaSlike3 = proveriPutanju;
                }

                petlja3--;
            }

            if(nasao3)
            {
                // Setting nasao here lets the flip and animation below run for the wrap case too.
                nasao = true;
                trenutnoPrikazan = brojSlike3;
                PromeniMaterijal(putanjaSlike3, !prikazanPrimarni);
            }
            else
            {
                StrelicaLevo.SetActive(false);
                StrelicaDesno.SetActive(false);
            }
        }


        if (nasao)
        {
            // Flips the target so the next load writes the other panel.
            prikazanPrimarni = !prikazanPrimarni;

            anim1Slika.SetTrigger("idiLevo");
            anim2Slika.SetTrigger("idiLevo");
        }

        // The recount after every move also closes the screen once a delete removes the last
        // photo. In that case both searches fail and the count is 0.
        ProveriKolikoSlikaIma();
    }

    /// <summary>
    /// Mirror of PomeriLevo. It searches upward from the current number plus one through brojka,
    /// then wraps by counting up from 0 to the first existing number other than the current one.
    /// With photos 1, 3 and 4 and current 4, it shows 1.
    /// </summary>
    void PomeriDesno()
    {
        int brojSlike = trenutnoPrikazan;
        string putanjaSlike = string.Empty;

        int petlja = trenutnoPrikazan + 1;
        bool nasao = false;

        // brojka is an inclusive upper bound.
        while (!nasao && petlja < brojka + 1)
        {
            string proveriPutanju = Application.persistentDataPath + "/MyTalkingKimmy/Photo0" + petlja.ToString() + ".png";

            if (File.Exists(proveriPutanju))
            {
                nasao = true;
                brojSlike = petlja;
                putanjaSlike = proveriPutanju;
            }

            petlja++;
        }

        if (nasao)
        {
            trenutnoPrikazan = brojSlike;
            PromeniMaterijal(putanjaSlike, !prikazanPrimarni);
        }

        else
        {
            // Wrap search, starting from the lowest number.
            int brojSlike3 = 0;
            string putanjaSlike3 = string.Empty;

            int petlja3 = 0;
            bool nasao3 = false;

            while (!nasao3 && petlja3 < brojka + 1)
            {
                string proveriPutanju = Application.persistentDataPath + "/MyTalkingKimmy/Photo0" + petlja3.ToString() + ".png";

                if (File.Exists(proveriPutanju) && petlja3 != trenutnoPrikazan)
                {
                    nasao3 = true;
                    brojSlike3 = petlja3;
                    putanjaSlike3 = proveriPutanju;
                }

                petlja3++;
            }

            if (nasao3)
            {
                nasao = true;
                trenutnoPrikazan = brojSlike3;
                PromeniMaterijal(putanjaSlike3, !prikazanPrimarni);
            }
            else
            {
                StrelicaLevo.SetActive(false);
                StrelicaDesno.SetActive(false);
            }
        }


        if (nasao)
        {
            prikazanPrimarni = !prikazanPrimarni;

            anim1Slika.SetTrigger("idiDesno");
            anim2Slika.SetTrigger("idiDesno");
        }

        ProveriKolikoSlikaIma();
    }

    /// <summary>
    /// On press it records the hit name and plays the pressed animation. On release it fires the
    /// click only if the same name is hit, and always clears the animation of the object stored on
    /// press.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // If both rays miss, both names are empty and the dispatch receives "", which matches
            // no button.
            string reztwo = RaycastFunct2DCamera(Input.mousePosition);
            
            if (rez2dKamera == reztwo)
            {
                KlikNa2DObjekat(reztwo);
            }
            
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    /// <summary>
    /// Dispatches on the hit object's name, and each branch plays sound 0 first.
    /// </summary>
    private void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "StrelicaLevoDugme")
        {
            kojiZvuk.PustiZvuk(0);
            
            PomeriLevo();
        }
        else if (imeObjekta == "StrelicaDesnoDugme")
        {
            kojiZvuk.PustiZvuk(0);
            
            PomeriDesno();
        }


        else if (imeObjekta == "xDugmeShare")
        {
            kojiZvuk.PustiZvuk(0);

            screenShotKontorola.UgasiShareEkran("dddd");
        }
        else if (imeObjekta == "DeleteDugme")
        {
            kojiZvuk.PustiZvuk(0);
            
            // Deletes the current file, then PomeriLevo moves to the next lower photo, or wraps,
            // and recounts.
            File.Delete(Application.persistentDataPath + "/MyTalkingKimmy/Photo0" + trenutnoPrikazan.ToString() + ".png");

            PomeriLevo();
        }


        else if (imeObjekta == "InstagramDugme")
        {
            kojiZvuk.PustiZvuk(0);
            
            // Coroutines are started by method name.
            StartCoroutine("ShareSlikeStaroInstagram");
        }
        else if (imeObjekta == "TwitterDugme")
        {
            kojiZvuk.PustiZvuk(0);
            
            StartCoroutine("ShareSlikeStaroTwitter");
        }
        else if (imeObjekta == "FaceDugme")
        {
            kojiZvuk.PustiZvuk(0);
            
            StartCoroutine("ShareSlikeStaroFace");
        }
        else if (imeObjekta == "DefaultDugme")
        {
            kojiZvuk.PustiZvuk(0);
            
            StartCoroutine("ShareSlikeStaroDefault");
        }


        else if (imeObjekta == "closeDugmeShare")
        {
            kojiZvuk.PustiZvuk(0);
        }
    }

    /// <summary>
    /// The first time, it copies the PNG beside itself with the .igo extension; if that file exists
    /// the copy is skipped. The path sent to the receiver is the .png one.
    /// </summary>
    IEnumerator ShareSlikeStaroInstagram()
    {
        // The path is fixed from trenutnoPrikazan before the wait.
        string putanjaPrikazane = Application.persistentDataPath + "/MyTalkingKimmy/Photo0" + trenutnoPrikazan.ToString() + ".png";
        string konacna = Application.persistentDataPath + "/MyTalkingKimmy/Photo0" + trenutnoPrikazan.ToString() + ".igo";

        if (!File.Exists(konacna))
        {
            File.Copy(putanjaPrikazane, konacna);
        }
        
        putanjaZaSerovanje = putanjaPrikazane;

        yield return new WaitForSeconds(0.5f);

        // SendMessage calls the named method on the receiver's components; if the object is
        // absent, nothing is sent.
        if(GameObject.Find("Komunikacija") != null)
        {        
            GameObject.Find("Komunikacija").SendMessage("InstagramShareSlike", putanjaZaSerovanje);
        }
    }


    IEnumerator ShareSlikeStaroTwitter()
    {
        string putanjaPrikazane = Application.persistentDataPath + "/MyTalkingKimmy/Photo0" + trenutnoPrikazan.ToString() + ".png";

        putanjaZaSerovanje = putanjaPrikazane;

        yield return new WaitForSeconds(0.5f);

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("TwitterShareSlike", putanjaZaSerovanje);
        }
    }

    IEnumerator ShareSlikeStaroFace()
    {
        string putanjaPrikazane = Application.persistentDataPath + "/MyTalkingKimmy/Photo0" + trenutnoPrikazan.ToString() + ".png";

        putanjaZaSerovanje = putanjaPrikazane;

        yield return new WaitForSeconds(0.5f);

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("FaceShareSlike", putanjaZaSerovanje);
        }
    }

    IEnumerator ShareSlikeStaroDefault()
    {
        string putanjaPrikazane = Application.persistentDataPath + "/MyTalkingKimmy/Photo0" + trenutnoPrikazan.ToString() + ".png";

        putanjaZaSerovanje = putanjaPrikazane;

        yield return new WaitForSeconds(0.5f);

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("DefaultShareSlike", putanjaZaSerovanje);
        }
    }


    /// <summary>
    /// Remembers the name pressed, so on release the same object's animator is reset even if the
    /// pointer moved elsewhere.
    /// </summary>
    string pom = string.Empty;

    /// <summary>
    /// A value of 0 sets the "dugmePritisnuto" bool true; any other value sets it false. Objects
    /// without an Animator are ignored.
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
    /// Casts from HudCamera through the screen point up to 30 units and returns the hit transform's
    /// name, or an empty string on a miss.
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
