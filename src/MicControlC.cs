/*
 * The microphone behind slusanjeIsmaranje. ProveriSlushanje opens the first microphone and listens
 * for up to vremeSlusanja seconds: a window of prozor samples louder (RMS) than pragGlasa calls
 * ProverioSlushanje(true), silence till then ProverioSlushanje(false). Snimaj keeps recording from
 * that window on until the recording has been quiet for tisinaZaKraj seconds, then plays it back,
 * up to its last loud window, higher (visinaGlasa) as the pet and calls Pushtam with the playing time.
 */
using UnityEngine;
using System.Collections;

public class MicControlC : MonoBehaviour
{
	public slusanjeIsmaranje slusanje;
	public float vremeSlusanja = 5f;
	public float tisinaZaKraj = 1f;
	public float pragGlasa = 0.02f;
	public float visinaGlasa = 1.5f;

	private const int frekvencija = 44100;
	private const int duzinaKlipa = 10;
	private const int prozor = 1024;
	private string uredjaj;
	private AudioClip klip;
	private int pocetakGlasa;

	public void ProveriSlushanje()
	{
		StopAllCoroutines();
		if (Microphone.devices.Length == 0)
		{
			JaviDaLiJeCuo(false);
			return;
		}
		uredjaj = Microphone.devices[0];
		klip = Microphone.Start(uredjaj, true, duzinaKlipa, frekvencija);
		StartCoroutine(Slusaj());
	}

	IEnumerator Slusaj()
	{
		float kraj = Time.time + vremeSlusanja;
		int provereno = 0;
		while (Time.time < kraj)
		{
			yield return null;
			for (; provereno + prozor <= Microphone.GetPosition(uredjaj); provereno += prozor)
			{
				if (Glasno(provereno))
				{
					pocetakGlasa = provereno;
					JaviDaLiJeCuo(true);
					yield break;
				}
			}
		}
		Microphone.End(uredjaj);
		JaviDaLiJeCuo(false);
	}

	public void Snimaj()
	{
		StartCoroutine(SnimajDokPrica());
	}

	//duzine se broje u uzorcima od pocetka glasa (klip se snima u krug)
	IEnumerator SnimajDokPrica()
	{
		int provereno = prozor;
		int krajGlasa = prozor;
		int snimljeno = prozor;
		int tisina = (int)(tisinaZaKraj * frekvencija);
		int najduze = klip.samples - frekvencija;
		while (snimljeno - krajGlasa < tisina && snimljeno < najduze)
		{
			yield return null;
			snimljeno = (Microphone.GetPosition(uredjaj) - pocetakGlasa + klip.samples) % klip.samples;
			for (; provereno + prozor <= snimljeno; provereno += prozor)
			{
				if (Glasno((pocetakGlasa + provereno) % klip.samples))
				{
					krajGlasa = provereno + prozor;
				}
			}
		}
		Microphone.End(uredjaj);

		AudioClip snimak = AudioClip.Create("Snimak", krajGlasa, 1, frekvencija, false);
		snimak.SetData(Procitaj(pocetakGlasa, krajGlasa), 0);
		AudioSource izvor = GetComponent<AudioSource>();
		izvor.clip = snimak;
		izvor.pitch = visinaGlasa;
		JaviTrajanje(krajGlasa / (float)frekvencija / visinaGlasa);
		izvor.Play();
	}

	//da li je RMS prozora od pozicije preko praga
	bool Glasno(int od)
	{
		float[] uzorci = Procitaj(od, prozor);
		float zbir = 0f;
		for (int i = 0; i < uzorci.Length; i++)
		{
			zbir += uzorci[i] * uzorci[i];
		}
		return Mathf.Sqrt(zbir / prozor) > pragGlasa;
	}

	//GetData cita u krug preko kraja klipa
	float[] Procitaj(int od, int koliko)
	{
		float[] uzorci = new float[koliko];
		klip.GetData(uzorci, od);
		return uzorci;
	}

	protected virtual void JaviDaLiJeCuo(bool cuo)
	{
		slusanje.ProverioSlushanje(cuo);
	}

	protected virtual void JaviTrajanje(float vreme)
	{
		slusanje.Pushtam(vreme);
	}

	protected void OnDisable()
	{
		if (uredjaj != null)
		{
			Microphone.End(uredjaj);
		}
	}
}
