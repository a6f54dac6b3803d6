/*
 * Runs the prize-wheel dialog around the wheeloffortune spinner. On enable it turns the fields to
 * 45-degree steps, gives each field a random coin or diamond prize, and loops a hint pointing at
 * the stop button. The spinner calls PoceoloUsporavanje when the stop button is pressed during a
 * spin and StaoJeTocak when the wheel halts. The stop angle picks a field, and SakupiNagradu then
 * credits that field's prize through CoinsKontroler and uses Konstante.imaVideoReklame to decide
 * whether a watch-video button offers another spin. mozeDaIzadje stays false from enable, and from
 * each stop, until the prize is collected, and IzadjiIzEkrana refuses to close the dialog until
 * then.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class tocakSreceEkran : MonoBehaviour
{
    public KontrolaProtokaKrozEkrane kotrolaProtoka;
    public KontrolaEnergija energije;
    public CoinsKontroler kontrolaNovcica;
    public Transform[] polja;//polja po kojima tocak treba da se okrece
    public wheeloffortune tocak;
    private bool dobijaKoine, dobijaDijamante;
    /// <summary>
    /// dobitnoPolje is the index into polja of the field the wheel stopped on. PodesiDobitak sets
    /// it and PokupiNagradu reads it again, so both must run on the same stop, in that order.
    /// </summary>
    private int dobitnoPolje, dobitnaKolicinaKoina, dobitnaKolicinaDijamanata;
    public GameObject watchVideoDugme, closeVideoDugme;
    public GameObject stopSpinDugme;
    public Animator rewardAnimator;
    public GameObject rukaZaStop, icoCoin, icoDiamond;
    public Text dobitakTxt;
    /// <summary>
    /// Gate for IzadjiIzEkrana: it is false from enable and from each stop, and becomes true only
    /// after SakupiNagradu.
    /// </summary>
    private bool mozeDaIzadje;

    /// <summary>
    /// The fields are rotated and filled before the stop button and the hint loop appear, and the
    /// video buttons stay hidden until a prize has been collected.
    /// </summary>
    private void OnEnable()
    {
        KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke();
        Konstante.dialogActive = true;
        mozeDaIzadje = false;
        RotirajPolja();
        PodesiNaPocetku();
        PodesiDugmice(false);
        stopSpinDugme.SetActive(true);
        StartCoroutine(nameof(rukaPokazivacNaStop));
    }

    private void OnDisable()
    {
        Konstante.dialogActive = false;
    }

    /// <summary>
    /// Hint loop: after 3 s the hand appears, and after 3 more s UgasiRuku hides it and restarts
    /// this coroutine. The hand therefore blinks on a 6 s cycle until PoceoloUsporavanje stops the
    /// coroutine by name.
    /// </summary>
    IEnumerator rukaPokazivacNaStop()
    {
        yield return new WaitForSeconds(3f);
        rukaZaStop.SetActive(true);

        yield return new WaitForSeconds(3f);
        UgasiRuku();
    }

    void UgasiRuku()
    {
        rukaZaStop.SetActive(false);
        StopCoroutine(nameof(rukaPokazivacNaStop));
        StartCoroutine(nameof(rukaPokazivacNaStop));
    }    

    /// <summary>
    /// Field i is turned to -45*i degrees, so eight fields cover the full circle; field 3, for
    /// example, sits at -135.
    /// </summary>
    private void RotirajPolja()
    {
        for(int i=0; i<polja.Length; i++)
        {
            polja[i].localEulerAngles = new Vector3(0f, 0f, i * -45);
        }
    }

    /// <summary>
    /// Clears the reward animation and both prize icons on every field before PodesiPolja turns one
    /// icon back on for each field.
    /// </summary>
    private void PodesiNaPocetku()
    {
        rewardAnimator.SetBool("stanjeReward", false);
        UgasiNagradeNaPoljima();
        PodesiPolja();
    }

    private void PodesiDugmice(bool spinAktivan)
    {
        watchVideoDugme.SetActive(spinAktivan);
        closeVideoDugme.SetActive(spinAktivan);
    }

    /// <summary>
    /// Maps the wheel's stop angle to a field in 45-degree bands, each open at the bottom and
    /// closed at the top: 100 degrees falls in (90, 135] and gives field 2. An angle of exactly 0
    /// matches no band, so dobitnoPolje keeps its previous value.
    /// </summary>
    private void PodesiDobitak()
    {
        float uglaEulerZaTocak = Mathf.Abs(tocak.transform.localEulerAngles.z);
        if(uglaEulerZaTocak > 0 && uglaEulerZaTocak <= 45) { dobitnoPolje = 0; }
        else if(uglaEulerZaTocak > 45 && uglaEulerZaTocak <= 90) { dobitnoPolje = 1; }
        else if(uglaEulerZaTocak > 90 && uglaEulerZaTocak <= 135) { dobitnoPolje = 2; }
        else if(uglaEulerZaTocak > 135 && uglaEulerZaTocak <= 180) { dobitnoPolje = 3; }
        else if(uglaEulerZaTocak > 180 && uglaEulerZaTocak <= 225) { dobitnoPolje = 4; }
        else if(uglaEulerZaTocak > 225 && uglaEulerZaTocak <= 270) { dobitnoPolje = 5; }
        else if(uglaEulerZaTocak > 270 && uglaEulerZaTocak <= 315) { dobitnoPolje = 6; }
        else if(uglaEulerZaTocak > 315 && uglaEulerZaTocak <= 360) { dobitnoPolje = 7; }
        Debug.Log("Ugao gde je stao tocak: " + uglaEulerZaTocak + " polje: " + dobitnoPolje);

        // The icon follows the stopped field's flags, with diamonds checked first, and the label
        // shows that field's dobitakZaPolje with a plus sign, so 150 becomes "+150".
        if (polja[dobitnoPolje].GetComponent<PodesavanjePoljaNaTocku>().DobijaDijamante)
        {
            icoCoin.SetActive(false);
            icoDiamond.SetActive(true);
            dobitnaKolicinaKoina = polja[dobitnoPolje].GetComponent<PodesavanjePoljaNaTocku>().dobitakZaPolje;
            dobitakTxt.text = "+" + dobitnaKolicinaKoina.ToString();
        }
        else if (polja[dobitnoPolje].GetComponent<PodesavanjePoljaNaTocku>().DobijaNovcice)
        {
            icoCoin.SetActive(true);
            icoDiamond.SetActive(false);
            dobitnaKolicinaDijamanata = polja[dobitnoPolje].GetComponent<PodesavanjePoljaNaTocku>().dobitakZaPolje;
            dobitakTxt.text = "+" + dobitnaKolicinaDijamanata.ToString();
        }
    }

    /// <summary>
    /// Called by wheeloffortune.ZaustaviTocak once the wheel has come to rest. It works out the
    /// prize and switches both animators to the reward state, while exit stays blocked until the
    /// prize is collected.
    /// </summary>
    public void StaoJeTocak()
    {
        mozeDaIzadje = false;
        PodesiDobitak();
        GetComponent<Animator>().SetBool("wheelDobitak", true);
        GetComponent<Animator>().SetBool("collectDobitak", false);
        rewardAnimator.SetBool("stanjeReward", true);
        stopSpinDugme.SetActive(false);
        KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(28, .1f);
    }

    /// <summary>
    /// Called from the collect button while the wheel is not spinning. The prize is credited before
    /// the video check, and only after that is exit allowed and the bulbs reset to state 0.
    /// </summary>
    public void SakupiNagradu()
    {
        GetComponent<Animator>().SetBool("collectDobitak", true);
        KontrolaZvuka.kontrolaZvuka.PustiZvuk(6);
        PokupiNagradu();
        ProveriVideoReklame();
        mozeDaIzadje = true;
        tocak.LampiceAnimacija(0);
        rewardAnimator.SetBool("stanjeReward", false);
    }

    /// <summary>
    /// Ignored until the prize has been collected. When energije.PrikaziBubljice() is true and
    /// PlayerPrefs has no BubuljiceDijalog key, UpaliBubuljiceDijalog runs instead of closing.
    /// Otherwise a set pustenVideoNaKutiju flag is cleared before UgasiSveDijaloge, and with
    /// neither condition UgasiSveDijalogeBezPustanjeAnimcije is used.
    /// </summary>
    public void IzadjiIzEkrana()
    {
        if(mozeDaIzadje == false) { return; }
        if (energije.PrikaziBubljice() && PlayerPrefs.HasKey("BubuljiceDijalog") == false)
        {
            kotrolaProtoka.UpaliBubuljiceDijalog();
        }
        else if (Konstante.pustenVideoNaKutiju == true)
        {
            Konstante.pustenVideoNaKutiju = false;
            kotrolaProtoka.UgasiSveDijaloge();
        }
        else 
        { 
            kotrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
        }
    }

    /// <summary>
    /// The Komunikacija object is looked up by name and skipped if absent; either way the decision
    /// is then taken from Konstante.imaVideoReklame.
    /// </summary>
    private void ProveriVideoReklame()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriVideoReklame("sss");
        }
        
        if (Konstante.imaVideoReklame) { ProverioVideoReklame(true); }
        else { ProverioVideoReklame(false); }
    }

    /// <summary>
    /// With an ad available, both video buttons show and the wheel may spin again. Without one,
    /// only the close button shows and spinning stays disabled.
    /// </summary>
    private void ProverioVideoReklame(bool imaVideo)
    {
        if(imaVideo)
        {
            PodesiDugmice(true);
            closeVideoDugme.SetActive(true); //moram jer watch button se sklanja ali je potrebno da i ovo bude tu da ga bar malo video
            tocak.PodesiDaLiMozeDaVrti(true); 
        }
        else
        {
            PodesiDugmice(false);
            closeVideoDugme.SetActive(true);
            tocak.PodesiDaLiMozeDaVrti(false);
        }
    }

    /// <summary>
    /// Refills the fields for another spin. Switching the wheel object off and on runs its
    /// OnDisable, which stops the looping sound, and then its OnEnable, which starts a new
    /// automatic spin.
    /// </summary>
    public void ResetujStanjaKadaOpetGledasVideo()
    {
        PodesiDugmice(false);
        PodesiNaPocetku();
        tocak.gameObject.SetActive(false);
        tocak.gameObject.SetActive(true);
        stopSpinDugme.SetActive(true);
    }

    /// <summary>
    /// Called when the stop button is pressed during a spin; it hides the stop button and the hand
    /// and ends the hint loop for this spin.
    /// </summary>
    public void PoceoloUsporavanje()
    {
        stopSpinDugme.SetActive(false);
        rukaZaStop.SetActive(false);
        StopCoroutine(nameof(rukaPokazivacNaStop));
    }

    /// <summary>
    /// For each field, VratiKojeDeteUpaliti sets exactly one of dobijaKoine or dobijaDijamante. The
    /// matching branch clears that flag again and stores one random amount as both the shown value
    /// and dobitakZaPolje, and it sets the field's two flags opposite to each other.
    /// </summary>
    private void PodesiPolja()
    {
        for(int i=0; i<polja.Length; i++)
        {
            int celoZaUpalitiSadaTog = VratiKojeDeteUpaliti();
            if(dobijaKoine)
            {
                dobijaKoine = false;
                int dobitakKoina = VratiDobitakKoini();
                polja[i].GetComponent<PodesavanjePoljaNaTocku>().PodesiVrednostCoin(dobitakKoina);
                polja[i].GetComponent<PodesavanjePoljaNaTocku>().PodesiDobitakZapolje(dobitakKoina);
                polja[i].GetComponent<PodesavanjePoljaNaTocku>().PodesiStanjeCoinPolja(true);
                polja[i].GetComponent<PodesavanjePoljaNaTocku>().DobijaNovcice = true;
                polja[i].GetComponent<PodesavanjePoljaNaTocku>().DobijaDijamante = false;
            }
            else if (dobijaDijamante)
            {
                dobijaDijamante = false;
                int dobitakDijamanti = VratiDobitakDijamanti();
                polja[i].GetComponent<PodesavanjePoljaNaTocku>().PodesiVrednostDiamond(dobitakDijamanti);
                polja[i].GetComponent<PodesavanjePoljaNaTocku>().PodesiDobitakZapolje(dobitakDijamanti);
                polja[i].GetComponent<PodesavanjePoljaNaTocku>().PodesiStanjeDiamondPolja(true);
                polja[i].GetComponent<PodesavanjePoljaNaTocku>().DobijaNovcice = false;
                polja[i].GetComponent<PodesavanjePoljaNaTocku>().DobijaDijamante = true;
            }
        }
    }

    private void UgasiNagradeNaPoljima()
    {
        for(int i=0; i < polja.Length; i++)
        {
            polja[i].GetComponent<PodesavanjePoljaNaTocku>().PodesiStanjeCoinPolja(false);
            polja[i].GetComponent<PodesavanjePoljaNaTocku>().PodesiStanjeDiamondPolja(false);
        }
    }

    /// <summary>
    /// Reads the same field flags and dobitakZaPolje as PodesiDobitak, checking diamonds first, so
    /// dobitnoPolje must still hold the field the wheel stopped on.
    /// </summary>
    private void PokupiNagradu()
    {
        if (polja[dobitnoPolje].GetComponent<PodesavanjePoljaNaTocku>().DobijaDijamante)
        {
            int kolicina = polja[dobitnoPolje].GetComponent<PodesavanjePoljaNaTocku>().dobitakZaPolje;
            kontrolaNovcica.PovecajBrojDijamanata(kolicina);
        }
        else if (polja[dobitnoPolje].GetComponent<PodesavanjePoljaNaTocku>().DobijaNovcice)
        {
            int kolicina = polja[dobitnoPolje].GetComponent<PodesavanjePoljaNaTocku>().dobitakZaPolje;
            kontrolaNovcica.PovecajBrojKoina(kolicina);
        }        
    }

    /// <summary>
    /// Unity's integer Random.Range excludes the upper bound, so coin prizes run from 100 to 299.
    /// </summary>
    private int VratiDobitakKoini()
    {
        int vrati = UnityEngine.Random.Range(100, 300);
        return vrati;
    }

    /// <summary>
    /// Likewise, diamond prizes run from 2 to 11.
    /// </summary>
    private int VratiDobitakDijamanti()
    {
        int vrati = UnityEngine.Random.Range(2, 12);
        return vrati;
    }

    /// <summary>
    /// Range(0, 100) yields 0 to 99, and values up to 50 pick coins, so coins win 51 of 100
    /// outcomes and diamonds 49. The returned 0 or 1 mirrors that choice.
    /// </summary>
    private int VratiKojeDeteUpaliti()
    {
        int vrati;
        int rand = UnityEngine.Random.Range(0, 100);
        if (rand <= 50)
        {
            dobijaKoine = true;
            dobijaDijamante = false;
            vrati = 0;
        }
        else
        {
            dobijaKoine = false;
            dobijaDijamante = true;
            vrati = 1;
        }
        return vrati;
    }
}
