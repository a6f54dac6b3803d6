/*
 * Tracks the pet's needs as four meters: living room, kitchen, sleep, and a bathroom meter made of
 * body and teeth cleanliness. The values live in memory, are saved to PlayerPrefs on quit, pause
 * or disable, and are reloaded in Awake. On load and on resume, ProveriPosleVremenskePauze removes
 * what the meters lost in the real time since the saved exit timestamp, then sets shared Konstante
 * flags from thresholds. While running, Tajmer ticks once a second and moves each meter one step
 * per configured interval, and Update eases each room button's progress toward the stored value.
 * Other components change the meters through the public Dodaj/Smanji/Opran methods, which clamp
 * the values and award points through levelKontroler.
 */
using UnityEngine;
using System;

public class KontrolaEnergija : MonoBehaviour
{
    /// <summary>
    /// Its alpha is switched between fully visible and invisible by ProveriBubuljice.
    /// </summary>
    public Material bubuljiceMat;

    /// <summary>
    /// Tajmer raises these per-second counters on every tick and resets each to 0 when it reaches
    /// its room's interval, so one step happens every N seconds.
    /// </summary>
    private int brojacSekundiDnevna;
    private int brojacSekundiKuhinja;
    private int brojacSekundiKupatilo;
    private int brojacSekundiSpavaca;

    public GameObject hungryEfekat;
    public DugmeSoba dnevnaDugme, kuhinjaDugme, kupatiloDugme, spavacaDugme;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public LevelKontroler levelKontroler;
    public SpavacaSoba spavacaSoba;
    public KontrolaNotifikacija kontrolaNotif;
    public KontrolaZvuka kontrolaZvuka;

    public GameObject muve;

    // Energija u svakoj sobi
    private int energijaDnevnaSoba = 100;
    /// <summary>
    /// The Awake load overwrites these initial values. Sleep is a float because offline sleeping
    /// adds fractional amounts (see ProveriSpavacu).
    /// </summary>
    private int energijaKuhinjaSoba = 100;
    private float energijaSpavacaSoba = 100;

    // Za čišćenje
    private int trenutnaVrednostCistoce = 50;
    /// <summary>
    /// Body and teeth cleanliness are each clamped to 0..50, so their sum, the bathroom bar, stays
    /// in 0..100.
    /// </summary>
    private int trenutnaVrednostCistoceZuba = 50;

    // Trenutne vrednosti za interpolaciju
    private float trenutnaVrednostDnevna = -1.0f;
    /// <summary>
    /// The displayed values start at -1 so the first Update differs from any stored value in 0..100
    /// and pushes a progress refresh for every button.
    /// </summary>
    private float trenutnaVrednostKuhinja = -1.0f;
    private float trenutnaVrednostKupatilo = -1.0f;
    private float trenutnaVrednostSpavaca = -1.0f;

    // Brzine smanjenja u sekundama
    [Range(1, 500)] public int sekundeZaSmanjenjeDnevna = 20;
    /// <summary>
    /// Each value is used both as a tick interval in Tajmer and as a divisor for offline decay. The
    /// Range of 1..500 keeps the inspector from setting a zero divisor. sekundeZaPovecanjeDnevna
    /// only sets how often petting awards points.
    /// </summary>
    [Range(1, 500)] public int sekundeZaPovecanjeDnevna = 20;
    [Range(1, 500)] public int sekundeZaSmanjenjeKuhinja = 20;
    [Range(1, 500)] public int sekundeZaSmanjenjeKupatilo = 20;
    [Range(1, 500)] public int sekundeZaSmanjenjeSpavaca = 20;
    [Range(1, 500)] public int sekundeZaPovecanjeSpavaca = 20;

    /// <summary>
    /// Fraction of the remaining gap closed per frame. Going from 0 toward 100, the shown values
    /// are 10, 19, 27.1 and so on, so the speed depends on frame rate.
    /// </summary>
    private float brzinaLerpa = 0.1f;
    /// <summary>
    /// pauza stays false until Start, so OnApplicationPause ignores pause events that come before
    /// it. While pranjeAktivno is true, the body cleanliness does not decay on ticks.
    /// </summary>
    private bool pauza = false;
    private bool pranjeAktivno = false;

