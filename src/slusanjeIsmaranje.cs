/*
 * Runs one listen-then-speak turn of the character. Enabling the object resets snima and asks
 * MikrofonSkripta to check for sound. ProverioSlushanje(true) starts recording and the listening
 * animation, while false just disables the object. Pushtam(time) then plays the talking animation
 * for the recorded length while Update turns the audio spectrum into pom, and the object disables
 * itself when the time runs out.
 */
using System;
using System.Collections;
using UnityEngine;

public class slusanjeIsmaranje : MonoBehaviour
{
	public KontrolaAnimacija animacije;
	public static bool snima = false;
	public MicControlC MikrofonSkripta;
	private bool PocniSnimanje;
	private bool Slushaj = false;
	private float[] samples = new float[1024];
	private float reff = 0.1f;
	private float[] curValues = new float[8];
	[Range(0f, 200f)]
	public float OtvaranjeUsta = 10f;

	private bool Prica = false;
	private float VremePoceo;
	private float VremeSnimanja;
	private float pom;
	private float drugipom;
	private float rms;
	private float db;
	private int count;
	private float diff;
	private int pomSmaranje;
	private int brojac;





	/// <summary>
	/// Any pause change, whether pause or resume, returns the character to idle and ends the turn.
	/// </summary>
	private void OnApplicationPause(bool pauseStatus)
	{
		if (animacije != null)
		{
			animacije.PustiIdle("IzSlusanjaOnApplicationPause");
		}
		base.gameObject.SetActive(false);
	}

	private void Update()
	{
		if (Prica)
		{
			count = 0;
			diff = 0f;
			// The bands take 2, 4, 8 … 256 of the 1024 bins, and each bin is weighted by its
			// index+1. Each band is divided by the running total count, so band 1 (bins 2–5) is
			// divided by 6, not 4.
			AudioListener.GetSpectrumData(samples, 0, FFTWindow.BlackmanHarris);
			for (int i = 0; i < 8; i++)
			{
				float num = 0f;
				int num2 = (int)Mathf.Pow(2f, i) * 2;
				for (int j = 0; j < num2; j++)
				{
					num += samples[count] * (float)(count + 1);
					count++;
				}
				num /= (float)count;
				diff = Mathf.Clamp(num * 10f - curValues[i], 0f, 4f);
				curValues[i] = num * 10f;
			}
			// Only the three lowest bands feed pom, which is then scaled by OtvaranjeUsta.
			pom = 0f;
			for (int k = 0; k < 3; k++)
			{
				pom += curValues[k];
			}
			pom *= OtvaranjeUsta;
		}
	}

	private void Start()
	{
	}

	public void Pushtam(float time)
	{
		Debug.Log("Snimio je " + time + " sekundi");
		StartCoroutine(CekajGovor(time));
	}

	private IEnumerator CekajGovor(float time)
	{
		KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke();
		Prica = true;
		if (animacije != null)
		{
			animacije.PustiAnimPricanje();
		}
		yield return new WaitForSeconds(time);
		Prica = false;
		Debug.Log("zavrshava");
		if (animacije != null)
		{
			animacije.PustiIdle("izslushanje");
		}
		base.gameObject.SetActive(false);
	}

	public void ProverioSlushanje(bool cuo)
	{
		if (cuo)
		{
			MikrofonSkripta.Snimaj();
      snima = true;
			KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(113);
			if (animacije != null)
			{
				animacije.PustiAnimSlusanje();
			}
		}
		else
		{
			base.gameObject.SetActive(false);
		}
	}

	private void OnEnable()
	{
		snima = false;
		MikrofonSkripta.ProveriSlushanje();
	}

	private void OnDisable()
	{
    if (animacije != null && (animacije.ZadnjaPustenaAnimacija() == 36 || animacije.ZadnjaPustenaAnimacija() == 37 || animacije.ZadnjaPustenaAnimacija() == 38))
		{
      Debug.Log("Pusta idle na ondisable slusanja");
			animacije.PustiIdle("izslushanje");
		}
	}
}
