/*
 * Holds the coin and diamond counts in the static Konstante.brojKoina and
 * Konstante.brojDijamanata, persists them in PlayerPrefs and animates the UI texts toward them.
 * Awake loads the saved counts, with defaults of 701 and 2000. Start copies them into the
 * displayed values and fills every assigned text. From then on, the Povecaj, Smanji and
 * ProveriDaLi methods change the real count and store it, while Update steps the displayed number
 * toward it a little at a time. OnDisable writes both counts back, and resuming from pause reloads
 * them and snaps the display to them.
 */
using UnityEngine;

public class CoinsKontroler : MonoBehaviour
{
    /// <summary>
    /// Displayed value, which lags behind Konstante.brojKoina while Update counts toward it; the
    /// diamond field below works the same way.
    /// </summary>
    int trenutnoPrikazanBrojKoina;
    int trenutnoPrikazanBrojDijamanta;

    public UnityEngine.UI.Text[] coinsTextsUI;
    public UnityEngine.UI.Text[] diamantsTextsUI;

    /// <summary>
    /// pauza becomes true only at the end of Start, so a resume callback that arrives before Start
    /// has run does not reload the counts.
    /// </summary>
    bool pauza = false;

    /// <summary>
    /// Time.time of the last display step for each counter, used to allow at most one step per 0.01
    /// seconds.
    /// </summary>
    float korakKoini;
    float korakDijamanti;

    private void Awake()
    {
        // Loading in Awake means other components' Start methods already see the saved values; the
        // defaults apply only when no key has been stored yet.
        Konstante.brojKoina = PlayerPrefs.GetInt("brojKoina", 701);
        Konstante.brojDijamanata = PlayerPrefs.GetInt("brojDijamanata", 2000);
    }
    void Start()
    {
        trenutnoPrikazanBrojKoina = Konstante.brojKoina;
        trenutnoPrikazanBrojDijamanta = Konstante.brojDijamanata;

        for (int i = 0; i < coinsTextsUI.Length; i++)
        {
            // Null entries are skipped with a log message, so an unassigned inspector slot does
            // not stop the rest from being filled.
            if(coinsTextsUI[i] != null)
            coinsTextsUI[i].text = trenutnoPrikazanBrojKoina.ToString();
            else
            {
                Debug.Log("Nije prevucen neki tekst koini");
            }

        }
        for (int i = 0; i < diamantsTextsUI.Length; i++)
        {
            if (diamantsTextsUI[i] != null)
                diamantsTextsUI[i].text = trenutnoPrikazanBrojDijamanta.ToString();
            else
            {
                Debug.Log("Nije prevucen neki tekst dijamnti");
            }

        }
        pauza = true;
    }
    private void OnDisable()
    {
        PlayerPrefs.SetInt("brojKoina", Konstante.brojKoina);
        PlayerPrefs.SetInt("brojDijamanata", Konstante.brojDijamanata);
    }

    public void PovecajBrojKoina(int noCoins)
    {
        Konstante.brojKoina += noCoins;
        // Capped at 99999999: with 99999990 coins, adding 20 gives 100000010, which is stored as
        // 99999999.
        if (Konstante.brojKoina > 99999999)
        {
            Konstante.brojKoina = 99999999;
        }
        PlayerPrefs.SetInt("brojKoina", Konstante.brojKoina);
        // Save writes to disk at once here, while the Smanji and purchase methods only call SetInt
        // and leave writing to a later Save or to Unity's save on quit.
        PlayerPrefs.Save();
    }
    public void PovecajBrojDijamanata(int noDiamants)
    {
        Konstante.brojDijamanata += noDiamants;
        if (Konstante.brojDijamanata > 99999999)
        {
            Konstante.brojDijamanata = 99999999;
        }
        PlayerPrefs.SetInt("brojDijamanata", Konstante.brojDijamanata);
        PlayerPrefs.Save();
    }

    public void SmanjiBrojKoina(int broj)
    {
        Konstante.brojKoina -= broj;
        // Floors at zero, so removing 50 from 30 coins leaves 0 rather than -20.
        if (Konstante.brojKoina < 0)
        {
            Konstante.brojKoina = 0;
        }
        PlayerPrefs.SetInt("brojKoina", Konstante.brojKoina);
    }

    public void SmanjiBrojDijamanata(int broj)
    {
        Konstante.brojDijamanata -= broj;
        if (Konstante.brojDijamanata < 0)
        {
            Konstante.brojDijamanata = 0;
        }
        PlayerPrefs.SetInt("brojDijamanata", Konstante.brojDijamanata);
    }
    public bool ProveriDaLiImaDovoljnoKoinaIKupi(int broj)
    {
        // The purchase goes through only when the price is no more than the current count: 500
        // against 701 leaves 201 and returns true, while 800 against 701 changes nothing and
        // returns false.
        if (broj <= Konstante.brojKoina)
        {
            Konstante.brojKoina -= broj;
            if (Konstante.brojKoina < 0)
            {
                Konstante.brojKoina = 0;
            }
            PlayerPrefs.SetInt("brojKoina", Konstante.brojKoina);
            return true;
        }
        else
        {
            return false;
        }
    }
    public bool ProveriDaLiImaDovoljnoDijamanataIKupi(int broj)
    {
        if (broj <= Konstante.brojDijamanata)
        {
            Konstante.brojDijamanata -= broj;
            if (Konstante.brojDijamanata < 0)
            {
                Konstante.brojDijamanata = 0;
            }
            PlayerPrefs.SetInt("brojDijamanata", Konstante.brojDijamanata);
            return true;
        }
        else
        {
            return false;
        }
    }