    // spasavanje stanja energija kada se gasi izbija iz programa
    public void SacuvajEnergijeIvremeIzlaz()
    {
        // The exit moment is stored as the string form of DateTime.ToBinary. Every offline-decay
        // method parses it back to measure elapsed time.
        PlayerPrefs.SetString("StaroVremeIzlaz", DateTime.Now.ToBinary().ToString());
        Debug.Log("sacuvao energije ");
        PlayerPrefs.SetInt("EnergijaSobaIgra", this.energijaDnevnaSoba);
        PlayerPrefs.SetInt("EnergijaKuhinja", this.energijaKuhinjaSoba);
        PlayerPrefs.SetFloat("EnergijaSpavacaSoba", this.energijaSpavacaSoba);
        PlayerPrefs.SetInt("trenutnaVrednostCistoce", this.trenutnaVrednostCistoce);
        PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", this.trenutnaVrednostCistoceZuba);

    }
    /// <summary>
    /// Full exit path: saves the meters, records whether the avatar was left asleep (this picks
    /// gain or decay in ProveriSpavacu on the next load), adds up play time, schedules
    /// notifications, flushes PlayerPrefs and quits.
    /// </summary>
    public void IzlaziIzIgreSigurno()
    {
        SacuvajEnergijeIvremeIzlaz();
        Debug.Log(" *************************   Izlazim iz Igre ************************* " + Konstante.spavaAvatar + Konstante.moguNotifikacije + Konstante.notifDozvojene); ;
        if(Konstante.spavaAvatar)
        {
            PlayerPrefs.SetString("OstavljenDaSpava", "da");
        } else
        {
            PlayerPrefs.SetString("OstavljenDaSpava" , "ne");
        }

        // realtimeSinceStartup counts from app launch, so this adds the current session to the
        // stored total. For example, 120 saved seconds plus a 300 s session gives 420.
        float vremePrethodnoDaIgra = PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji", 0);
        vremePrethodnoDaIgra += Time.realtimeSinceStartup;
        PlayerPrefs.SetFloat("ukupnoVremeUApplikaciji", vremePrethodnoDaIgra);

        if (kontrolaNotif != null) {
            kontrolaNotif.ZakaziSveNotifikacije();
            
        }

        PlayerPrefs.Save();
        Application.Quit();
    }

    /// <summary>
    /// Saves the meters and the timestamp but not the sleeping flag, so the last value written by
    /// pause or quit stays in effect.
    /// </summary>
    private void OnDisable()
    {
        SacuvajEnergijeIvremeIzlaz();
        PlayerPrefs.Save();
    }

    // Energija se učitava ovde
    private void Awake()
    {

        // Sound setup runs first, before anything reads saved state.
        if(kontrolaZvuka != null)
        {
            kontrolaZvuka.inicijalizujKlasuZaZvuke();
        }




        // The defaults (70, 80, 60, 30, 30) apply only when a key was never saved, as on first
        // launch.
        int energija = PlayerPrefs.GetInt("EnergijaSobaIgra", 70);
        this.energijaDnevnaSoba = energija;
        int energijaKuhinja = PlayerPrefs.GetInt("EnergijaKuhinja", 80);
        this.energijaKuhinjaSoba = energijaKuhinja;
        float energijaSpavanje = PlayerPrefs.GetFloat("EnergijaSpavacaSoba", 60);
        this.energijaSpavacaSoba = energijaSpavanje; 
        int cistoca = PlayerPrefs.GetInt("trenutnaVrednostCistoce", 30);
        this.trenutnaVrednostCistoce = cistoca;
        int cistocaZuba = PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba", 30);
        this.trenutnaVrednostCistoceZuba = cistocaZuba;


        if (dnevnaDugme != null)
        {
            dnevnaDugme.PodesiProgress(energijaDnevnaSoba);
        }

        if (kuhinjaDugme != null)
        {
            kuhinjaDugme.PodesiProgress(energijaKuhinjaSoba);
        }

        if (kupatiloDugme != null)
        {
            // The bathroom button shows the sum of the two cleanliness values, so its range is
            // 0..100.
            kupatiloDugme.PodesiProgress(trenutnaVrednostCistoce + trenutnaVrednostCistoceZuba);
        }

        if (spavacaDugme != null)
        {
            spavacaDugme.PodesiProgress(energijaSpavacaSoba);
        }

        if (levelKontroler != null)
        {
            levelKontroler.UcitajNaAwakeIzEnergijaKontrolera();
        }

        // Offline decay is applied after the saved values are loaded, so it subtracts from the
        // restored meters, not the field initializers.
        ProveriPosleVremenskePauze();
    }

