/*
 * Handles sticker placement for one selected finger at a time. Choosing a finger swaps that
 * finger's nail mask for its front mask. It can also spawn a new sticker prefab under
 * stickerHolder, then shows only the stickers whose names start with that finger's digit. The
 * finger index and the spawn flag are static, so every instance shares them and they outlast
 * disable and enable. A counter kept in PlayerPrefs numbers each new sticker.
 */
using ArabicSupport;
using Firebase;
using Firebase.Database;
using System;
using UnityEngine;
using UnityEngine.UI;

public class KontrolaStikera : MonoBehaviour {

    /// <summary>
    /// Index into both mask arrays, so it must be valid for each of them.
    /// </summary>
    public static int kojiPrst = 0;

    /// <summary>
    /// Read by the next setup, which then always resets it to false, so one request spawns at most
    /// one sticker.
    /// </summary>
    public static bool instancirajNovi;

    public GameObject[] maskeZaNokte;
    public GameObject[] maskeIspredZaNokte;
    public Transform stickerHolder;

    public Animator rukaHolderAnim;
    public Animator rukaAnim;

    public MainMenuManikir mainMenu;
      
    void OnEnable () {
        gameObject.transform.parent.SendMessage("UpalioStikere");
        PodesiMaskeZaNokte();
        if(instancirajNovi)
        {
            InstancirajAktivanStiker();
        }
        instancirajNovi = false;
        PodesiPrethodneStikere();

    }

    /// <summary>
    /// Runs the same steps as OnEnable for a newly chosen finger, but without notifying the parent.
    /// </summary>
    public void PodesiNoviStiker(int prst)
    {
        kojiPrst = prst;
        PodesiMaskeZaNokte();
        if (instancirajNovi)
        {
            InstancirajAktivanStiker();
        }
        instancirajNovi = false;
        PodesiPrethodneStikere();
    }

    /// <summary>
    /// Turns every back mask on and every front mask off, then swaps the current finger; for
    /// kojiPrst 2, only maskeZaNokte[2] goes off and maskeIspredZaNokte[2] goes on.
    /// </summary>
    void PodesiMaskeZaNokte()
    {
        for (int i = 0; i < maskeZaNokte.Length; i++)
        {
            maskeZaNokte[i].SetActive(true);
            maskeIspredZaNokte[i].SetActive(false);
        }
        maskeZaNokte[kojiPrst].SetActive(false);
        maskeIspredZaNokte[kojiPrst].SetActive(true);
    }

    void InstancirajAktivanStiker()
    {
        GameObject go;

        // The stored index names the sprite file, so index 5 loads "ResourcesManikir/Stickers/5".
        int indexTrenutnogStikera = PlayerPrefs.GetInt("TrenutnoSelektovanIndexStikera", 0);

        go = Instantiate(Resources.Load("ResourcesManikir/Stickers/StickerManikirZaPrst")) as GameObject;
        go.transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("ResourcesManikir/Stickers/" + indexTrenutnogStikera);
        go.transform.parent = stickerHolder;
        int dodatnaZaImeObjekta = PlayerPrefs.GetInt("brojkaZaManikirStiker", 0);
        go.transform.name += dodatnaZaImeObjekta;
        // The leading finger digit is what PodesiPrethodneStikere reads back; finger 3 with
        // counter 7 gives "3StickerManikirZaPrst(Clone)7".
        go.transform.name = kojiPrst + go.transform.name;
        go.transform.GetChild(1).GetChild(0).name += dodatnaZaImeObjekta;
        go.transform.GetChild(1).GetChild(1).name += dodatnaZaImeObjekta;
        go.transform.GetChild(1).GetChild(3).name += dodatnaZaImeObjekta;

        go.transform.GetChild(0).GetChild(0).GetComponent<ProracunajSvojuPoziciju>().PodesiPrst(kojiPrst);
        
        // Incremented before use, so the first sticker gets collider z -0.0003 and sortingOrder
        // 21, and each newer sticker sits nearer and draws on top.
        dodatnaZaImeObjekta++;
        PlayerPrefs.SetInt("brojkaZaManikirStiker", dodatnaZaImeObjekta);

        go.transform.localScale = new Vector3(1, 1, 1);
        go.transform.localPosition = Vector3.zero; // postavlja se na lokalnu poziciju

        go.GetComponent<BoxCollider>().center = new Vector3(0, 0, -dodatnaZaImeObjekta * 0.0003f);

        // With counter 1 this gives z = -0.06 - 0.00015 = -0.06015.
        go.transform.GetChild(1).GetChild(0).GetComponent<BoxCollider>().center = new Vector3(0, 0, -dodatnaZaImeObjekta * 0.0003f * 200f - 0.00015f);
        go.transform.GetChild(1).GetChild(1).GetComponent<BoxCollider>().center = new Vector3(0, 0, -dodatnaZaImeObjekta * 0.0003f * 200f - 0.00015f);
        go.transform.GetChild(1).GetChild(3).GetComponent<BoxCollider>().center = new Vector3(0, 0, -dodatnaZaImeObjekta * 0.0003f * 200f - 0.00015f);

        go.transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = dodatnaZaImeObjekta + 20;

        go.transform.GetChild(1).gameObject.SetActive(true);
    }

    void PodesiPrethodneStikere()
    {
        for (int i = 0; i < stickerHolder.childCount; i++)
        {
            // Only the first character counts as the finger, and Int32.Parse throws if it is not a
            // digit.
            String prefix = stickerHolder.transform.GetChild(i).name.Substring(0,1);
            int kojiPrst = Int32.Parse(prefix);
            if (kojiPrst == KontrolaStikera.kojiPrst)
            {
                stickerHolder.transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                stickerHolder.transform.GetChild(i).gameObject.SetActive(false);
            }
            // Colliders are turned on for hidden stickers as well as shown ones.
            stickerHolder.transform.GetChild(i).GetComponent<BoxCollider>().enabled = true;
        }
    }

    /// <summary>
    /// Switches the main menu state as well; ZavrshiSaStikerimaBezMat only hides the masks.
    /// </summary>
    public void ZavrshiSaStikerima()
    {
        mainMenu.PodesiExterno(StanjaManikir.StikeriOdaljeno);
        for (int i = 0; i < maskeIspredZaNokte.Length; i++)
        {
            maskeIspredZaNokte[i].SetActive(false);
        }
        for (int i = 0; i < maskeZaNokte.Length; i++)
        {
            maskeZaNokte[i].SetActive(false);
        }
    }

    public void ZavrshiSaStikerimaBezMat()
    {
        for (int i = 0; i < maskeIspredZaNokte.Length; i++)
        {
            maskeIspredZaNokte[i].SetActive(false);
        }
        for (int i = 0; i < maskeZaNokte.Length; i++)
        {
            maskeZaNokte[i].SetActive(false);
        }
    }

    private void OnDisable()
    {

    }
}
