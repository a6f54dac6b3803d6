/*
 * Keeps an inspector-filled array of sound entries (sviZvuci), addressed by index, and plays,
 * stops, loops, fades and mutes them through a static instance. The first instance to reach the
 * constructor, Awake or inicijalizujKlasuZaZvuke claims that instance. Before it plays an entry,
 * the entry's flags can stop every stoppable entry or one chosen entry. Delayed plays run as
 * coroutines, and a generation counter lets StopirajKorituniu cancel the pending ones. A fade
 * lowers an entry's volume frame by frame over a third of its clip length, then stops it and
 * restores the starting volume.
 */
using UnityEngine;
using System.Collections;

public class KontrolaZvuka : MonoBehaviour {

	/// <summary>
	/// Only the first instance is stored; later instances leave it unchanged because every
	/// assignment checks for null first.
	/// </summary>
	public static KontrolaZvuka kontrolaZvuka;
	// Redni brojevi zvukova u sviZvuci, za mesta koja ih zovu po imenu
	public enum zvuciInterface { selectScheme = 0, badItem = 1, changeScheme = 2, coinFly = 3, goodItem = 8 }
	public enum koriscenjeZvukova { soundtrackMd = 91 }

	/// <summary>
	/// One sound entry, serializable so it can be set in the inspector. A stop-all flag wins over
	/// the stop-one flag and its index; zvukZaAnimaciju marks entries that ZaustaviZvukeZaAnimacije
	/// stops; zvukKojiSeNeStopira exempts the entry from ZaustaviSveZvuke.
	/// </summary>
	[System.Serializable]
public class Zvuci
{
	public string ime_animacije;
	public AudioSource  clip;
	public bool zaustaviOstaleZvuke;
	public bool zaustaviJedanZvuk;
	public int kojiZvukZaustaviti;
	public bool zvukZaAnimaciju;
	public bool zvukKojiSeNeStopira;

}

	public KontrolaZvuka() {

		if (kontrolaZvuka == null) {
		
			kontrolaZvuka = this;
		}

	}

	public Zvuci[] sviZvuci;

	// Coroutine refence za StopirajKorutinu
	private Coroutine cor1;
	private Coroutine cor2;
	/// <summary>
	/// -1 means no fade-out has been recorded yet, so PustiLoop matches no index until FadeOutZvuk
	/// runs.
	/// </summary>
	private int		zadnjiZvukZaFadeOut=-1;
	/// <summary>
	/// Raised by StopirajKorituniu; delayed plays compare it against the value they captured at
	/// start.
	/// </summary>
	private int		generacijaKasnjenja = 0;

	public void inicijalizujKlasuZaZvuke()
	{
		if (kontrolaZvuka == null) {

			kontrolaZvuka = this;
		}
	}

	void Awake()
	{
		if (kontrolaZvuka == null) {

			kontrolaZvuka = this;
		}
	}

	public void PustiZvukInterface(int zvuk)
	{
	
		// Stop-all takes precedence, so when both flags are set only ZaustaviSveZvuke runs. If
		// this entry is itself stoppable it is stopped too and then restarted from the beginning
		// by Play.
		if (sviZvuci[zvuk].zaustaviOstaleZvuke) {
			ZaustaviSveZvuke ();
		}
		else if (sviZvuci [zvuk].zaustaviJedanZvuk) {
			ZaustaviJedanZvuk (sviZvuci[zvuk].kojiZvukZaustaviti);		
		}

		if (sviZvuci [zvuk].clip != null) {
			sviZvuci[zvuk].clip.Play();
		}

	}
	public void PustiZvuk(int zvuk)
	{
		if (sviZvuci[zvuk].zaustaviOstaleZvuke) {
			ZaustaviSveZvuke ();
		}
		else if (sviZvuci [zvuk].zaustaviJedanZvuk) {
			ZaustaviJedanZvuk (sviZvuci[zvuk].kojiZvukZaustaviti);		
		}
		if (sviZvuci [zvuk].clip != null) {
			sviZvuci[zvuk].clip.Play();
		}
	}

	public void PustiLoop(int zvuk) {
		
		// Only the fade started by FadeOutZvuk is tracked in cor2. FadeOutZvukPuder fades are not
		// cancelled here.
		if (zvuk == zadnjiZvukZaFadeOut) {			// ako je na pola fadeout stopiraj korutinu i vrati volume na 1
			if (cor2 != null) {
				StopCoroutine (cor2);
			}

			sviZvuci [zvuk].clip.volume = 1.0f;			// vrati volume kad se loopuje
		}

		// Play runs only if the source is idle, so calling this every time a screen opens keeps
		// one loop going instead of restarting it.
		if (!sviZvuci [zvuk].clip.isPlaying) {
			sviZvuci[zvuk].clip.Play();
		}
	}
   