    private void Start()
    {

        // From here on, OnApplicationPause handles pause and resume.
        pauza = true;
        pranjeAktivno = false;
        // Tajmer runs once per second, starting one second from now.
        InvokeRepeating("Tajmer", 1f, 1f); // prva invokacija posle 1 sekunde i onda se ponavlja na svakih 1s
    }


    /// <summary>
    /// Records the entry time, then applies elapsed-time changes to each meter, then re-derives
    /// every status flag from the final values. Each elapsed-time method rereads StaroVremeIzlaz.
    /// If the key is missing it falls back to now, which gives zero elapsed time.
    /// </summary>
    private void ProveriPosleVremenskePauze()
    {

        PlayerPrefs.SetString("VremeUlazaNotifikacije", DateTime.Now.ToBinary().ToString());

        ProveriDnevnuSobu();
        ProveriKuhinju();
        ProveriSpavacu();
        ProveriCistocu();
        ProveriCistocuZuba();
        ProveriBubuljice();

        ProveriEnergijuDnevna();
        ProveriEnergijuKuhinja();
        ProveriEnergijuSpavanje();
        ProveriEnergijuCistoce();
        ProveriEnergijuCistoceZuba();
    }


    /// <summary>
    /// A value below 10 sets the bored flag: 9 sets it, 10 clears it. The kitchen and sleep checks
    /// below use the same threshold.
    /// </summary>
    private void ProveriEnergijuDnevna()
    {
        if (energijaDnevnaSoba < 10)
        {
            Konstante.smorenJe = true;
        } else
        {
            Konstante.smorenJe = false;
        }
    }

    private void ProveriEnergijuKuhinja()
    {
        if (energijaKuhinjaSoba < 10)
        {
            Konstante.gladanJe = true;
        }
        else
        {
            Konstante.gladanJe = false;
        }
    }

    /// <summary>
    /// The avatar is woken when sleep reaches 100 while it is asleep. Only after that check is the
    /// value capped at 100, so overshoots from additions also trigger the wake.
    /// </summary>
    private void ProveriEnergijuSpavanje()
    {
        if (energijaSpavacaSoba < 10)
        {
            Konstante.umoranJe = true;
        }
        else
        {
            Konstante.umoranJe = false;
        }

        if(energijaSpavacaSoba >= 100 && Konstante.spavaAvatar)
        {
            Debug.Log("Probudi Avatara kad je energija puna");
            spavacaSoba.ProbudiAvataraKadJeEnergijaPuna();
        }

        if (energijaSpavacaSoba > 100) energijaSpavacaSoba = 100;
    }

    /// <summary>
    /// Besides the dirty flag, this shows the flies object while dirty and hides it otherwise.
    /// </summary>
    private void ProveriEnergijuCistoce()
    {
        if (trenutnaVrednostCistoce < 10)
        {
            Konstante.prljavJe = true;
        }
        else
        {
            Konstante.prljavJe = false;
        }
        if (Konstante.prljavJe)
        {
            if (muve != null)
            {
                muve.SetActive(true);
            }
        }
        else
        {
            if (muve != null)
            {
                muve.SetActive(false);
            }
        }
    }
    /// <summary>
    /// The teeth flag uses a threshold of 15, not the 10 used by the other meters.
    /// </summary>
    private void ProveriEnergijuCistoceZuba()
    {
        if (trenutnaVrednostCistoceZuba < 15)
        {
            Konstante.prljaviZubi = true;
        }
        else
        {
            Konstante.prljaviZubi = false;
        }
    }

