/*
 * Plays avatar animations by index into niz_animacija: the entry's brojka_animacije goes into the
 * animator's integer parameter, and entries marked vraca_se_u_idle schedule a return to idle after
 * the clip length divided by its speed. Coroutines are started and stopped by name, so "Cekaj" is
 * the single pending idle return, and each new animation or idle cancels it first. PustiIdle picks
 * the idle from the caller's tag and per-mood counters that cycle through variants, and stores the
 * tag in kojiIdle so the next return keeps the same mood. The other public methods start single
 * actions with sounds, plus a chained sleep sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KontrolaAnimacijaTut : MonoBehaviour {
	/// <summary>
	/// One row of the animation table; klipAnimacije.length / brzinaAnimacije sets the time before
	/// idle, and istaAnimacijaVisePuta lets the same index restart.
	/// </summary>
	[System.Serializable]
	public class Animacija {
		public string ime_animacije;
		public int brojka_animacije;
		public bool ima_zvuk;
		public int broj_zvuka;
		public float kashnjenje_zvuka;
		public AnimationClip klipAnimacije;
		public float brzinaAnimacije;
		public bool istaAnimacijaVisePuta = true;
		public bool blokirajKlik = true;
		public bool vraca_se_u_idle = true;
	}
	string imePromenljiveAnimatora = "BrojAnimacije";

	public Animacija[] niz_animacija;

	public Animator avatarAnimator;
	int brojIdleStandardan = 0;
	private int brojIdlePiski;
	private int brojIdleGladan;
	private int brojIdleUmoran;

	/// <summary>
	/// Tag that Cekaj passes back to PustiIdle; "razno" falls into the default idle branch.
	/// </summary>
	string kojiIdle = "razno";
	int trenutnaAnimacija;
	private int brojIdlePrljaviZubi;
	private float kashnjenje;

	public GameObject trideSve;

	Coroutine cor1;

	void Start() {
		Debug.Log("***** Kontrola Animacije Start ******* ");
	}

	/// <summary>
	/// Stops Cekaj now and again 0.05 s later, catching one started in the meantime.
	/// </summary>
	public void ZaustaviCekanja() {
		StopCoroutine("Cekaj");
		StartCoroutine("ZaustaviOpet");
	}
	IEnumerator ZaustaviOpet() {
		yield return new WaitForSeconds(0.05f);
		StopCoroutine("Cekaj");
	}
	/// <summary>
	/// Activates the object first because coroutines cannot start on an inactive one, and drops any
	/// pending request so only the latest one plays.
	/// </summary>
	public void PustiAnimacijuBre(int anim) {
		gameObject.SetActive(true);
		StopCoroutine("PustiAnimaciju");
		StartCoroutine("PustiAnimaciju", anim);
	}

	IEnumerator PustiAnimaciju(int anim) {
		// Replaying the current index briefly writes 0 so the animator sees a change and fires the
		// transition again; trenutnaAnimacija starts at 0, so a first request for 0 also resets.
		if (anim == trenutnaAnimacija && niz_animacija[trenutnaAnimacija].istaAnimacijaVisePuta == true) {
			avatarAnimator.SetInteger(imePromenljiveAnimatora, 0);
			yield return new WaitForSeconds(0.001f);
		}
		trenutnaAnimacija = anim;
		PustiPravuAnimaciju(anim);
	}
	void PustiPravuAnimaciju(int anim) {

		Debug.Log("pusta animaciju: " + anim + " Zabrana Klika: ");
		avatarAnimator.SetInteger(imePromenljiveAnimatora, niz_animacija[anim].brojka_animacije);
		if (niz_animacija[anim].vraca_se_u_idle == true) {
			Debug.Log("animacija " + anim + " zove cekaj");
			StopCoroutine("Cekaj");
			// A 2 s clip at speed 0.5 waits 4 s before the idle returns.
			float ostalo = (niz_animacija[anim].klipAnimacije.length / niz_animacija[anim].brzinaAnimacije);
			StartCoroutine("Cekaj", ostalo);
		}

		// Any delayed sound of the previous animation is dropped, even when the new entry has no
		// sound.
		StopCoroutine("PustiZvukSaKashnjenjem");
		if (niz_animacija[anim].ima_zvuk == true) {
			kashnjenje = niz_animacija[anim].kashnjenje_zvuka;
			StartCoroutine("PustiZvukSaKashnjenjem", niz_animacija[anim].broj_zvuka);
		}
	}

	IEnumerator Cekaj(float duzina) {
		Debug.Log("*********** ceka ******  " + duzina);
		yield return new WaitForSeconds(duzina);
		PustiIdle(kojiIdle);
	}

	/// <summary>
	/// Reads the shared delay set just before the start; the sound plays only while trideSve is
	/// active in the hierarchy.
	/// </summary>
	IEnumerator PustiZvukSaKashnjenjem(int zvuk) {
		yield return new WaitForSeconds(kashnjenje);
		kashnjenje = 0;
		if (trideSve.activeInHierarchy == true) {
			KontrolaZvuka.kontrolaZvuka.PustiZvuk(zvuk);
		}
	}

	public void PustiIdle(string odakle) {
		// Only resets the hunger counter; the tag matches no later branch, so the default idle
		// follows.
		if (odakle == "PrekinuoTus") {
			brojIdleGladan = 0;

		}
		// Alternates: counter 0 plays 8 and counts up, counter 1 plays 9 with a random sound and
		// resets, giving 8, 9, 8, 9.
		if (odakle == "PiskiMuSe") {
			Debug.Log("Broj IDle Piski " + brojIdlePiski);
			kojiIdle = "PiskiMuSe";
			if (brojIdlePiski == 1) {
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(9);
				int pom = Random.Range(0, 100);
				if (pom < 50) {
					KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(49, 0.2f);
				}
				else {
					KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(50, 0.2f);
				}
				brojIdlePiski = 0;
			}
			else {
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(8);
				KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(52, 0.2f);
				brojIdlePiski++;
			}
		}
		else if (odakle == "GladanPanda") {
			kojiIdle = "GladanPanda";
			if (brojIdleGladan == 1) {
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(6);
				int pom2 = Random.Range(0, 100);
				if (pom2 < 50) {
					KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(124, 0.22f);
					KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(25, 0.2f);
				}
				else {
					KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(124, 0.22f);
					KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(26, 0.2f);
				}
				brojIdleGladan++;
			}
			else if (brojIdleGladan == 3) {
				brojIdleGladan = 0;
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(5);
				int pom3 = Random.Range(0, 100);
				if (pom3 < 50) {
					KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(23, 0.8f);
				}
				else {
					KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(24, 0.8f);
				}
			}
			else {
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(4);
				brojIdleGladan++;
			}


			Debug.Log("zove idle gladan " + brojIdleGladan);
		}
		else if (odakle == "UmoranPanda") {
			Debug.Log("zove idle umoran " + brojIdleUmoran);
			kojiIdle = "UmoranPanda";
			if (brojIdleUmoran == 1) {
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(14);
				
				int pom5 = Random.Range(0, 100);
				if (pom5 < 50) {
					KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(73, 0.1f);
				}
				else {
					KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(74, 0.2f);
				}
				brojIdleUmoran=0;
				
			}
			else {
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(13);
				brojIdleUmoran++;
			}
		}
			else if (odakle =="SmorenPanda"){
				Debug.Log("zove idle smoren ");
			StopCoroutine("Cekaj");
				PustiAnimacijuBre(20);
			}
			else {
			kojiIdle = "razno";
			StopCoroutine("Cekaj");
			PustiAnimacijuBre(0);
			brojIdleStandardan++;
			Debug.Log("zove idle brojIdleSlusanje ");
		}
	}
	public void helloAnim() {
		Debug.Log("helloAnim");
		
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(1);
		brojIdleStandardan = 0;
	}
	public void PoceoGolicanje() {
		StopCoroutine("Cekaj");
		Debug.Log("PoceoGolicanje");
		PustiAnimacijuBre(2);
		KontrolaZvuka.kontrolaZvuka.ZaustaviZvukeZaAnimacije();
		int rez = Random.Range(0, 100);
		if (rez < 50) {
			KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(40, 0f);
		}
		else {
			KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(41, 0f);
		}
	}
	/// <summary>
	/// With MazenjeExtended1 this loops: animation 3, then 2 after 2.66 s, then 3 again after 3 s,
	/// until ZavrshioGolicanje cancels both.
	/// </summary>
	void PustiMazenjeEx1() {
		Debug.Log("Mazenje Extended");
		CancelInvoke("PustiMazenjeEx1");
		PustiAnimacijuBre(3);
		StartCoroutine("MazenjeExtended1");
	}
	IEnumerator MazenjeExtended1() {
		yield return new WaitForSeconds(2.66f);
		PustiAnimacijuBre(2);
		Invoke("PustiMazenjeEx1", 3);
	}
	/// <summary>
	/// Cancels the petting loop and sounds, but sets no animation itself.
	/// </summary>
	public void ZavrshioGolicanje() {
		CancelInvoke("PustiMazenjeEx1");
		StopCoroutine("MazenjeExtended1");
		brojIdleStandardan = 0;
		KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke();
	}
	public void JedeKrace() {
		Debug.Log("JedeKrace");
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(7);
		brojIdleStandardan = 0;
		KontrolaZvuka.kontrolaZvuka.ZaustaviZvukeZaAnimacije();
		KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(28, 0.3f);
	}
	public void Pisanje() {
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(11);
		brojIdleStandardan = 0;
		KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(19, 0.2f);
		KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(109, 2.9f);
	}
	public void OlaksaoSe() {
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(12);
		brojIdleStandardan = 0;
		brojIdlePrljaviZubi = 3;
		KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(36, 0.8f);

	}
	/// <summary>
	/// Cancels the sleep chain at any stage, by stored handle and by name, and stops animation
	/// sounds.
	/// </summary>
	public void StopirajKoritinuKodPrekidaSpavanja() {
		if (gameObject != null) {
			KontrolaZvuka.kontrolaZvuka.StopirajKorituniu();
			KontrolaZvuka.kontrolaZvuka.ZaustaviZvukeZaAnimacije();
			if (cor1 != null) {
				StopCoroutine(cor1);
			}
			StopCoroutine("maziMedveda");
			CancelInvoke("SpavanjeExtended");
		}
	}
	/// <summary>
	/// Sleep chain: 15 now, 16 after 1.43 s, then SpavaLoop 8 s later with two looping sounds that
	/// NaspavaoSe stops by the same numbers.
	/// </summary>
	public void PripremaSpavanja() {
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(15);
		KontrolaZvuka.kontrolaZvuka.ZaustaviZvukeZaAnimacije();
		KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(27, 0.1f);
		StopCoroutine("maziMedveda");
		cor1 = StartCoroutine("maziMedveda", 1.43f);
	}
	IEnumerator maziMedveda(float time) {
		yield return new WaitForSeconds(time);
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(16);
		KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(42, 0.3f);
		KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(99, 4f);
		yield return new WaitForSeconds(8f);
		SpavaLoop();
	}
	public void SpavaLoop() {
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(17);
		KontrolaZvuka.kontrolaZvuka.ZaustaviZvukeZaAnimacije();
		KontrolaZvuka.kontrolaZvuka.PustiLoop(96);
		KontrolaZvuka.kontrolaZvuka.PustiLoop(97);
	}
	public void NaspavaoSe() {
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(18);
		KontrolaZvuka.kontrolaZvuka.ZaustaviZvukeZaAnimacije();
		KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(96);
		KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(97);
		KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(16, 0.2f);
		CancelInvoke("SpavanjeExtended");
	}

}
