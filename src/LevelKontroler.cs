using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Kontroler vodjenja potrebno za pracenje levela i upisa u preview
/// </summary>
public class LevelKontroler : MonoBehaviour
{

    //Skripte: 
    public Text levelNumberText;

    //Potrebni komponenti
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public ItemsControllScript itemsControl;
    public KontrolaAnimacija animacije;
    public PodesavanjeModela podModela;
    public Image progressFillImage;
    public GameObject efekatZaLeveUpBar;

    // Da se odredi koliko je poena potrebno za level Up
    float[] MaxPoeniLevel = {
                100.0f, 150.0f,
                200.0f, 250.0f,
                300.0f, 300.0f,
                350.0f, 400.0f,
                400.0f, 400.0f,
                500.0f, 550.0f,
                600.0f, 600.0f,
                650.0f, 650.0f,
                700.0f, 750.0f,
                800.0f, 800.0f,
                800.0f, 850.0f,
                950.0f, 900.0f,
                900.0f, 950.0f, 1000.0f, 1200.0f, 1200.0f
                                            };




    private int Poeni;
    private float pomlevel;
    private float OdnosTemp;
    private bool test;
    private bool zaTestiranje;
    public DnevnaSoba dnevnaScript;
    private bool dozvoljenoPovecanjeLevela = true;
    public void UcitajNaAwakeIzEnergijaKontrolera()
    {
        Konstante.maksimalniLevel = MaxPoeniLevel.Length;
        Poeni = PlayerPrefs.GetInt("TrenutniPoeni", 1);    
        Konstante.level = PlayerPrefs.GetInt("TrenutniLevel", 1);
    }
    void OnDisable()
    {
        PlayerPrefs.SetInt("TrenutniPoeni", Poeni); //cuva poene koje korisnik ga u trenutku gasenja igrice ukoliko se ne ugasi nista se nece ucitati
    }
    // Use this for initialization
    void Start()
    {
        progressFillImage.fillAmount = 0;
        dozvoljenoPovecanjeLevela = true;
        levelNumberText.text = Konstante.level.ToString();
    }
    public void PovecajPoene(int broj)
    {
        Poeni += broj;
        PlayerPrefs.SetInt("TrenutniPoeni", Poeni);//cuva poene koje korisnik ga u trenutku gasenja igrice ukoliko se ne ugasi nista se nece ucitati
    }
    private bool DaliMozeLevelUp()
    {
        if (dozvoljenoPovecanjeLevela && !Konstante.spavaAvatar && !Konstante.dressUpSobaAktivna && !Konstante.tusiranjeSobaAktivna && !Konstante.aktivnaPranjeZubaSoba && animacije.ZadnjaPustenaAnimacija() != 16 && animacije.ZadnjaPustenaAnimacija() != 17 && animacije.ZadnjaPustenaAnimacija() != 18 && animacije.ZadnjaPustenaAnimacija() != 27 && !Konstante.dialogActive && !Konstante.dialogOverDialogActive && !Konstante.fotoSobaAktivna && !Konstante.fullScreenActive)
        {
           
            return true;
        }
        else
        {
            return false;
        }
    }
    private void ProveriPoene()
    {
        // Proverava da li ima poena da se levelUp  proverava prvo da li se desava neki drugi eviktn koji prekida 
        //ali samo minigame i ostali eventi koji prekidaju posao avatara
        if (DaliMozeLevelUp())
        {
            dozvoljenoPovecanjeLevela = false;
            float temp = 1f;

            if (Konstante.level <= Konstante.maksimalniLevel)
            {
                if (Poeni >= MaxPoeniLevel[Konstante.level - 1])
                {
                    StartCoroutine("PovecaLevelZa", temp);
                    
                }
            }
            else
            {
                if (Poeni >= 1200)// Kada je level veci od maksimalnog povecava se svakih 1200 poena
                {
                    StartCoroutine("PovecaLevelZa", temp);
                }
            }
            progressFillImage.fillAmount = 0;
        }
        else
        {
            Debug.Log("Ne moze da poveca Level nije dozvoljeno");
        }
    }

    public void OsveziTekstove()
    {
        levelNumberText.text = Konstante.level.ToString();
    }

    IEnumerator PovecaLevelZa(float timme)
    {
        if (dnevnaScript != null)
        {
            dnevnaScript.PrekiniMazenjeZbogLevelUp();
        }


        if (!Konstante.tusiranjeSobaAktivna)// ukoliko je aktivno tusiranje soba obican level up da prodje i da se poveca level
        {

            itemsControl.ResetDressUpState();

        }

        Konstante.poceoLevelUp = true;
        //Anim da izgledaju kao da upadaju u levelUp bar
        efekatZaLeveUpBar.SetActive(true);
        animacije.PustiAnimZaPracenjePrstom(200);
        animacije.PratiPrstVod(-2f);
        animacije.PratiPrstUsp(2.0f);
        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(106);
        yield return new WaitForSeconds(timme);
        animacije.PreLevelUpAnim();
        yield return new WaitForSeconds(3.5f);
        pomlevel = 0;
        PovecajLevel();
    }
    public void OmoguciPovecanjeLevela()
    {
        dozvoljenoPovecanjeLevela = true;
    }

    public void PovecajLevel()
    {
        //Znaci promenio se level da se svari prvi anim o LevelUp Work DONE
        Poeni = 0;

        Konstante.level++;
        levelNumberText.text = Konstante.level.ToString();

        if (GameObject.Find("Komunikacija") != null)
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("reach_level_" + Konstante.level.ToString());

        PlayerPrefs.SetInt("TrenutniLevel", Konstante.level);
        PlayerPrefs.SetInt("TrenutniPoeni", 0);//cuva poene koje korisnik ga u trenutku gasenja igrice ukoliko se ne ugasi nista se nece ucitati
        OdnosTemp = 0;
        progressFillImage.fillAmount = OdnosTemp;

        kontrolaProtoka.LevelUpDijalog();
        Konstante.poceoLevelUp = false;

        //Autosave
        if (GameObject.Find("GooglePlay") != null)
            GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().AutoSave();
    }

    public void PovecajLevelTestiranje()
    {

        StartCoroutine("PovecaLevelZa", 0.1f);
    }

    void Update()
    {
        if (Konstante.level < Konstante.maksimalniLevel)
        {
            pomlevel = Poeni / MaxPoeniLevel[Konstante.level - 1];
        }
        else
        {
            pomlevel = Poeni / 1200.0f;
        }
        pomlevel = Mathf.Clamp(pomlevel, 0, 1.03f);//ogranicava da ne moze da predje 1.03 da bi uradio finalni level up

        OdnosTemp = Mathf.Lerp(OdnosTemp, pomlevel, .05f);
        if (OdnosTemp > 1.0f)
        {
            ProveriPoene();
        }
        if (pomlevel - OdnosTemp > 0.001f)
        {
            float temp123 = 0.0f;
            temp123 = OdnosTemp;
            progressFillImage.fillAmount = temp123;
        }
    }
}