    /// <summary>
    /// After a mini-game, time since its start adds seconds/2 to the living room and takes
    /// seconds/20 from kitchen and sleep. For example, 60 s gives +30, -3 and -3. Otherwise the
    /// living room decays for the offline time.
    /// </summary>
    void ProveriDnevnuSobu()
    {
        if (Konstante.odigraoMiniIgricu)
        {
            float vremeOdigraneMinigre = Time.time - Konstante.vremePaljenjaMiniIgrice;
            int energijaZaDodati = (Mathf.RoundToInt(vremeOdigraneMinigre / 2));
            int smanjiEnergijuRel = (Mathf.RoundToInt(vremeOdigraneMinigre / 20));

            DodajEnergijuDnevna(energijaZaDodati);
            SmanjiEnergijuKuhinja(smanjiEnergijuRel);
            SmanjiEnergijuSpavanje(smanjiEnergijuRel);
        } else
        {
            DateTime vremeGase = DateTime.Now;
            long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz", DateTime.Now.ToBinary().ToString()));  
            DateTime staroVremeGasenja = DateTime.FromBinary(temp);
            TimeSpan promenaVremena = vremeGase.Subtract(staroVremeGasenja);
            // The cast binds before the division, so this is whole elapsed seconds integer-divided
            // by the interval. For example, 3600 s / 20 = 180, which clamps the meter to 0.
            int proteklihSekundi = (int)promenaVremena.TotalSeconds / sekundeZaSmanjenjeDnevna;
            SmanjiEnergijuDnevna(proteklihSekundi);
        }
        // Clearing both flags keeps the same mini-game from being counted again on the next check.
        Konstante.poceoMiniIgricu = false;
        Konstante.odigraoMiniIgricu = false;
    }

    /// <summary>
    /// Same offline decay as the living room, using the kitchen interval.
    /// </summary>
    void ProveriKuhinju()
    {
        DateTime vremeGase = DateTime.Now;
        long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz", DateTime.Now.ToBinary().ToString()));  
        DateTime staroVremeGasenja = DateTime.FromBinary(temp);
        TimeSpan promenaVremena = vremeGase.Subtract(staroVremeGasenja);
        int proteklihSekundi = (int)promenaVremena.TotalSeconds / sekundeZaSmanjenjeKuhinja;
        SmanjiEnergijuKuhinja(proteklihSekundi);
    }

    /// <summary>
    /// The saved sleep flag picks the mode and also restores Konstante.spavaAvatar. If the key is
    /// missing it counts as "ne", which means decay.
    /// </summary>
    void ProveriSpavacu()
    {
        DateTime vremeGase = DateTime.Now;
        long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz", DateTime.Now.ToBinary().ToString()));  
        DateTime staroVremeGasenja = DateTime.FromBinary(temp);
        TimeSpan promenaVremena = vremeGase.Subtract(staroVremeGasenja);
        string ostavljenDaSpava = PlayerPrefs.GetString("OstavljenDaSpava" , "ne");

        if(ostavljenDaSpava == "ne")
        {
            Konstante.spavaAvatar = false;
            int proteklihSekundi = (int)promenaVremena.TotalSeconds / sekundeZaSmanjenjeSpavaca;
            SmanjiEnergijuSpavanje(proteklihSekundi);
        } else
        {
            Konstante.spavaAvatar = true;
            // Float division keeps fractions. For example, 30 s / 20 = 1.5 energy gained.
            float proteklihSekundi =  (float)promenaVremena.TotalSeconds / sekundeZaPovecanjeSpavaca;
            DodajEnergijuSpavanje(proteklihSekundi);
        }
    }

    /// <summary>
    /// Both cleanliness meters decay offline using the shared bathroom interval.
    /// </summary>
    void ProveriCistocu()
    {
        DateTime vremeGase = DateTime.Now;
        long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz", DateTime.Now.ToBinary().ToString()));  
        DateTime staroVremeGasenja = DateTime.FromBinary(temp);
        TimeSpan promenaVremena = vremeGase.Subtract(staroVremeGasenja);
        int proteklihSekundi = (int)promenaVremena.TotalSeconds / sekundeZaSmanjenjeKupatilo;
        SmanjiEnergijuCistoce(proteklihSekundi);
    }


    void ProveriCistocuZuba()
    {
        DateTime vremeGase = DateTime.Now;
        long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz", DateTime.Now.ToBinary().ToString()));  
        DateTime staroVremeGasenja = DateTime.FromBinary(temp);
        TimeSpan promenaVremena = vremeGase.Subtract(staroVremeGasenja);
        int proteklihSekundi = (int)promenaVremena.TotalSeconds / sekundeZaSmanjenjeKupatilo;
        SmanjiEnergijuCistoceZuba(proteklihSekundi);

    }


