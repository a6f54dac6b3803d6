/*
 * Spins the prize wheel by driving its animator speed and reports the stop to tocakSreceEkran.
 * Enabling the object resets the animator and starts the looping sound, and after a short delay
 * PokreniTocak sets okreciTocak. Update then holds the speed at 10 until the stop button sets
 * zaustaviTocakNaDugme. It then slows the wheel to zero, creeps the angle for one second with the
 * animator off, and calls ZaustaviTocak. Update also handles clicks by raycasting from HudCamera
 * on press and release, and KlikNa2DObjekat dispatches by a substring of the hit object's name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class wheeloffortune : MonoBehaviour
{
    public Camera HudCamera;
    private string rez2dKamera;
    public Animator animTocka;
    public tocakSreceEkran tocakEkran;
    private bool okreciTocak;
    private float vreme;
    public Animator bulbs;
    private int randZvuk;
    private bool kontraSmerMalo;
    private float vremeKontraSmer;
    /// <summary>
    /// brzina and ubrzanje are multiplied together: with the defaults, speed rises by 2000 per
    /// second and falls by 400 per second.
    /// </summary>
    public float brzina = 10;
    public float ubrzanje = 200;
    private bool zaustaviTocakNaDugme;
    /// <summary>
    /// Lets the watch button start a new spin. PokreniTocak clears it, and tocakSreceEkran sets it
    /// again only when a video ad is available.
    /// </summary>
    private bool mozeDaVrti = true;
    /// <summary>
    /// Name of the object pressed last, so the release animation targets it even if the pointer has
    /// moved.
    /// </summary>
    private string pom = string.Empty;

    private void OnEnable()
    {
        PokreniOkretanjeTockaAuto();
    }

    /// <summary>
    /// Stops the loop sound started in PokreniOkretanjeTockaAuto.
    /// </summary>
    private void OnDisable()
    {
        KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(randZvuk);
    }

    private void PokreniOkretanjeTockaAuto()
    {
        ResetujStanjeTocka();
        LampiceAnimacija(0);
        StartCoroutine(nameof(PokreniTocak));
        randZvuk = 92;
        KontrolaZvuka.kontrolaZvuka.PustiLoop(randZvuk);
    }

    public void LampiceAnimacija(int stanje)
    {
        bulbs.SetInteger("lightBulb", stanje);
    }

    public void PodesiDaLiMozeDaVrti(bool arg)
    {
        mozeDaVrti = arg;
    }

    /// <summary>
    /// Trace at 60 fps with the defaults: accelerating adds about 33 per frame, so speed jumps from
    /// 1 to 34 and is clamped to 10 on the next frame. Braking subtracts about 6.7 per frame, going
    /// 10 to 3.3 to -3.3, so the creep phase starts on the second frame.
    /// </summary>
    private void Update()
    {
        if(okreciTocak && kontraSmerMalo == false)
        {
            if (zaustaviTocakNaDugme == true)
            {
                animTocka.speed -= ubrzanje * Time.deltaTime * brzina/5;
                if (animTocka.speed <= 0) { kontraSmerMalo = true; }
            }
            else if (animTocka.speed < 10f)
            {
                animTocka.speed += ubrzanje * Time.deltaTime * brzina;
            }
            else
            {
                animTocka.speed = 10f;
            }
            vreme += Time.deltaTime;
        }
        else if (kontraSmerMalo)
        {
            animTocka.enabled = false;
            // In the creep phase the animator is off and z grows by 2 degrees per second for just
            // over one second, then ZaustaviTocak runs.
            float trenutniEuler = animTocka.transform.localEulerAngles.z + Time.deltaTime * 2;
            animTocka.transform.localEulerAngles = new Vector3(0, 0, Mathf.Abs(trenutniEuler * -1)); // ostavi ga na tu poziciju
            vremeKontraSmer += Time.deltaTime;
            if (vremeKontraSmer > 1f)
            {
                kontraSmerMalo = false;
                ZaustaviTocak();
            }
        }

        // A click counts only if press and release hit objects with the same name, but the pressed
        // look is released either way.
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }

        else if (Input.GetMouseButtonUp(0))
        {
            string izabraonDeoJeziciProvera = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera == izabraonDeoJeziciProvera)
            {
                KlikNa2DObjekat(izabraonDeoJeziciProvera);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    /// <summary>
    /// Names are matched with Contains in this order, so the first fitting substring wins. Close,
    /// blokada and collect are ignored while spinning. The stop sound plays on every stop press,
    /// but braking starts only during a spin.
    /// </summary>
    private void KlikNa2DObjekat(string arg)
    {
        if(arg.Contains("WatchDugme"))
        {
            if(okreciTocak == false && mozeDaVrti)
            {
                // Prefers showing a video ad through Komunikacija; without that object, it calls
                // UpaliTocakSreceDijalog on the flow controller directly.
                if(GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("tocakSrece");
                }
                else if(GameObject.Find("KontrolaProtokaKrozEkrane") != null)
                {
                    GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().UpaliTocakSreceDijalog();
                }
            }
        }
        else if(arg.Contains("CloseDugme"))
        {
            if (okreciTocak) {; }
            else { tocakEkran.IzadjiIzEkrana(); }
        }
        else if (arg.Contains("blokada"))
        {
            if (okreciTocak) {; }
            else { tocakEkran.IzadjiIzEkrana(); }
        }
        else if (arg.Contains("CollectDugme"))
        {
            if (okreciTocak) {; }
            else { tocakEkran.SakupiNagradu(); }
        }
        else if(arg.Contains("StopDugme"))
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
            if(okreciTocak)
            {
                tocakEkran.PoceoloUsporavanje();
                zaustaviTocakNaDugme = true;
            }
        }
    }

    /// <summary>
    /// The pokreniTocak flag goes false, then true 0.1 s later with the animator on. okreciTocak is
    /// set only then, so Update does not accelerate before that point, and a new spin stays blocked
    /// until it is allowed again.
    /// </summary>
    IEnumerator PokreniTocak()
    {
        LampiceAnimacija(1);
        vreme = 0;
        animTocka.speed = 1;
        animTocka.SetBool("pokreniTocak", false);
        yield return new WaitForSeconds(.1f);
        animTocka.enabled = true;
        animTocka.SetBool("pokreniTocak", true);
        okreciTocak = true;
        kontraSmerMalo = false;
        PodesiDaLiMozeDaVrti(false);
    }

    /// <summary>
    /// All motion flags are cleared before StaoJeTocak, so later Updates do nothing more with this
    /// spin.
    /// </summary>
    private void ZaustaviTocak()
    {
        vremeKontraSmer = 0f;
        kontraSmerMalo = false;
        zaustaviTocakNaDugme = false;
        okreciTocak = false;
        animTocka.enabled = false;
        tocakEkran.StaoJeTocak();
        LampiceAnimacija(2);
    }

    private void ResetujStanjeTocka()
    {
        vreme = 0;
        animTocka.enabled = true;
        animTocka.speed = 1;
        animTocka.SetBool("pokreniTocak", false);
    }

    /// <summary>
    /// Returns the name of the nearest collider hit within 30 units along the HudCamera ray, or an
    /// empty string when nothing is hit.
    /// </summary>
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray3 = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray3, out hit, 30f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }

    /// <summary>
    /// On 0 it stores arg and presses that object's Animator; any other value releases the stored
    /// object and ignores arg. Objects that are not found, or that have no Animator, are skipped.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)
    {
        if(on == 0)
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
}
