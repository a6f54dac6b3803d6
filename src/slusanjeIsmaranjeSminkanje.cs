/*
 * Runs a listen-and-speak exchange for the avatar. Enabling resets the flags and asks the
 * microphone script to check for sound; its answer in ProverioSlushanje either starts recording
 * and switches the animator, or disables the object. Pushtam then plays back for the recorded
 * time, while Update turns the audio spectrum into a mouth-opening value in pom. Afterwards the
 * idle resumes and the object disables itself.
 */
using UnityEngine;
using System.Collections;

public class slusanjeIsmaranjeSminkanje : MonoBehaviour {


	public Animator AvatarAnimator;
	public KontrolaZvuka pustiZvuk;
	public TexturePainter animacijeMakeUp;
	public MicControlCSminkanje MikrofonSkripta;
	public static bool snima = false;
	private bool PocniSnimanje;
	private bool Slushaj;
	private bool Prica;
	private float VremePoceo;
	private float VremeSnimanja;

	[Range(0, 200)]
	private float OtvaranjeUsta = 8.5f;

	private float pom, drugipom, rms, db;

	private float[] samples = new float[1024];
	float reff = 0.1f;
	float[] curValues = new float[8];
	int count;
	float diff;
	int pomSmaranje;
	int brojac;

	bool pricaoNesto;
	void OnApplicationPause(bool pauseStatus) {
		gameObject.SetActive(false);
	}
	void Update() {
		
		if (Prica) {
			count = 0;
			diff = 0;
			AudioListener.GetSpectrumData(samples, 0, FFTWindow.BlackmanHarris);
			// Eight bands of doubling width (2, 4 … 256 samples, 510 of the 1024), each weighted
			// by bin index and divided by the running sample count.
			for (int i = 0; i < 8; i++) {
				float avg = 0;
				int sampleCount = (int) Mathf.Pow(2, i) * 2;

				for (int j = 0; j < sampleCount; j++) {
					avg += samples[count] * (count + 1);
					count++;
				}

				avg /= count;

				diff = Mathf.Clamp(avg * 10 - curValues[i], 0, 4);
				curValues[i] = avg * 10;
			}
			pom = 0;
			// Sums the three lowest bands and scales them; band values 0.1, 0.2 and 0.3 give 0.6 ×
			// 8.5 = 5.1.
			for (int i = 0; i < 3; i++ ) {
				pom += curValues[i];
			}
			pom = pom * OtvaranjeUsta;
		}
		
	}
	void Start() {
	
	}
	public void Pushtam(float time) {
		Debug.Log("Snimio je " + time + " sekundi");
		StartCoroutine(CekajGovor(time));
	}
	IEnumerator CekajGovor(float time) {
		pustiZvuk.ZaustaviSveZvuke();
		Prica = true;
		AvatarAnimator.SetInteger("brojkaDeoGlave", 66);
		yield return new WaitForSeconds(time);
		Prica = false;
		Debug.Log("zavrshava govor ");
		animacijeMakeUp.PustiIdle("izslushanje");
		pricaoNesto = true;
		gameObject.SetActive(false);
	}
	public void ProverioSlushanje(bool cuo) {
		if (cuo == true) {
			animacijeMakeUp.ZaustaviCekanje(1);
			MikrofonSkripta.Snimaj();
			snima = true;
			AvatarAnimator.SetInteger("brojkaDeoGlave", 67);
		}
		else {
			gameObject.SetActive(false);
		}
	}
	void OnEnable() {

		pricaoNesto = false;
		snima = false;
		MikrofonSkripta.ProveriSlushanje();
	}
	void OnDisable() {
		StopCoroutine("CekajGovor");
		if (pricaoNesto) {
			gameObject.SetActive(false);
		}
	}
}