    /// <summary>
    /// Color takes components in 0..1. Converting to Color32 clamps them, so 255 becomes full
    /// value. The first color is opaque white, and the second has alpha 0, which hides the
    /// material.
    /// </summary>
    void ProveriBubuljice()
    {

        if (PrikaziBubljice())
        {
            // aktiviaj bubuljice
            Color32 boja = new Color(255, 255, 255, 255);

            bubuljiceMat.color = boja;
            return;
        }

        //isključi bubuljice
        Color32 boja2 = new Color(255, 255, 255, 0);

        bubuljiceMat.color = boja2;

    }

    /// <summary>
    /// Returns true once more than 3 whole hours (4 or more) have passed since StaroVremeBubuljice.
    /// When omoguciLevelUpNaDugme is set, minutes are compared instead, so 4 minutes is enough. If
    /// the key is missing, the elapsed time is zero and this returns false.
    /// </summary>
    public bool PrikaziBubljice()
    {
        DateTime vremeGase = DateTime.Now;
        long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeBubuljice", DateTime.Now.ToBinary().ToString()));  
        DateTime staroVremeGasenja = DateTime.FromBinary(temp);
        TimeSpan promenaVremena = vremeGase.Subtract(staroVremeGasenja);
        int protekloSati = 0;
        protekloSati = (int)promenaVremena.TotalHours;

        if(Konstante.omoguciLevelUpNaDugme)
        {
            protekloSati = (int) promenaVremena.TotalMinutes;
        }


        Debug.Log("ProveriBubuljice: " + (int)promenaVremena.TotalMinutes);
        if (protekloSati > 3)
        {
            return true;
        }


        return false;
    }

    /// <summary>
    /// Runs every second. While petting, the living room gains 3 per tick, and 3 points are awarded
    /// every sekundeZaPovecanjeDnevna seconds if it is still below 100 after the gain. Otherwise it
    /// loses 1 per interval. Sleep gains or decays depending on whether the avatar sleeps. Its
    /// counter is shared by both modes and keeps its count when the mode switches.
    /// </summary>
    void Tajmer()
    {
        brojacSekundiDnevna++;
        brojacSekundiKuhinja++;
        brojacSekundiKupatilo++;
        brojacSekundiSpavaca++;

        if (Konstante.mazisAvatara)
        {
            PovecajDnevnuZa1();
            if (brojacSekundiDnevna >= sekundeZaPovecanjeDnevna)
            {
                brojacSekundiDnevna = 0;
                if (energijaDnevnaSoba < 100)
                {
                    levelKontroler.PovecajPoene(3);
                }
            }
        }
        else
        {
            if (brojacSekundiDnevna >= sekundeZaSmanjenjeDnevna)
            {
                brojacSekundiDnevna = 0;
                SmanjiDnevnuZa1();
            }
        }

        if (brojacSekundiKuhinja >= sekundeZaSmanjenjeKuhinja)
        {
            brojacSekundiKuhinja = 0;
            SmanjiKuhinjuZa1();
        }

        if (brojacSekundiKupatilo >= sekundeZaSmanjenjeKupatilo)
        {
            brojacSekundiKupatilo = 0;
            SmanjiKupatiloZa1();
        }

        if(Konstante.spavaAvatar)
        {
            if (brojacSekundiSpavaca >= sekundeZaPovecanjeSpavaca)
            {
                brojacSekundiSpavaca = 0;
                PovecajSpavacuZa1();
            }
        } else
        {
            if (brojacSekundiSpavaca >= sekundeZaSmanjenjeSpavaca)
            {
                brojacSekundiSpavaca = 0;
                SmanjiSpavacuZa1();
            }
        }

    }


    void SmanjiDnevnuZa1()
    {
        if (energijaDnevnaSoba > 0)
        {
            energijaDnevnaSoba--;
        }

        ProveriEnergijuDnevna();
    }
    /// <summary>
    /// Adds 3 and caps at 100. For example, 98 becomes 101 and then 100.
    /// </summary>
    private void PovecajDnevnuZa1()
    {
        if (energijaDnevnaSoba < 100)
        {
            energijaDnevnaSoba += 3;
        }

        if (energijaDnevnaSoba >= 100)
        {
            energijaDnevnaSoba = 100;
        }

        ProveriEnergijuDnevna();
    }

    void SmanjiKuhinjuZa1()
    {
        if (energijaKuhinjaSoba > 0)
        {
            energijaKuhinjaSoba--;
        }

        ProveriEnergijuKuhinja();
    }