	public void ZaustaviJedanZvuk(int zvuk)
	{
		if (sviZvuci [zvuk].clip != null) {
			sviZvuci[zvuk].clip.Stop();
		}
		else 
		{
			Debug.Log("!!!!!!!!!!!!! Nije dodat zvuk:  "+zvuk);
		}
	}


	public void ZaustaviSveZvuke()
	{
		for (int i = 0; i < sviZvuci.Length; i++) {
			if (sviZvuci [i].clip != null) {
				if (!sviZvuci[i].zvukKojiSeNeStopira) {
		            sviZvuci[i].clip.Stop();
				}
		}
	}
}

	/// <summary>
	/// Every pending delayed play sees the changed generation and skips its sound, including
	/// coroutines whose handle in cor1 was overwritten by a later call.
	/// </summary>
	public void StopirajKorituniu()
	{
		generacijaKasnjenja++;
		if (cor1!=null) {
			StopCoroutine(cor1);
		}
	}

	public void PustiZvukSaKasnjenjemFunkcija(int zvuk,float kasnjenje)
	{
		cor1 = StartCoroutine (PustiZvukSaKasnjenjem (zvuk, kasnjenje) );
	}

	public void PustiZvukSaKasnjenjemBezStopiranjaFunkcija(int zvuk,float kasnjenje)
	{
		StartCoroutine (PustiZvukSaKasnjenjem2 (zvuk, kasnjenje) );
	}

	IEnumerator PustiZvukSaKasnjenjem(int zvuk,float kasnjenje)
	{
		// Example: the generation is 0 when the coroutine starts, and StopirajKorituniu raises it
		// to 1 during the wait, so 0 != 1 and the sound is skipped.
		int generacija = generacijaKasnjenja;
		yield return new WaitForSeconds (kasnjenje);
		if (generacija == generacijaKasnjenja) {
			PustiZvuk(zvuk);
		}
	}

	IEnumerator PustiZvukSaKasnjenjem2(int zvuk,float kasnjenje)
	{
		yield return new WaitForSeconds (kasnjenje);
		PustiZvuk(zvuk);
	}

	public void FadeOutZvuk(int zvuk)
	{
		if (sviZvuci [zvuk].clip == null)
			return;

		zadnjiZvukZaFadeOut = zvuk;

		// The fade lasts a third of the AudioClip length; a 6 s clip fades over 2 s.
		cor2 = StartCoroutine(FadeOut(sviZvuci [zvuk].clip,sviZvuci[zvuk].clip.clip.length / 3.0f, false));
	}

	public void FadeOutZvukPuder(int zvuk, bool isLoop)
	{
		if (sviZvuci [zvuk].clip == null)
			return;

		StartCoroutine(FadeOut(sviZvuci [zvuk].clip,sviZvuci[zvuk].clip.clip.length / 3.0f, isLoop));
	}

	public static IEnumerator FadeOut (AudioSource audioSource, float FadeTime, bool loop)
	{
		// Waits one frame before reading the volume. The loop subtracts the same share each frame:
		// at start volume 1, FadeTime 2 and 60 fps, each frame removes about 0.0083, so about 120
		// frames. Restoring startVolume afterwards lets the next Play start at the original level.
		yield return null;

		float startVolume = audioSource.volume;

		while (audioSource.volume > 0)
		{
			audioSource.volume -= startVolume * Time.deltaTime / FadeTime;

			yield return null;
		}

		audioSource.Stop ();

		audioSource.volume = startVolume;
	}

	public void ZaustaviZvukeZaAnimacije()
	{
		for (int i = 0; i < sviZvuci.Length; i++) {
			if (sviZvuci [i] != null) {
				if (sviZvuci[i].zvukZaAnimaciju) {
					// While the avatar sleeps, the loop returns at the first flagged entry, before
					// stopping it, so no flagged entry is stopped and StopirajKorituniu is not
					// reached.
					if (Konstante.spavaAvatar) {
						return;
					}
					if (sviZvuci [i].clip != null) {
						sviZvuci [i].clip.Stop();
					}
				}
			}
		}
		StopirajKorituniu ();
	}

	public void MutirajZvuk(int zvuk)
	{
		if (sviZvuci [zvuk].clip != null) {
			sviZvuci [zvuk].clip.mute = true;
		}
		// Stops every coroutine on this component, including delayed plays and fades. A fade
		// interrupted this way leaves the volume where it had dropped to.
		StopAllCoroutines ();
	}

	public void OdMutirajZvuk(int zvuk)
	{
		if (sviZvuci [zvuk].clip != null) {
			sviZvuci [zvuk].clip.mute = false;
		}
	}


}
