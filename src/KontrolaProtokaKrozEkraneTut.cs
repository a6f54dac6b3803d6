/*
 * Drives the tutorial's sequence of rooms. Each room method passes the same room index to both the
 * 3D screen controller and the HUD screen controller. The button methods toggle the pointing
 * hands, the shared room objects, the speech-bubble text and the avatar's idle animation that
 * guide the next step. The room scripts call in here on the right tap: kitchen to bathroom,
 * bathroom sink to toothbrushing, toothbrushing back to the bathroom, then bathroom to bedroom.
 * Skipping or exiting only activates the loader object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class KontrolaProtokaKrozEkraneTut : MonoBehaviour {
	public KontrolaEkrana3DTut ekrani3d;
	public KontrolaEkranaHUDTut hudEkrani;
	public KontrolaAnimacija animacije;
	public GameObject[] ZajednickoZaSobe;
	public PodesiStanjeNotifikacijeTut SpeechBubbles;


	private Komunikacija kom;

	public GameObject lodaer;

	public GameObject animacijaZaWC1;
	public GameObject animacijaZaWC2;

	public GameObject rukaKuhinja;
	public GameObject rukaKupatilo;
	public GameObject rukaSpavaca;

	void Start () {
		// Komunikacija is optional; if it is absent, kom stays null and PreskociTutorijal skips
		// the event log.
		if (GameObject.Find ("Komunikacija") != null) {
			kom = GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ();
		}
		Konstante.posleTutorijaFlag = false;
		// Sets normal time speed and portrait orientation. It then hides every shared room object
		// so that UpaliSobuDnevnu shows only index 0.
		Time.timeScale = 1;
		Screen.orientation = ScreenOrientation.Portrait;
		for (int i = 0; i < ZajednickoZaSobe.Length; i++) {
			ZajednickoZaSobe [i].SetActive (false);
		}
		UpaliSobuDnevnu ();
	}


	public void PreskociTutorijal(){
		PlayerPrefs.SetString ("NameYourPet","ssss");
		if (kom != null) {
			kom.LogujFlurryDogadjaj ("Tutorijal_Skip");
		}
		// The key is written only the first time, so posleTutorijaFlag is raised on the first skip
		// alone; later skips only show the loader.
		if (!PlayerPrefs.HasKey ("PosleTutorijalaPrviPut")) {
			PlayerPrefs.SetString ("PosleTutorijalaPrviPut", "sss");
			Konstante.posleTutorijaFlag = true;
		}
		lodaer.SetActive (true);
	}

	public void IzadjiIzTutorijala(){
		lodaer.SetActive (true);
	}

	/// <summary>
	/// Pokrece sobu i tutorijal za pranje zuba.
	/// </summary>
	public void PranjeZubaSoba() {
		ekrani3d.PromeniSobu (4);
		hudEkrani.PromeniSobu (4);
	}

	public void StopirajKorutinuMazenjeDnevna(){
		// Stopping by string name works only because UpaliSobuDnevnu starts this coroutine with
		// the same string.
		StopCoroutine ("UpaliBubblesDnevna");
	}

	IEnumerator UpaliBubblesDnevna() {
		yield return new WaitForSeconds (0.5f);
	}

	/// <summary>
	/// Pokrece dnevnu sobu pecka i sve u njoj.
	/// </summary>
	public void UpaliSobuDnevnu() {
		ZajednickoZaSobe [0].SetActive (true);
		StartCoroutine ("UpaliBubblesDnevna");
		ekrani3d.PromeniSobu (0);
		hudEkrani.PromeniSobu (0);
	}

	public void UpaliSobuKuhinju() {
		rukaKuhinja.SetActive (false);
		ekrani3d.PromeniSobu (1);
		hudEkrani.PromeniSobu (1);
	}

	public void UpaliSobuKupatilo() {
		rukaKupatilo.SetActive (false);
		ekrani3d.PromeniSobu (2);
		hudEkrani.PromeniSobu (2);
	}

	public void UpaliSobuKupatiloDrugiPut() {
		// The energy object is optional and is looked up by name on each call. The bathroom is
		// then shown again, with the bedroom hand and shared object 3 pointing to the next step.
		if (GameObject.Find ("KontrolaEnergija") != null) {
			GameObject.Find ("KontrolaEnergija").GetComponent<KontrolaEnergijaTut> ().VratioSeIzPranjeZuba ();
		}		
		rukaKupatilo.SetActive (false);
		SpeechBubbles.PodesiTekst (90);
		SpeechBubbles.StanjeAnimacijeDole ();
		ekrani3d.PromeniSobu (2);
		hudEkrani.PromeniSobu (2);
		rukaSpavaca.SetActive (true);
		ZajednickoZaSobe [3].SetActive (true);
		animacije.PustiIdle ("UmoranAvatar");
	}

	public void UpaliSobuPranjeZubaTut() {
		ekrani3d.PromeniSobu (4);
		hudEkrani.PromeniSobu (4);
	}

	public void UpaliSobuSpavacu() {
		ekrani3d.PromeniSobu (3);
		hudEkrani.PromeniSobu (3);
	}

	public void UpaliDugmeKuhinja(){
		ZajednickoZaSobe [1].SetActive (true);
		rukaKuhinja.SetActive (true);
		SpeechBubbles.PodesiTekst (86);
		SpeechBubbles.StanjeAnimacijeDole ();
		animacije.PustiIdle ("GladanPanda");
	}

	public void UpaliDugmeKupatilo(){
		ZajednickoZaSobe [2].SetActive (true);
		rukaKupatilo.SetActive (true);
		SpeechBubbles.PodesiTekst (89);
		SpeechBubbles.StanjeAnimacijeDole ();
		animacije.PustiIdle ("PrljaviZubi");
	}
}