    /// <summary>
    /// Washing pauses only the body meter; the teeth still decay. Only the body's dirty flag is
    /// re-evaluated here.
    /// </summary>
    void SmanjiKupatiloZa1()
    {
        if (trenutnaVrednostCistoce > 0 && !pranjeAktivno)
        {
            trenutnaVrednostCistoce--;
        }

        if (trenutnaVrednostCistoceZuba > 0)
        {
            trenutnaVrednostCistoceZuba--;
        }

        if (trenutnaVrednostCistoce < 0)
        {
            trenutnaVrednostCistoce = 0;
        }

        if (trenutnaVrednostCistoceZuba < 0)
        {
            trenutnaVrednostCistoceZuba = 0;
        }
        ProveriEnergijuCistoce();

    }

    /// <summary>
    /// Also caps at 100 in case an earlier change pushed the value above it.
    /// </summary>
    void SmanjiSpavacuZa1()
    {
        if (energijaSpavacaSoba > 0)
        {
            energijaSpavacaSoba--;
        }

        if (energijaSpavacaSoba > 100)
        {
            energijaSpavacaSoba = 100;
        }

        ProveriEnergijuSpavanje();
    }

    /// <summary>
    /// A point is awarded only for a step taken while below 100.
    /// </summary>
    void PovecajSpavacuZa1()
    {
        if (energijaSpavacaSoba < 100)
        {
            energijaSpavacaSoba++;
            levelKontroler.PovecajPoene(1);
        }

        if (energijaSpavacaSoba > 100)
        {
            energijaSpavacaSoba = 100;
        }

        ProveriEnergijuSpavanje();
    }
    // Update is called once per frame
    void Update()
    {

        // Dnevna soba
        if (Mathf.Abs(trenutnaVrednostDnevna - energijaDnevnaSoba) > 0.01f)
        {
            // The displayed value eases toward the stored one and stops updating once it is within
            // 0.01.
            trenutnaVrednostDnevna = Mathf.Lerp(trenutnaVrednostDnevna, energijaDnevnaSoba, brzinaLerpa);
            dnevnaDugme.PodesiProgress(trenutnaVrednostDnevna);
        }

        // Kuhinja
        if (Mathf.Abs(trenutnaVrednostKuhinja - energijaKuhinjaSoba) > 0.01f)
        {
            trenutnaVrednostKuhinja = Mathf.Lerp(trenutnaVrednostKuhinja, energijaKuhinjaSoba, brzinaLerpa);
            kuhinjaDugme.PodesiProgress(trenutnaVrednostKuhinja);
        }

        // Kupatilo
        if (Mathf.Abs(trenutnaVrednostKupatilo - (trenutnaVrednostCistoce + trenutnaVrednostCistoceZuba)) > 0.01f)
        {
            // The bathroom target is the body and teeth sum.
            trenutnaVrednostKupatilo = Mathf.Lerp(trenutnaVrednostKupatilo, trenutnaVrednostCistoce + trenutnaVrednostCistoceZuba, brzinaLerpa);
            kupatiloDugme.PodesiProgress(trenutnaVrednostKupatilo);
        }

        // Spavaca
        if (Mathf.Abs(trenutnaVrednostSpavaca - energijaSpavacaSoba) > 0.01f)
        {
            trenutnaVrednostSpavaca = Mathf.Lerp(trenutnaVrednostSpavaca, energijaSpavacaSoba, brzinaLerpa);
            spavacaDugme.PodesiProgress(trenutnaVrednostSpavaca);
        }
    }

    // dodavanje enegije za svaku sobu ovde radi se sve u vezi sa energijama 

    public void DodajEnergijuDnevna(int en)
    {
        // Clamps to 0..100. The points equal en clamped to 0..101 even if the room was already
        // full. A negative en lowers energy and awards 0 points.
        this.energijaDnevnaSoba += en;
        if (this.energijaDnevnaSoba > 100)
        {
            this.energijaDnevnaSoba = 100;
        }

        if (this.energijaDnevnaSoba < 0)
        {
            this.energijaDnevnaSoba = 0;
        }

        levelKontroler.PovecajPoene(Mathf.Clamp(en, 0, 101));
        ProveriEnergijuDnevna();

    }

