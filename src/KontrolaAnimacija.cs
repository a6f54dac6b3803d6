using Malee;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Most inspector references below are dereferenced without null checks. They must be assigned
/// before PustiIdle or any event method runs.
/// </summary>
public class KontrolaAnimacija : MonoBehaviour
{
    
    /// <summary>
    /// Positions in this list are the animation numbers hard-coded throughout the class. Reordering
    /// it in the inspector changes what, for example, PustiAnimacijuBre(12) plays.
    /// </summary>
    [Reorderable]
    public ElementList niz_animacija;

    /// <summary>
    /// A concrete, non-generic subclass gives Unity's serializer a type it can store for the
    /// reorderable list.
    /// </summary>
    [Serializable]
    public class ElementList : ReorderableArray<Animacija> { }

    /// <summary>
    /// Settings for one list entry. PustiPravuAnimaciju, PustiAnimaciju and VratiUIdlePoPotrebi
    /// read them by index.
    /// </summary>
    [Serializable]
    public class Animacija
    {
        public string ime_animacije;
        /// <summary>
        /// The value written into the Animator integer parameter. It is separate from the entry's
        /// list index, so index 12 can map to any number the Animator Controller expects.
        /// </summary>
        public int brojka_animacije;
        /// <summary>
        /// When true, PustiPravuAnimaciju asks KontrolaZvuka to stop animation sounds before this
        /// entry's own sound is scheduled.
        /// </summary>
        public bool zaustaviSveZvuke = false;
        /// <summary>
        /// Only when this is true is broj_zvuka handed to PustiZvukSaKashnjenjem, after
        /// kashnjenje_zvuka seconds.
        /// </summary>
        public bool ima_zvuk = false;
        public int broj_zvuka;
        public float kashnjenje_zvuka = 0;
        /// <summary>
        /// When the same index is requested twice in a row and this is true, PustiAnimaciju briefly
        /// sets a different parameter value so the Animator sees a change before the number is set
        /// again.
        /// </summary>
        public bool istaAnimacijaVisePuta = true;
        public bool upaliDelove = false;
        /// <summary>
        /// Activated by PustiSpecEfekatZaAnim after vremeKasnjenjaEfekta seconds. Only
        /// OtkaziSpecEfekte and UgasiSveSpecEfekte deactivate it again.
        /// </summary>
        public GameObject specEfekti;
        public float vremeKasnjenjaEfekta;
        /// <summary>
        /// Copied into Konstante.zabranaKlika whenever the entry is applied. Cekaj clears it when
        /// the avatar returns to idle.
        /// </summary>
        public bool blokirajKlik = true;
        /// <summary>
        /// Read for the current entry in VratiUIdlePoPotrebi. Outside the dress-up, photo and
        /// shower rooms, it decides whether Cekaj is scheduled at all.
        /// </summary>
        public bool vraca_se_u_idle = true;
    }
    public Animator avatarAnimator;

    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    /// <summary>
    /// Only PrikaziBubljice is read, in PustiIdle's button hint chain.
    /// </summary>
    public KontrolaEnergija energije;
    /// <summary>
    /// PustiIdle reads its notif object's activeInHierarchy to decide whether the photo-room button
    /// pulses.
    /// </summary>
    public MagazinesKontroler magKontroler;

    /// <summary>
    /// Each of these is asked for getUnseenElements(0). A non-empty result makes the dress-up or
    /// decor button pulse.
    /// </summary>
    public DressCharacter logicDressUp;
    public DecorDnevna logicDnevna;
    public DecorKuhinja logicKuhinja;
    public DecorKupatilo logicKupatilo;
    public DecorSpavaca logicSpavaca;

    /// <summary>
    /// Room roots. Their activeInHierarchy is how this class tells which room is showing, above all
    /// SpavacaSoba, which changes idle choices and a bool parameter.
    /// </summary>
    public GameObject DnevnaSoba;
    public GameObject KuhinjaSoba;
    public GameObject KupatiloSoba;
    public GameObject SpavacaSoba;
    public GameObject KupanjeSoba;
    public GameObject FotoSoba;

    /// <summary>
    /// Navigation buttons. Each must carry an Animator with a bool named povremenoTreperi, because
    /// ZaustaviAnimacijeDugmica and PustiIdle call GetComponent&lt;Animator&gt;() on them directly.
    /// </summary>
    public GameObject DugmeDnevnaSoba;
    public GameObject DugmeKuhinjaSoba;
    public GameObject DugmeKupatiloSoba;
    public GameObject DugmeSpavacaSoba;
    public GameObject DugmeFotoSoba;

    public GameObject miniGamesDugme;
    public GameObject sminkanjeDugme;
    public GameObject noktiDugme;
    public GameObject DressUpDugme;
    public GameObject DecorDugme;

    /// <summary>
    /// While true, PustiIdle leaves every button animation untouched.
    /// </summary>
    public bool tutorijal = false;

    private float duzina_animacije;

    /// <summary>
    /// Name of the integer Animator parameter. PoceoPranjeZuba writes the same name as a literal,
    /// so a rename has to change both places.
    /// </summary>
    private string imePromenljiveAnimatora = "BrojAnimacije";

    /// <summary>
    /// Counters of consecutive idles per state. When one reaches its threshold, PustiIdle plays a
    /// longer variant with a sound. ResetujIdleBrojace zeroes them all.
    /// </summary>
    private int brojIdleStandardan = 0;
    private int brojIdlePiski = 0;
    private int brojIdleGladan = 0;
    private int brojIdleUmoran = 0;
    private int brojIdlePrljav = 0;
    private int brojIdlePrljaviZubi = 0;
    private int brojIdleSmoren = 0;
    private int brojIdleSlusanje = 0;

    /// <summary>
    /// Index of the last requested entry, set in PustiAnimaciju after any repeat wait. It starts at
    /// 0, so a first request for entry 0 counts as a repeat.
    /// </summary>
    private int trenutnaAnimacija = 0;

    /// <summary>
    /// Stays -1 until PustiPravuAnimaciju applies an entry.
    /// </summary>
    private int zadnjaPustenaAnim = -1;

