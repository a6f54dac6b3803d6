using UnityEngine;
using System;

// Dnevne nagrade: prvi dan niza (0) odmah pri prvom ulasku, a zatim, kad prodje 24 sata od poslednje
// ("StaroVremeDnevniZadatak"; u testu 24 minuta), sledeci dan niza u "kojiDanUsao"; posle 48 sati bez
// dolaska, ili posle poslednjeg polja, niz krece iz pocetka. Svaki dan donosi novcice, a kad se pokupi
// poslednji dan otvara se kovceg na kraju niza.
public class KontrolaDnevnihNagrada : MonoBehaviour {

	public DialyRewardEkran dialyRewardEkran;
	public CoinsKontroler coinsKontroler;

	public int[] nagradeZaDan = { 50, 100, 150, 200, 250, 300 };
	public int novciciUKovcegu = 500;
	public int dijamantiUKovcegu = 10;

	private bool kovcegSpreman;

	public void PodesiDnevneNagrade()
	{
		long staroVreme = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeDnevniZadatak", DateTime.Now.ToBinary().ToString()));
		TimeSpan razlika = DateTime.Now.Subtract(DateTime.FromBinary(staroVreme));
		double proteklo = Konstante.dnevniBonustest ? razlika.TotalMinutes : razlika.TotalHours;

		if (PlayerPrefs.HasKey("kojiDanUsao") && proteklo < 24)
		{
			return;
		}

		PodesiPoljaDnevniBonus[] polja = dialyRewardEkran.svaPolja;
		int dan = PlayerPrefs.GetInt("kojiDanUsao", -1) + 1;
		if (proteklo >= 48 || dan >= polja.Length)
		{
			dan = 0;
		}

		PlayerPrefs.SetInt("kojiDanUsao", dan);
		PlayerPrefs.SetString("StaroVremeDnevniZadatak", DateTime.Now.ToBinary().ToString());
		Konstante.upaliDnevneNagradeEkran = true;
		// Da li kovceg na kraju niza daje novcice ili dijamante
		Konstante.dobijaNovciceDnevneNagrade = UnityEngine.Random.Range(0, 2) == 0;

		for (int i = 0; i < polja.Length; i++)
		{
			polja[i].PodesiPolje(i < dan, i == dan);
		}
		kovcegSpreman = false;
		dialyRewardEkran.OmoguciSakupljanjeNagrade(false);
	}

	public void PokupiNagradu()
	{
		int dan = PlayerPrefs.GetInt("kojiDanUsao", -1);
		PodesiPoljaDnevniBonus[] polja = dialyRewardEkran.svaPolja;

		if (!polja[dan].JesteAktivnoPolje())
		{
			return;
		}

		coinsKontroler.PovecajBrojKoina(nagradeZaDan[dan]);
		polja[dan].PodesiPolje(true, false);

		if (dan == polja.Length - 1)
		{
			kovcegSpreman = true;
			dialyRewardEkran.OmoguciSakupljanjeNagrade(true);
		}
	}

	public void PokupiNagraduNaKrajuDilayBonusa()
	{
		if (!kovcegSpreman)
		{
			return;
		}
		kovcegSpreman = false;

		if (Konstante.dobijaNovciceDnevneNagrade)
		{
			coinsKontroler.PovecajBrojKoina(novciciUKovcegu);
		}
		else
		{
			coinsKontroler.PovecajBrojDijamanata(dijamantiUKovcegu);
		}
	}

	public bool DaLiMozeDaIzadjeIzDijaloga()
	{
		return !kovcegSpreman;
	}
}