    public void SmanjiEnergijuDnevna(int en)
    {
        this.energijaDnevnaSoba -= en;
        if (this.energijaDnevnaSoba < 0)
        {
            this.energijaDnevnaSoba = 0;
        }

        if (this.energijaDnevnaSoba > 100)
        {
            this.energijaDnevnaSoba = 100;
        }
        ProveriEnergijuDnevna();
    }

    public void DodajEnergijuKuhinja(int en)
    {
        // Points are skipped only when the kitchen was full before adding. 95 + 20 gives 100 and
        // still awards 20 points, not the 5 actually gained.
        bool kuhinjaBilaPuna = this.energijaKuhinjaSoba >= 100;
        this.energijaKuhinjaSoba += en;
        if (this.energijaKuhinjaSoba > 100)
        {
            this.energijaKuhinjaSoba = 100;
        }

        if (this.energijaKuhinjaSoba < 0)
        {
            this.energijaKuhinjaSoba = 0;
        }

        if(!kuhinjaBilaPuna)
        {
            levelKontroler.PovecajPoene(Mathf.Clamp(en, 0, 101));
        }
        ProveriEnergijuKuhinja();
    }
    public void SmanjiEnergijuKuhinja(int en)
    {
        // Clamps to 0..100. A negative en raises the meter instead.
        this.energijaKuhinjaSoba -= en;
        if (this.energijaKuhinjaSoba < 0)
        {
            this.energijaKuhinjaSoba = 0;
        }

        if (this.energijaKuhinjaSoba > 100)
        {
            this.energijaKuhinjaSoba = 100;
        }

        ProveriEnergijuKuhinja();
    }

    /// <summary>
    /// Until StaoPranje or Opran is called, Tajmer stops lowering body cleanliness.
    /// </summary>
    public void KrecePranje()
    {
        this.pranjeAktivno = true;
    }

    public void StaoPranje()
    {
        this.pranjeAktivno = false;
    }

    /// <summary>
    /// Ends washing and refills the body to 50. The 50 points are awarded only if it was below 50.
    /// </summary>
    public void Opran()
    {
        this.pranjeAktivno = false;
        if (this.trenutnaVrednostCistoce < 50)
        {
            levelKontroler.PovecajPoene(50);
        }

        this.trenutnaVrednostCistoce = 50;
        ProveriEnergijuCistoce();
    }

    /// <summary>
    /// Refills the teeth to 50, with 50 points only if they were below 50. This does not affect the
    /// washing pause.
    /// </summary>
    public void OpraniZubi()
    {
        if (this.trenutnaVrednostCistoceZuba < 50)
        {
            levelKontroler.PovecajPoene(50);
        }

        this.trenutnaVrednostCistoceZuba = 50;
        ProveriEnergijuCistoceZuba();
    }

    /// <summary>
    /// Keeps the body value in 0..50. The teeth method below does the same.
    /// </summary>
    public void SmanjiEnergijuCistoce(int en)
    {
        this.trenutnaVrednostCistoce -= en;
        // Da nikad ne ispadne manje od 0
        if (this.trenutnaVrednostCistoce < 0)
        {
            this.trenutnaVrednostCistoce = 0;
        }

        if (this.trenutnaVrednostCistoce > 50)
        {
            this.trenutnaVrednostCistoce = 50;
        }

        ProveriEnergijuCistoce();
    }

    public void SmanjiEnergijuCistoceZuba(int en)
    {
        this.trenutnaVrednostCistoceZuba -= en;
        // Da nikad ne ispadne manje od 0
        if (this.trenutnaVrednostCistoceZuba < 0)
        {
            this.trenutnaVrednostCistoceZuba = 0;
        }

        if (this.trenutnaVrednostCistoceZuba > 50)
        {
            this.trenutnaVrednostCistoceZuba = 50;
        }

        ProveriEnergijuCistoceZuba();
    }

    // Spavanje

    public void DodajEnergijuSpavanje(float en)
    {
        // Points use en truncated to int, so adding 1.5 energy awards 1 point. Nothing is awarded
        // if sleep was already full.
        bool spavacaBilaPuna = this.energijaSpavacaSoba >= 100;
        this.energijaSpavacaSoba += en;
        if (this.energijaSpavacaSoba > 100)
        {
            this.energijaSpavacaSoba = 100;
        }

        if (this.energijaSpavacaSoba < 0)
        {
            this.energijaSpavacaSoba = 0;
        }

        if(!spavacaBilaPuna)
        {
            levelKontroler.PovecajPoene(Mathf.Clamp((int)en, 0, 101));
        }
        ProveriEnergijuSpavanje();
    }