    /// <summary>
    /// Set by BlokirajSlusanjeZbogZvuka and ZaustaviCekanje. It is cleared at the end of every
    /// PustiIdle, and 0.2 s after ZaustaviCekanje.
    /// </summary>
    private bool blokirajSlusanje = false;
    /// <summary>
    /// Makes the first standard idle after load skip UpaliSlusanje.
    /// </summary>
    private bool prviPutNemojDaSlusas = true;

    /// <summary>
    /// True from PoceoMazenje until petting ends. While it holds, UpaliSlusanje never shows the
    /// listening object.
    /// </summary>
    private bool blokirajSlusanjeDokMazis = false;
    private bool vracaSeUIdle = false;
    /// <summary>
    /// Delay shared between PustiPravuAnimaciju and PustiZvukSaKashnjenjem. It must be set before
    /// that coroutine starts.
    /// </summary>
    private float kashnjenje = 0;


    /// <summary>
    /// Shown only by UpaliSlusanje. It is hidden at the start of every PustiIdle and by
    /// UgasiSlushanje.
    /// </summary>
    public GameObject objekatZaSlushanje;

    /// <summary>
    /// Must be active in the hierarchy both for the listening object to appear and for delayed
    /// animation sounds to play.
    /// </summary>
    public GameObject trideSve;

    private float vremeMazenja;

    void Awake()
    {

    }

    // Use this for initialization
    void Start ()
    {
        // Konstante fields are static, so they keep their values across scene loads. They are
        // cleared here so a new scene starts with clicks allowed and the tooth-brushing state off.
        Konstante.zabranaKlika = false;
        Konstante.aktivnaPranjeZubaSoba = false;
    }

    /// <summary>
    /// Receives the length of the clip just started and schedules what follows it. Dress-up and
    /// photo rooms always return to entry 12, and the shower room to entry 23, whatever
    /// vraca_se_u_idle says. Other rooms return through Cekaj only if the current entry allows it.
    /// </summary>
    public void VratiUIdlePoPotrebi(float animDuration)
    {
        duzina_animacije = animDuration;
        // Only one return timer may be pending, so each call restarts the wait from now.
        StopCoroutine("Cekaj");

        // Depends on trenutnaAnimacija already pointing at the entry whose length is being
        // reported.
        vracaSeUIdle = niz_animacija[trenutnaAnimacija].vraca_se_u_idle;

        // The dress-up and photo branches restart the same coroutine, so both rooms fall back to
        // entry 12.
        if (Konstante.dressUpSobaAktivna)
        {
            StopCoroutine("PustiIdleDressUp");
            StartCoroutine("PustiIdleDressUp", animDuration);
        }
        else if (Konstante.fotoSobaAktivna)
        {
            StopCoroutine("PustiIdleDressUp");
            StartCoroutine("PustiIdleDressUp", animDuration);
        }
        else if (Konstante.tusiranjeSobaAktivna)
        {
            StopCoroutine("PustiIdleTusiranje");
            StartCoroutine("PustiIdleTusiranje", animDuration);
        }
        else if (vracaSeUIdle)
        {
            // Cekaj waits the clip length, lifts the click block and runs PustiIdle("cekaj"),
            // which chooses and plays the next idle.
            StartCoroutine("Cekaj", animDuration);
            vracaSeUIdle = false;
        }
    }

    /// <summary>
    /// Started only through VratiUIdlePoPotrebi. The bath, outfit and StopirajKorutineZaAnimacije
    /// paths stop it by name.
    /// </summary>
    IEnumerator PustiIdleDressUp(float time)
    {
        yield return new WaitForSeconds(time);
        PustiAnimacijuBre(12);
    }

    IEnumerator PustiIdleTusiranje(float time)
    {
        yield return new WaitForSeconds(time);
        PustiAnimacijuBre(23);
    }

    /// <summary>
    /// Records the length without scheduling anything, so the avatar stays on the current entry
    /// until another call arrives.
    /// </summary>
    public void VratiSamoDuzinuAnimacije(float animDuration)
    {
        Debug.Log("VratiSamoDuzinuAnimacije: "+animDuration);
        duzina_animacije = animDuration;
    }

    /// <summary>
    /// Single entry point for playing an entry. Stopping first means a newer request cancels an
    /// older one still waiting in its repeat step. The string overload of StopCoroutine only stops
    /// coroutines started by the string overload.
    /// </summary>
    public void PustiAnimacijuBre(int anim)
    {
        StopCoroutine("PustiAnimaciju");
        StartCoroutine("PustiAnimaciju", anim);
    }

    IEnumerator PustiAnimaciju(int anim)
    {
        // Drops any delayed sound queued for the previous entry, so it cannot play over the new
        // animation.
        StopCoroutine("PustiZvukSaKashnjenjem");
        KontrolaZvuka.kontrolaZvuka.StopirajKorituniu();
        // The temporary value below is only needed when the requested index equals the current
        // one. A different index already changes the parameter.
        if (anim == trenutnaAnimacija)
        {
            if(niz_animacija[trenutnaAnimacija].istaAnimacijaVisePuta)
            {
                // The temporary value depends on the room or need: 1000 for dress-up, photo and
                // the default, 1002 for shower, 1003 for tooth brushing, 1005 for hungry, and 1006
                // or 1001 for tired. Tired with dirty teeth falls through to 1000.
                if (Konstante.dressUpSobaAktivna)
                {
                    avatarAnimator.SetInteger(imePromenljiveAnimatora, 1000);
                }
                else if (Konstante.fotoSobaAktivna)
                {
                    avatarAnimator.SetInteger(imePromenljiveAnimatora, 1000);
                }
                else if (Konstante.tusiranjeSobaAktivna)
                {
                    avatarAnimator.SetInteger(imePromenljiveAnimatora, 1002);
                }
                else if (Konstante.aktivnaPranjeZubaSoba)
                {
                    avatarAnimator.SetInteger(imePromenljiveAnimatora, 1003);
                }
                else if (Konstante.gladanJe)
                {
                    avatarAnimator.SetInteger(imePromenljiveAnimatora, 1005);
                }
                else if (Konstante.umoranJe && !Konstante.prljaviZubi)
                {
                    if (SpavacaSoba.activeInHierarchy)
                    {
                        avatarAnimator.SetInteger(imePromenljiveAnimatora, 1006);
                    }
                    else
                    {
                        avatarAnimator.SetInteger(imePromenljiveAnimatora, 1001);
                    }
                }
                else
                    avatarAnimator.SetInteger(imePromenljiveAnimatora, 1000);
                
                // Waits the end of the frame plus a tiny delay, so the Animator evaluates the
                // temporary value at least once before the entry's own number is set.
                yield return new WaitForEndOfFrame();
                yield return new WaitForSeconds(0.001f);
            }
        }

        // Updated only after the waits. A request that replaces this coroutine during the wait
        // never changes trenutnaAnimacija.
        trenutnaAnimacija = anim;

        PustiPravuAnimaciju(anim);
    }