    void Update()
    {
        // Step size depends on the gap. A gap above 500 adds 400, above 100 adds 10, above 10 adds
        // 5, and anything else adds 1. From 701 toward 1701 the display shows 1101 and 1501, then
        // rises by 10 to 1601, by 5 to 1691 and by 1 to 1701.
        if (trenutnoPrikazanBrojKoina < Konstante.brojKoina)
        {
            // One step at most per frame, and only after more than 0.01 seconds since the last
            // step, so the counting pace stays bounded at high frame rates.
            if (Time.time - korakKoini > 0.01f)
            {
                korakKoini = Time.time;
                if (Konstante.brojKoina - trenutnoPrikazanBrojKoina > 500)
                {
                    trenutnoPrikazanBrojKoina += 400;
                }
                else if (Konstante.brojKoina - trenutnoPrikazanBrojKoina > 100)
                {
                    trenutnoPrikazanBrojKoina += 10;
                }
                else if (Konstante.brojKoina - trenutnoPrikazanBrojKoina > 10)
                {
                    trenutnoPrikazanBrojKoina += 5;
                }
                else
                {
                    trenutnoPrikazanBrojKoina++;
                }

                for (int i = 0; i < coinsTextsUI.Length; i++)
                {
                    coinsTextsUI[i].text = trenutnoPrikazanBrojKoina.ToString();
                }
            }
        }
        else if (trenutnoPrikazanBrojKoina > Konstante.brojKoina)
        {
            if (Time.time - korakKoini > 0.01f)
            {
                korakKoini = Time.time;
                // Downward steps are smaller for large gaps (50 instead of 400), so spending 1000
                // coins takes many more steps than earning 1000.
                if (trenutnoPrikazanBrojKoina - Konstante.brojKoina > 500)
                {
                    trenutnoPrikazanBrojKoina -= 50;
                }
                else if (trenutnoPrikazanBrojKoina - Konstante.brojKoina > 100)
                {
                    trenutnoPrikazanBrojKoina -= 10;
                }
                else if (trenutnoPrikazanBrojKoina - Konstante.brojKoina > 10)
                {
                    trenutnoPrikazanBrojKoina -= 5;
                }
                else
                {
                    trenutnoPrikazanBrojKoina--;
                }

                for (int i = 0; i < coinsTextsUI.Length; i++)
                {
                    coinsTextsUI[i].text = trenutnoPrikazanBrojKoina.ToString();
                }
            }
        }

        if (trenutnoPrikazanBrojDijamanta < Konstante.brojDijamanata)
        {
            if (Time.time - korakDijamanti > 0.01f)
            {
                korakDijamanti = Time.time;
                if (Konstante.brojDijamanata - trenutnoPrikazanBrojDijamanta > 500)
                {
                    trenutnoPrikazanBrojDijamanta += 400;
                }
                else if (Konstante.brojDijamanata - trenutnoPrikazanBrojDijamanta > 100)
                {
                    trenutnoPrikazanBrojDijamanta += 10;
                }
                else if (Konstante.brojDijamanata - trenutnoPrikazanBrojDijamanta > 10)
                {
                    trenutnoPrikazanBrojDijamanta += 5;
                }
                else
                {
                    trenutnoPrikazanBrojDijamanta++;
                }

                for (int i = 0; i < diamantsTextsUI.Length; i++)
                {
                    diamantsTextsUI[i].text = trenutnoPrikazanBrojDijamanta.ToString();
                }
            }
        }
        else if (trenutnoPrikazanBrojDijamanta > Konstante.brojDijamanata)
        {
            if (Time.time - korakDijamanti > 0.01f)
            {
                korakDijamanti = Time.time;
                if (trenutnoPrikazanBrojDijamanta - Konstante.brojDijamanata > 500)
                {
                    trenutnoPrikazanBrojDijamanta -= 50;
                }
                else if (trenutnoPrikazanBrojDijamanta - Konstante.brojDijamanata > 100)
                {
                    trenutnoPrikazanBrojDijamanta -= 10;
                }
                else if (trenutnoPrikazanBrojDijamanta - Konstante.brojDijamanata > 10)
                {
                    trenutnoPrikazanBrojDijamanta -= 5;
                }
                else
                {
                    trenutnoPrikazanBrojDijamanta--;
                }

                for (int i = 0; i < diamantsTextsUI.Length; i++)
                {
                    diamantsTextsUI[i].text = trenutnoPrikazanBrojDijamanta.ToString();
                }
            }
        }
    }

    private void OnApplicationPause(bool paused)
    {
        // Acts only on resume (paused is false) after Start: counts are reread from PlayerPrefs
        // and the display is set directly, skipping the counting animation.
        if (pauza == true && paused == false)
        {
            Konstante.brojKoina = PlayerPrefs.GetInt("brojKoina", 701);
            trenutnoPrikazanBrojKoina = Konstante.brojKoina;
            Konstante.brojDijamanata = PlayerPrefs.GetInt("brojDijamanata", 2000);
            trenutnoPrikazanBrojDijamanta = Konstante.brojDijamanata;

            for (int i = 0; i < coinsTextsUI.Length; i++)
            {
                if(coinsTextsUI[i] != null)
                    coinsTextsUI[i].text = trenutnoPrikazanBrojKoina.ToString();
                else
                {
                    Debug.Log("Nije prevucen neki tekst koini");
                }

            }
            for (int i = 0; i < diamantsTextsUI.Length; i++)
            {
                if (diamantsTextsUI[i] != null)
                    diamantsTextsUI[i].text = trenutnoPrikazanBrojDijamanta.ToString();
                else
                {
                    Debug.Log("Nije prevucen neki tekst dijamanti");
                }

            }
        }
    }
}