    public void SmanjiEnergijuSpavanje(int en)
    {
        // Only the lower bound is clamped here. The flag check that follows caps the value at 100.
        this.energijaSpavacaSoba -= en;
        if (this.energijaSpavacaSoba < 0)
        {
            this.energijaSpavacaSoba = 0;
        }

        ProveriEnergijuSpavanje();
    }

    /// <summary>
    /// Awards the full arg as points if sleep was below 100 before, then adds it and caps at 100.
    /// </summary>
    public void SkipovaoSpavanje(int arg)
    {

        if(this.energijaSpavacaSoba < 100)
        {
            levelKontroler.PovecajPoene(arg);
        }
        this.energijaSpavacaSoba += arg;
        if (this.energijaSpavacaSoba > 100)
        {
            this.energijaSpavacaSoba = 100;
        }

        ProveriEnergijuSpavanje();
    }

    /// <summary>
    /// Hides the hunger effect object when it is assigned.
    /// </summary>
    public void UgasiSveEfekteKadIzadjeIzKuhinje()
    {
        if (hungryEfekat != null)
        {
            hungryEfekat.SetActive(false);
        }
    }

    /// <summary>
    /// On pause, saves the meters and the sleeping state and schedules notifications, like the quit
    /// path but without adding play time or quitting. On resume, applies offline changes and clears
    /// old notifications.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (pauza)
        {
            if (paused)
            {
                SacuvajEnergijeIvremeIzlaz();

                if (Konstante.spavaAvatar)
                {
                    PlayerPrefs.SetString("OstavljenDaSpava", "da");
                }
                else
                {
                    PlayerPrefs.SetString("OstavljenDaSpava", "ne");
                }

                PlayerPrefs.Save();

                if(kontrolaNotif != null)
                {
                    kontrolaNotif.ZakaziSveNotifikacije();
                }

            }
            else
            {
                ProveriPosleVremenskePauze();
                Konstante.poceoMiniIgricu = false;
                Konstante.odigraoMiniIgricu = false;

                // OnResume runs only if moguNotifikacije was already true. The flag is then set to
                // true, so a resume that comes after it was cleared skips OnResume once.
                if (Konstante.moguNotifikacije)
                {
                    kontrolaProtoka.OnResume();
                }

                Konstante.moguNotifikacije = true;

                if(kontrolaNotif != null)
                {
                    kontrolaNotif.ObrishiStareNotifikacije();
                }
                

            }
        }
    }

    public int VratiEnergijuCistoceZuba()
    {
        return this.trenutnaVrednostCistoceZuba;
    }

    public int VratiEnergijuCistoce()
    {
        return this.trenutnaVrednostCistoce;
    }

    public int VratiEnergijuDnevna()
    {
        return this.energijaDnevnaSoba;
    }

    public int VratiEnergijuKuhinja()
    {
        return this.energijaKuhinjaSoba;
    }

    /// <summary>
    /// Returns the bathroom bar value, which is the sum of two 0..50 meters.
    /// </summary>
    public int VratiEnergijuKupatilo()
    {
        return this.trenutnaVrednostCistoce + this.trenutnaVrednostCistoceZuba;
    }

    public float VratiEnergijuSpavaca()
    {
        return this.energijaSpavacaSoba;
    }

    /// <summary>
    /// These getters expose the configured intervals in seconds.
    /// </summary>
    public int VratiSekundeSmanjenjeDnevna()
    {
        return this.sekundeZaSmanjenjeDnevna;
    }

    public int VratiSekundeSmanjenjeKuhinja()
    {
        return this.sekundeZaSmanjenjeKuhinja;
    }

    public int VratiSekundeSmanjenjeKupatilo()
    {
        return this.sekundeZaSmanjenjeKupatilo;
    }

    public int VratiSekundeSmanjenjeSpavaca()
    {
        return this.sekundeZaSmanjenjeSpavaca;
    }

    public int VratiSekundePovecanjeSpavaca()
    {
        return this.sekundeZaPovecanjeSpavaca;
    }
}