    void PustiPravuAnimaciju(int anim)
    {
        // Every entry overwrites the click block, so playing a non-blocking entry lifts a block
        // set by an earlier one.
        Konstante.zabranaKlika = niz_animacija[anim].blokirajKlik;

        // In the bedroom, only entries 0 and 2 set SpustiRukuSpavaca to true. Every other case
        // sets it to false.
        if (SpavacaSoba.activeInHierarchy)
            if (anim == 0 || anim == 2)
                avatarAnimator.SetBool("SpustiRukuSpavaca", true);
            else
                avatarAnimator.SetBool("SpustiRukuSpavaca", false);
        else
            avatarAnimator.SetBool("SpustiRukuSpavaca", false);

        avatarAnimator.SetInteger(imePromenljiveAnimatora, niz_animacija[anim].brojka_animacije);


        zadnjaPustenaAnim = anim;

        // The effect coroutine reads trenutnaAnimacija when its delay ends. If another entry
        // becomes current first, that entry's effect is the one activated, or none.
        if (niz_animacija[anim].specEfekti != null)
        {
            StopCoroutine("PustiSpecEfekatZaAnim");
            StartCoroutine("PustiSpecEfekatZaAnim", niz_animacija[anim].vremeKasnjenjaEfekta);
        }

        if (niz_animacija[anim].zaustaviSveZvuke)
            ZaustaviZvukeZaAnimacije();

        // kashnjenje is assigned before the start because the coroutine reads the field when it
        // begins, not a parameter.
        if (niz_animacija[anim].ima_zvuk)
        {
            kashnjenje = niz_animacija[anim].kashnjenje_zvuka;
            StartCoroutine("PustiZvukSaKashnjenjem", niz_animacija[anim].broj_zvuka);
        }
    }
    /// <summary>
    /// Clears the click block even when the finished entry had set it, then hands control to
    /// PustiIdle.
    /// </summary>
    IEnumerator Cekaj(float duzina)
    {
        yield return new WaitForSeconds(duzina);
        Konstante.zabranaKlika = false;
        PustiIdle("cekaj");
    }
    /// <summary>
    /// Returns -1 before any entry has been applied. After that it returns the index last passed to
    /// PustiPravuAnimaciju.
    /// </summary>
    public int ZadnjaPustenaAnimacija()
    {
        if (zadnjaPustenaAnim != -1)
            return zadnjaPustenaAnim;
        else
            return -1;
    }
    /// <summary>
    /// Deactivates every entry's effect object. Unlike OtkaziSpecEfekte, it leaves a pending
    /// PustiSpecEfekatZaAnim running.
    /// </summary>
    public void UgasiSveSpecEfekte()
    {
        for (int a = 0; a < niz_animacija.Length; a++)
            if (niz_animacija[a].specEfekti != null)
                niz_animacija[a].specEfekti.SetActive(false);
    }

    /// <summary>
    /// Cancels a pending effect activation and hides the current entry's effect.
    /// </summary>
    public void OtkaziSpecEfekte()
    {
        StopCoroutine("PustiSpecEfekatZaAnim");
        if (niz_animacija[trenutnaAnimacija].specEfekti != null)
            niz_animacija[trenutnaAnimacija].specEfekti.SetActive(false);
    }

    /// <summary>
    /// Uses the current entry at the moment the delay ends, not the entry that started the wait.
    /// </summary>
    IEnumerator PustiSpecEfekatZaAnim(float time)
    {
        yield return new WaitForSeconds(time);
        if (niz_animacija[trenutnaAnimacija].specEfekti != null)
            niz_animacija[trenutnaAnimacija].specEfekti.SetActive(true);
    }
    /// <summary>
    /// Nearly every event method calls this, so any interaction restarts all idle cycles, including
    /// the listening parity in UpaliSlusanje.
    /// </summary>
    void ResetujIdleBrojace()
    {
        brojIdleSlusanje = 0;
        brojIdleGladan = 0;
        brojIdlePiski = 0;
        brojIdlePrljav = 0;
        brojIdlePrljaviZubi = 0;
        brojIdleStandardan = 0;
        brojIdleUmoran = 0;
        brojIdleSmoren = 0;
    }
    /// <summary>
    /// Chooses the next idle by priority: the tooth-brushing room, then hungry, dirty teeth, tired,
    /// and finally the normal state. It also picks which navigation button pulses. The odakle
    /// string only adjusts counters and excludes listening for certain callers.
    /// </summary>
    public void PustiIdle(string odakle)
    {
        if(objekatZaSlushanje!=null)
            objekatZaSlushanje.SetActive(false);

        // A room change clears the counters and cancels queued room idles and eating steps, so
        // nothing from the old room plays in the new one.
        if(odakle== "promenaSobe")
        {
            ResetujIdleBrojace();
            StopirajKorutineZaAnimacije();
        }
        // Presetting a counter to 2 makes the next idle in that state play the long variant at
        // once. It has no visible effect unless the matching Konstante flag selects that branch
        // below.
        if(odakle=="galdanjeTUT")
            brojIdleGladan = 2;

        if(odakle=="PrljaviZubi")
            brojIdlePrljaviZubi = 2;

        if(odakle=="UmoranAvatar")
            brojIdleUmoran = 2;

        if (odakle == "pratiTanjire")
        {
            StopirajKorutineZaAnimacije();
            ResetujIdleBrojace();
        }

        // In the tooth-brushing room, entry 44 always plays. Counters, listening and buttons are
        // left alone.
        if (Konstante.aktivnaPranjeZubaSoba)
        {
            StopCoroutine("Cekaj");
            PustiAnimacijuBre(44);
        }
        else if (Konstante.gladanJe)
        { 
            objekatZaSlushanje.SetActive(false);
            brojIdleStandardan = 0;
            // Hungry cycle: counter 0 plays entry 2 and becomes 1, counter 1 plays entry 2 and
            // becomes 2, and counter 2 plays entry 3 and resets. So the sequence is 2, 2, 3.
            // Random.Range(0, 100) yields 0 to 99, so each of the three sounds gets about a third.
            if (brojIdleGladan==2)
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(3);
                int a = UnityEngine.Random.Range(0, 100);
                if(a<33)
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(33,0.2f);
                else if(a<66)
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(34, 0.2f);
                else
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(35, 0.2f);
                brojIdleGladan = 0;
            }
            else
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(2);
                brojIdleGladan++;
                // Passing true lets listening show after every hungry idle, subject to
                // UpaliSlusanje's other conditions.
                UpaliSlusanje(odakle, true);
            }

            // ZaustaviAnimacijeDugmica runs first so only the kitchen button pulses, and only when
            // the kitchen is not already open.
            if (!tutorijal && !KuhinjaSoba.activeInHierarchy)
            {
                ZaustaviAnimacijeDugmica();
                DugmeKuhinjaSoba.GetComponent<Animator>().SetBool("povremenoTreperi", true);
            }
        }
        else if (Konstante.prljaviZubi)
        {
            objekatZaSlushanje.SetActive(false);
            brojIdleStandardan = 0;
            // Dirty-teeth cycle: entry 0 twice, then entry 7 with a sound. Passing false to
            // UpaliSlusanje means listening can show only on every second call.
            if (brojIdlePrljaviZubi==2)
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(7);
                KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(23, 0.4f);
                brojIdlePrljaviZubi = 0;
            }
            else
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(0);
                brojIdlePrljaviZubi++;
                UpaliSlusanje(odakle, false);
            }

            if (!tutorijal && !KupatiloSoba.activeInHierarchy)
            {
                ZaustaviAnimacijeDugmica();
                DugmeKupatiloSoba.GetComponent<Animator>().SetBool("povremenoTreperi", true);
            }
        }
        else if (Konstante.umoranJe)
        {
            objekatZaSlushanje.SetActive(false);
            brojIdleStandardan = 0;
            // Tired in the bedroom alternates on a threshold of 1: counter 0 plays entry 49 and
            // becomes 1, then counter 1 plays entry 24 with one of two sounds and resets.
            if (SpavacaSoba.activeInHierarchy)
            {
                if (brojIdleUmoran==1 && SpavacaSoba.activeInHierarchy)
                {
                    StopCoroutine("Cekaj");
                    PustiAnimacijuBre(24);
                    int a = UnityEngine.Random.Range(0, 100);
                    if(a<50)
                        KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(56, 0.2f);
                    else
                        KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(57, 0.2f);
                    brojIdleUmoran = 0;
                }
                else
                {
                    StopCoroutine("Cekaj");
                    PustiAnimacijuBre(49);
                    brojIdleUmoran++;
                    UpaliSlusanje(odakle, false);
                }
            }
            else
            {
                // Tired elsewhere runs a five-step cycle. Counters 0, 1 and 3 play entry 4,
                // counter 2 plays entry 5, and counter 4 plays entry 6 and resets, giving 4, 4, 5,
                // 4, 6.
                if (brojIdleUmoran == 2)
                {
                    StopCoroutine("Cekaj");
                    PustiAnimacijuBre(5);
                    int a = UnityEngine.Random.Range(0, 100);
                    if (a < 50)
                        KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(36, 0.4f);
                    else
                        KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(37, 0.4f);
                    // Incremented rather than reset so the cycle can continue on to the counter-4
                    // branch.
                    brojIdleUmoran++;
                }
                else if (brojIdleUmoran == 4)
                {
                    StopCoroutine("Cekaj");
                    PustiAnimacijuBre(6);
                    int a = UnityEngine.Random.Range(0, 100);
                    // The thresholds 50 and 66 split this into about 50%, 16% and 34% for the
                    // three sounds.
                    if (a < 50)
                        KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(38, 0.1f);
                    else if(a<66)
                        KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(39, 0.2f);
                    else
                        KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(40, 0.1f);
                    brojIdleUmoran = 0;
                }
                else
                {
                    StopCoroutine("Cekaj");
                    PustiAnimacijuBre(4);
                    brojIdleUmoran++;
                    UpaliSlusanje(odakle, false);
                }
            }

            // While tired outside the bedroom, the bedroom button is the one that pulses.
            if (!tutorijal && !SpavacaSoba.activeInHierarchy)
            {
                ZaustaviAnimacijeDugmica();
                DugmeSpavacaSoba.GetComponent<Animator>().SetBool("povremenoTreperi", true);
            }
        }
        else
        {
            objekatZaSlushanje.SetActive(false);
            // In the bedroom, this branch is never taken. The counter keeps growing past 2 there,
            // so entry 1 cannot play until the counters are reset.
            if(brojIdleStandardan==2 && !SpavacaSoba.activeInHierarchy)
            {
                brojIdleStandardan = 0;
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(1);
                int a = UnityEngine.Random.Range(0, 100);
                if (a < 50)
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(31, 0.2f);
                else
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(32, 0.2f);
            }
            else
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(0);
                brojIdleStandardan++;
                // The first standard idle after load skips listening, even though every later one
                // asks with svakiPutSlusa true.
                if (prviPutNemojDaSlusas)
                    prviPutNemojDaSlusas = false;
                else
                    UpaliSlusanje(odakle, true);
            }

            // The photo button wins when the photo room is closed and the magazine notification is
            // visible. Otherwise the first match in this chain pulses: mini games not yet played,
            // PrikaziBubljice, makeup not yet visited, nail salon not yet visited, unseen dress-up
            // items, then unseen decor for whichever room is active.
            if (!tutorijal)
            {
                if (!FotoSoba.activeInHierarchy && magKontroler.notif.activeInHierarchy)
                {
                    ZaustaviAnimacijeDugmica();
                    DugmeFotoSoba.GetComponent<Animator>().SetBool("povremenoTreperi", true);
                }
                else
                {
                    ZaustaviAnimacijeDugmica();
                    if (!Konstante.igraoMiniIgruUOvojSesiji)
                        miniGamesDugme.GetComponent<Animator>().SetBool("povremenoTreperi", true);
                    else if (energije.PrikaziBubljice())
                        sminkanjeDugme.GetComponent<Animator>().SetBool("povremenoTreperi", true);
                    else if (!Konstante.bioUSminkanjuOvojSesiji)
                        sminkanjeDugme.GetComponent<Animator>().SetBool("povremenoTreperi", true);
                    else if (!Konstante.bioUNailSalonuOvojSesiji)
                        noktiDugme.GetComponent<Animator>().SetBool("povremenoTreperi", true);
                    else if (logicDressUp.getUnseenElements(0).Count>0)
                        DressUpDugme.GetComponent<Animator>().SetBool("povremenoTreperi", true);
                    else if (DnevnaSoba.activeInHierarchy && logicDnevna.getUnseenElements(0).Count > 0)
                        DecorDugme.GetComponent<Animator>().SetBool("povremenoTreperi", true);
                    else if (KuhinjaSoba.activeInHierarchy && logicKuhinja.getUnseenElements(0).Count > 0)
                        DecorDugme.GetComponent<Animator>().SetBool("povremenoTreperi", true);
                    else if (KupatiloSoba.activeInHierarchy && logicKupatilo.getUnseenElements(0).Count > 0)
                        DecorDugme.GetComponent<Animator>().SetBool("povremenoTreperi", true);
                    else if (SpavacaSoba.activeInHierarchy && logicSpavaca.getUnseenElements(0).Count > 0)
                        DecorDugme.GetComponent<Animator>().SetBool("povremenoTreperi", true);
                }
            }
        }

        // Cleared only after UpaliSlusanje has run above. A block set by BlokirajSlusanjeZbogZvuka
        // therefore suppresses exactly the next idle's listening.
        blokirajSlusanje = false;

    }
    /// <summary>
    /// Writes a raw parameter value directly. No list entry, click block, effect, sound or
    /// trenutnaAnimacija update is involved.
    /// </summary>
    public void PustiAnimZaPracenjePrstom(int arg)
    {
        avatarAnimator.SetInteger(imePromenljiveAnimatora, arg);
    }
    /// <summary>
    /// Pass-through to a float parameter. The range is whatever the Animator's blend setup expects.
    /// </summary>
    public void PratiPrstVod(float arg)
    {
        avatarAnimator.SetFloat("PozicijaGlaveVodoravno", arg);
    }
    public void PratiPrstUsp(float arg)
    {
        avatarAnimator.SetFloat("PozicijaGlaveUspravno", arg);
    }
    //dodirivanja povrsina avatara
    public void KlikNaStomak()
    {
        // Of the body taps, only the stomach checks the click block. The other tap handlers run
        // even while an entry blocks clicks.
        if(!Konstante.zabranaKlika)
        {
            StopirajKorutineZaAnimacije();
            ResetujIdleBrojace();
            StopCoroutine("Cekaj");
            // A 50/50 choice between entries 29 and 30. Entry 29 then draws one of four sounds at
            // 25% each, and entry 30 one of two.
            if (UnityEngine.Random.Range(0, 100) < 50)
            {
                PustiAnimacijuBre(29);
                int a = UnityEngine.Random.Range(0, 100);
                if (a < 25)
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(66, 0.2f);
                else if (a < 50)
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(67, 0.2f);
                else if (a < 75)
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(68, 0.2f);
                else
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(69, 0.2f);
            }
            else
            {
                PustiAnimacijuBre(30);
                int a = UnityEngine.Random.Range(0, 100);
                if (a < 50)
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(70, 0.2f);
                else
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(71, 0.2f);
            }
        }
    }
    /// <summary>
    /// Also cancels queued room idles and eating steps, which the leg, arm and tail handlers do
    /// not.
    /// </summary>
    public void KlikNaGlavu()
    {
        StopirajKorutineZaAnimacije();
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(28);
        int a = UnityEngine.Random.Range(0, 100);
        if (a < 33)
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(63, 0.1f);
        else if (a < 66)
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(64, 0.1f);
        else
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(65, 0.1f);

        // Uses SendMessage to forward an event name to a scene object named Komunikacija, if one
        // exists. SendMessage's default option logs an error when that object has no matching
        // receiver.
        if (GameObject.Find("Komunikacija") != null)
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "headpunch");
    }
    /// <summary>
    /// Plays the same entry (31) and sound pair as DesnaNoga. Queued room idles are not cancelled
    /// here.
    /// </summary>
    public void LevaNoga()
    {
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(31);
        int a = UnityEngine.Random.Range(0, 100);
        if (a < 50)
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(72, 0.2f);
        else
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(73, 0.2f);

        if (GameObject.Find("Komunikacija") != null)
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "tap_on_the_leg");
    }
    public void DesnaNoga()
    {
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(31);
        int a = UnityEngine.Random.Range(0, 100);
        if (a < 50)
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(72, 0.2f);
        else
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(73, 0.2f);

        if (GameObject.Find("Komunikacija") != null)
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "tap_on_the_leg");
    }
    /// <summary>
    /// Half the time this plays entry 33 with a fixed sound. Otherwise it plays the shared arm
    /// entry 32 with one of three sounds.
    /// </summary>
    public void LevaRuka()
    {
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        int a = UnityEngine.Random.Range(0, 100);
        if (a < 50)
        {
            PustiAnimacijuBre(33);
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(77, 0.3f);
        }
        else
        {
            PustiAnimacijuBre(32);
            int b = UnityEngine.Random.Range(0, 100);
            if (b < 33)
                KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(74, 0.3f);
            else if (b < 66)
                KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(75, 0.3f);
            else
                KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(76, 0.3f);
        }

        if (GameObject.Find("Komunikacija") != null)
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "tap_on_the_arm");
    }
    /// <summary>
    /// Mirrors LevaRuka, with entry 34 and its own sound in place of 33.
    /// </summary>
    public void DesnaRuka()
    {
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        int a = UnityEngine.Random.Range(0, 100);
        if (a < 50)      
        {
            PustiAnimacijuBre(34);
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(78, 0.3f);
        }
        else
        {
            PustiAnimacijuBre(32);
            int b = UnityEngine.Random.Range(0, 100);
            if (b < 33)
                KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(74, 0.3f);
            else if (b < 66)
                KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(75, 0.3f);
            else
                KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(76, 0.3f);
        }

        if (GameObject.Find("Komunikacija") != null)
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "tap_on_the_arm");
    }
    /// <summary>
    /// Two of the three tail sounds start with no delay.
    /// </summary>
    public void Rep()
    {
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(35);
        int a = UnityEngine.Random.Range(0, 100);
        if (a < 33)
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(79, 0f);
        else if (a < 66)
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(80, 0.1f);
        else
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(81, 0f);

        if (GameObject.Find("Komunikacija") != null)
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "tap_on_the_tail");
    }

    /// <summary>
    /// Does the same cleanup as PrekinuoMazenje but stops no sounds and plays no idle, so the next
    /// animation comes from the caller.
    /// </summary>
    public void PrekinuoMazenjeLevelUp()
    {
        UgasiSlushanje();
        StopCoroutine("Cekaj");
        CancelInvoke("PustiMazenjeEx1");
        StopCoroutine("MazenjeExtended1");

        ResetujIdleBrojace();
        blokirajSlusanjeDokMazis = false;
    }
    // za mazenje 
    public void PrekinuoMazenje()
    {
        // PustiIdle runs while blokirajSlusanjeDokMazis is still true. The idle played here
        // therefore cannot show the listening object, and the flag is cleared only afterwards.
        KontrolaZvuka.kontrolaZvuka.ZaustaviZvukeZaAnimacije();
        UgasiSlushanje();
        StopCoroutine("Cekaj");
        CancelInvoke("PustiMazenjeEx1");
        StopCoroutine("MazenjeExtended1");

        ResetujIdleBrojace();
        PustiIdle("PrekinuoMazenje");
        blokirajSlusanjeDokMazis = false;
    }
    public void PoceoMazenje()
    {
        // The block is raised before anything else, so no idle started during petting can show the
        // listening object.
        blokirajSlusanjeDokMazis = true;
        UgasiSlushanje();
        vremeMazenja = Time.time;

        StopirajKorutineZaAnimacije();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(8);
        KontrolaZvuka.kontrolaZvuka.ZaustaviZvukeZaAnimacije();
        int a = UnityEngine.Random.Range(0, 100);
        // Four sounds at 25% each, all with a 0.1 s delay.
        if (a < 25)
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(41, 0.1f);
        else if (a < 50)
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(42, 0.1f);
        else if (a < 75)
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(43, 0.1f);
        else
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(44, 0.1f);
    }
    /// <summary>
    /// Ends petting with entry 9 and lifts the petting block. The first sound choice waits longer
    /// (0.4 s) than the other two.
    /// </summary>
    public void ZavrshioMazenjePosle8sek()
    {
        StopCoroutine("Cekaj");
        KontrolaZvuka.kontrolaZvuka.ZaustaviZvukeZaAnimacije();
        ResetujIdleBrojace();
        PustiAnimacijuBre(9);
        blokirajSlusanjeDokMazis = false;

        int a = UnityEngine.Random.Range(0, 100);
        if (a < 33)
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(45, 0.4f);
        else if (a < 66)
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(46, 0.1f);
        else
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(47, 0.1f);
    }
    // za hranu
    public void PrekinuoHranu()
    {
        // Abandons feeding and goes straight back to the idle chosen by PustiIdle.
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        PustiIdle("PrekinuoHranu");
    }
    /// <summary>
    /// Bites immediately, with no delay, after resetting the idle counters.
    /// </summary>
    public void JedeKrace()
    {
        ResetujIdleBrojace();
        Zagrize2();
    }
    /// <summary>
    /// Cancelling first keeps at most one pending bite. Calling this again moves the bite to the
    /// new delay.
    /// </summary>
    public void Zagrize(float time)
    {
        CancelInvoke("Zagrize2");
        Invoke("Zagrize2", time);
    }
    public void Zagrize2()
    {
        Debug.Log("Zagrize");
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(16);
        KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(55, 0.1f);
    }
    /// <summary>
    /// Same single-pending rule as Zagrize, for the chewing step.
    /// </summary>
    public void Zvace(float time)
    {
        CancelInvoke("Zvace2");
        Invoke("Zvace2", time);
    }
    void Zvace2()
    {
        Debug.Log("Zvace");
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(17);
    }
    /// <summary>
    /// Same single-pending rule, for swallowing. StopirajKorutineZaAnimacije cancels all three
    /// eating steps together.
    /// </summary>
    public void Proguta(float time)
    {
        Debug.Log("Proguta");
        CancelInvoke("Proguta2");
        Invoke("Proguta2", time);
    }
    void Proguta2()
    {
        Debug.Log("Proguta2");
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(18);
        KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(24, 0.5f);
    }
    //za kupanje i tusiranje
    public void IdlePozaTusiranjeSoba()
    {
        // Puts the avatar straight into the shower idle, entry 23, the same entry
        // PustiIdleTusiranje plays after a delay.
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(23);
        ResetujIdleBrojace();
    }
    public void TrljaSapunom()
    {
        // A pending dress-up idle is cancelled so it cannot replace the soap animation.
        StopCoroutine("PustiIdleDressUp");
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(20);
        ResetujIdleBrojace();
    }
    public void TusiraSe()
    {
        StopCoroutine("PustiIdleDressUp");
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(21);
        ResetujIdleBrojace();
    }
    /// <summary>
    /// The bath-finished sound starts two seconds after entry 22.
    /// </summary>
    public void KadSeOkupa()
    {
        StopCoroutine("PustiIdleDressUp");
        StopCoroutine("Cekaj");
        int a = UnityEngine.Random.Range(0, 100);
        PustiAnimacijuBre(22);
        KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(100, 2f);
        ResetujIdleBrojace();
    }
    // za spavanje
    public void PromenaSobeSvePuno()
    {
        // Plays entry 10 with one of two sounds and restarts the idle cycles.
        Debug.Log("Pusta Bilo Koji Extended Idle");
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(10);
        int a = UnityEngine.Random.Range(0, 100);
        if (a < 50)
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(48, 0.2f);
        else
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(49, 0.2f);
        ResetujIdleBrojace();
    }

    /// <summary>
    /// Cancels only queued sleep loops. The current animation and sounds keep running.
    /// </summary>
    public void StopirajKoritinuKodPrekidaSpavanja()
    {
        CancelInvoke("SpavaLoop");
    }

    /// <summary>
    /// Cancelling first means that a later PustiSpavaLoopZa queues the only pending SpavaLoop.
    /// </summary>
    public void PripremaSpavanja()
    {
        CancelInvoke("SpavaLoop");
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(26);
        int a = UnityEngine.Random.Range(0, 100);
        if (a < 33)
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(58, 0.1f);
        else if (a < 66)
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(59, 0.1f);
        else
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(60, 0.1f);
    }
    /// <summary>
    /// Does not cancel earlier calls, so calling it twice queues two SpavaLoop runs.
    /// </summary>
    public void PustiSpavaLoopZa(float time)
    {
        Invoke("SpavaLoop", time);
    }
    /// <summary>
    /// Plays the sleep entry and starts two looping sounds through KontrolaZvuka.PustiLoop.
    /// </summary>
    public void SpavaLoop()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(25);
        ResetujIdleBrojace();
        KontrolaZvuka.kontrolaZvuka.PustiLoop(30);
        KontrolaZvuka.kontrolaZvuka.PustiLoop(98);
    }
    /// <summary>
    /// Stops animation sounds before the wake-up sound is scheduled, so sleep sounds handled there
    /// do not overlap it.
    /// </summary>
    public void NaspavaoSe()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(27);
        KontrolaZvuka.kontrolaZvuka.ZaustaviZvukeZaAnimacije();
        int a = UnityEngine.Random.Range(0, 100);
        if (a < 50)
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(61, 0.4f);
        else
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(62, 0.4f);
        ResetujIdleBrojace();
    }
    public void MenjaStajling()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(11);
        ResetujIdleBrojace();
    }
    // ostalo
    public void PustiIdleDressUpIzSobe()
    {
        // Plays the dress-up idle at once instead of waiting for a clip length, and turns off
        // every button pulse.
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(12);
        ResetujIdleBrojace();
        ZaustaviAnimacijeDugmica();
    }
    public void PreLevelUpAnim()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(13);
        ResetujIdleBrojace();
    }
    /// <summary>
    /// Cancels a pending dress-up idle so it cannot cut in. The outfit sound waits two seconds.
    /// </summary>
    public void PromenioOutFit()
    {
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        StopCoroutine("PustiIdleDressUp");
        PustiAnimacijuBre(15);
        int a = UnityEngine.Random.Range(0, 100);
        if (a < 50)
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(53, 2f);
        else
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(54, 2f);
    }
    public void PromenioDekorSobe()
    {
        // Plays entry 14 with one of three sounds. The first waits 0.4 s, the others 0.1 s.
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(14);
        int a = UnityEngine.Random.Range(0, 100);
        if (a < 33)
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(50, 0.4f);
        else if (a < 66)
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(51, 0.1f);
        else
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(52, 0.1f);
        ResetujIdleBrojace();
    }
    //slusanje
    public void PustiAnimSlusanje()
    {
        // Entry 36 is played directly, without UpaliSlusanje's conditions.
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(36);
        ResetujIdleBrojace();
    }
    //pricanje
    public void PustiAnimPricanje()
    {
        // A 50/50 pick between entries 37 and 38.
        StopCoroutine("Cekaj");
        int a = UnityEngine.Random.Range(0, 100);
        if (a < 50)
             PustiAnimacijuBre(37);
        else
             PustiAnimacijuBre(38);
        ResetujIdleBrojace();
    }
    //za nagrade posle misija
    public void PustiAnimPosleNailSalona()
    {
        // The reward entries 40 to 43 follow one pattern: cancel the idle timer, play the entry,
        // pick a sound, and reset the counters.
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(41);
        int a = UnityEngine.Random.Range(0, 100);
        if (a < 33)
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(84, 0.2f);
        else if (a < 66)
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(85, 0.2f);
        else
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(86, 0.2f);
        ResetujIdleBrojace();
    }
    public void PustiAnimPosleMakeUp()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(40);
        int a = UnityEngine.Random.Range(0, 100);
        if (a < 50)
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(82, 0.2f);
        else
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(83, 0.2f);
        ResetujIdleBrojace();
    }
    public void IspijanjeNapitakaAnim()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(42);
        int a = UnityEngine.Random.Range(0, 100);
        if (a < 50)
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(87, 0.2f);
        else
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(88, 0.2f);
        ResetujIdleBrojace();
    }
    public void FotoSesijaAnim()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(43);
        ResetujIdleBrojace();
    }
    /// <summary>
    /// No odakle check matches "pranjeZubaSoba". Entry 44 plays only if
    /// Konstante.aktivnaPranjeZubaSoba is already true; otherwise the normal priority order
    /// applies.
    /// </summary>
    public void IdlePranjeZuba()
    {
        PustiIdle("pranjeZubaSoba");
    }
    public void KadTeGricnePranjeZuba()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(46);
        KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(102, 0.2f);
        ResetujIdleBrojace();
    }
    /// <summary>
    /// Unlike the neighbouring tooth methods, this one leaves the idle counters as they are.
    /// </summary>
    public void PokazujePrljaveZube()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(45);
        KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(105, 0.2f);
    }
    public void PokazujeCisteZube()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(47);
        KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(104, 0.2f);
        ResetujIdleBrojace();
    }
    /// <summary>
    /// Writes 800 to the parameter directly. trenutnaAnimacija, the click block and effects are
    /// unchanged, and an already running PustiAnimaciju is not stopped.
    /// </summary>
    public void PoceoPranjeZuba()
    {
        StopCoroutine("Cekaj");
        avatarAnimator.SetInteger("BrojAnimacije", 800);
    }
    /// <summary>
    /// UdaracLevoOko and UdaracDesnoOKo differ only in the entry, 50 or 51. Both play sound 26.
    /// </summary>
    public void UdaracLevoOko()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(50);
        KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(26, 0.1f);
    }
    public void UdaracDesnoOKo()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(51);
        KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(26, 0.1f);
    }
    public void HodanjeFotoSesija()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(48);
        ResetujIdleBrojace();
    }
    /// <summary>
    /// The counter is incremented on every call, and the object is shown on even counts or whenever
    /// svakiPutSlusa is true. With false, calls 1, 2, 3 and 4 show it only on 2 and 4, provided the
    /// sleep flag, trideSve, both block flags and the excluded odakle values allow it.
    /// </summary>
    void UpaliSlusanje(string odakle, bool svakiPutSlusa)
    {
        brojIdleSlusanje++;
        if(brojIdleSlusanje%2==0 || svakiPutSlusa)
        {
            if (!Konstante.spavaAvatar && trideSve.activeInHierarchy && !blokirajSlusanje && !blokirajSlusanjeDokMazis && odakle != "izslushanje" && odakle != "everyPlayRecord")
            {
                objekatZaSlushanje.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Also cancels queued room idles and eating steps, so hiding the listening object does not let
    /// a delayed animation play afterwards.
    /// </summary>
    public void UgasiSlushanje()
    {
        StopirajKorutineZaAnimacije();
        objekatZaSlushanje.SetActive(false);
    }

    /// <summary>
    /// The block lasts until the next PustiIdle finishes. The counter reset restarts the listening
    /// parity.
    /// </summary>
    public void BlokirajSlusanjeZbogZvuka()
    {
        blokirajSlusanje = true;
        ResetujIdleBrojace();
    }

    /// <summary>
    /// Blocks listening and cancels the idle timer and any queued sound. A nonzero arg also
    /// schedules a second cleanup, and listening is unblocked 0.2 s later either way.
    /// </summary>
    public void ZaustaviCekanje(int arg)
    {
        Debug.Log(" ********************* Zaustavi Cekanje");
        blokirajSlusanje = true;
        StopCoroutine("Cekaj");
        StopCoroutine("PustiZvukSaKashnjenjem");
        KontrolaZvuka.kontrolaZvuka.StopirajKorituniu();
        if(arg!=0)
        StartCoroutine("ZaustaviAnimacijeCekanja");

        StartCoroutine("OdblokirajSlusanje");
    }

    IEnumerator ZaustaviAnimacijeCekanja()
    {
        yield return new WaitForSeconds(.05f);
        ZaustaviZvukeZaAnimacije();
        // Stopping Cekaj again also catches a timer started during the 0.05 s wait.
        StopCoroutine("Cekaj");
    }

    IEnumerator OdblokirajSlusanje()
    {
        yield return new WaitForSeconds(.2f);
        // Runs whether or not PustiIdle has already cleared the flag.
        blokirajSlusanje = false;
    }

    void ZaustaviZvukeZaAnimacije()
    {
        KontrolaZvuka.kontrolaZvuka.ZaustaviZvukeZaAnimacije();
    }

    /// <summary>
    /// Turns off the pulse flag on all ten buttons. A button without an Animator makes GetComponent
    /// return null, and the SetBool call then throws.
    /// </summary>
    public void ZaustaviAnimacijeDugmica()
    {
        DugmeDnevnaSoba.GetComponent<Animator>().SetBool("povremenoTreperi", false);
        DugmeKuhinjaSoba.GetComponent<Animator>().SetBool("povremenoTreperi", false);
        DugmeKupatiloSoba.GetComponent<Animator>().SetBool("povremenoTreperi", false);
        DugmeSpavacaSoba.GetComponent<Animator>().SetBool("povremenoTreperi", false);
        DugmeFotoSoba.GetComponent<Animator>().SetBool("povremenoTreperi", false);
        DressUpDugme.GetComponent<Animator>().SetBool("povremenoTreperi", false);
        miniGamesDugme.GetComponent<Animator>().SetBool("povremenoTreperi", false);
        sminkanjeDugme.GetComponent<Animator>().SetBool("povremenoTreperi", false);
        noktiDugme.GetComponent<Animator>().SetBool("povremenoTreperi", false);
        DecorDugme.GetComponent<Animator>().SetBool("povremenoTreperi", false);
    }

    /// <summary>
    /// The wait length is read from kashnjenje when the coroutine starts. It is then reset to 0,
    /// and the sound is skipped if trideSve is inactive.
    /// </summary>
    IEnumerator PustiZvukSaKashnjenjem(int zvuk)
    {
        yield return new WaitForSeconds(kashnjenje);
        kashnjenje = 0;
        if (trideSve.activeInHierarchy)
            KontrolaZvuka.kontrolaZvuka.PustiZvuk(zvuk);
    }
    /// <summary>
    /// Cancels queued room idles and pending eating steps. It does not stop Cekaj, so callers stop
    /// that separately.
    /// </summary>
    private void StopirajKorutineZaAnimacije()
    {
        StopCoroutine("PustiIdleDressUp");
        StopCoroutine("PustiIdleTusiranje");
        CancelInvoke("Zvace2");
        CancelInvoke("Zagrize2");
        CancelInvoke("Proguta2");
    }


}
