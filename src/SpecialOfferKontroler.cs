/*
 * Decides whether the special offer is shown. Awake clears the purchase mark once it is more than
 * six days old. OnEnable and each resume from pause then require enough time since first launch
 * plus an allowed weekday with no purchase mark. Otherwise the button and the SPECIAL_OFFER dialog
 * are hidden.
 */
using UnityEngine;
using System;


public class SpecialOfferKontroler : MonoBehaviour
{
	public KontrolaDijaloga kontrolaDijaloga;
	public GameObject dugmeSpecialOffer;

	bool pauza;

	// Use this for initialization
	void Awake ()
	{
		pauza = true;

		DateTime vremeInstalacije = DateTime.Now;
		// Both date keys store DateTime.ToBinary as a decimal string; when a key is absent the
		// default is now, so the elapsed time is about zero.
		long prvoPaljenjeLong = Convert.ToInt64(PlayerPrefs.GetString("KupioSpecialOfferDijamanti", DateTime.Now.ToBinary().ToString()));
		DateTime prvoPaljenjeDateTime = DateTime.FromBinary(prvoPaljenjeLong);

		// TotalDays is compared unrounded here, so 6.5 days already clears the mark.
		if (vremeInstalacije.Subtract(prvoPaljenjeDateTime).TotalDays>6)
		{
            PlayerPrefs.DeleteKey("KupioSpecialOfferDijamanti");
		}
		

	}

	void OnEnable()
	{
		ProveriSpecialOffer();
	}

	void ProveriSpecialOffer()
	{
		// Because of &&, ProveriDan runs only when the time check passes, while the time check and
		// its one-time retention log run on every call.
		if (ProveriVremeOdPrvogPaljenja()&& ProveriDan())
		{
			Konstante.prikaziSpecial = true;
		}
		else
		{
			Konstante.prikaziSpecial = false;
			dugmeSpecialOffer.SetActive(false);
			kontrolaDijaloga.UgasiDijalog(konstDijalozi.SPECIAL_OFFER);
		}
	}

	public void KupioSpecialOfferUgasiDugme()
	{
		dugmeSpecialOffer.SetActive(false);
	}

	bool ProveriDan()
	{
		//Special offer se prikazuje u petak, subotu i nedelju, pa iskljuci u ostale dane
		DateTime vremeDanas = DateTime.Now;
		Debug.Log("Dan u nedelji je: " + vremeDanas.DayOfWeek);
		if (Konstante.dnevniBonustest)
		{
			if (vremeDanas.DayOfWeek == DayOfWeek.Tuesday)
			{
				if (!PlayerPrefs.HasKey("KupioSpecialOfferDijamanti"))
				{
					return true;
				}
				return false;

			}
			else //Test je
			{
				return false;
			}
		}
		else //Nije test
		{
			if (vremeDanas.DayOfWeek == DayOfWeek.Friday || vremeDanas.DayOfWeek == DayOfWeek.Saturday || vremeDanas.DayOfWeek == DayOfWeek.Sunday)
			{
				if (!PlayerPrefs.HasKey("KupioSpecialOfferDijamanti"))
				{
					return true;
				}
				return false;

			}
			else
			{
				return false;
			}

		}


	}

	bool ProveriVremeOdPrvogPaljenja()
	{
		//Ovo treba da bude vece od 23 sata
		DateTime vremeInstalacije = DateTime.Now;
		long prvoPaljenjeLong = Convert.ToInt64(PlayerPrefs.GetString("PrvoPaljenjeIgre", DateTime.Now.ToBinary().ToString()));
		DateTime prvoPaljenjeDateTime = DateTime.FromBinary(prvoPaljenjeLong);
		TimeSpan count = vremeInstalacije.Subtract(prvoPaljenjeDateTime);
		int vremeProteklo = (int)count.TotalHours;

		// Here the days are truncated: 6.9 days gives 6 and logs nothing, while 7.2 gives 7 and
		// logs "7_days_retention" once, guarded by its own key.
		int dana = (int)count.TotalDays;
		if (dana >6 && !PlayerPrefs.HasKey("vratioSeUIgruPosleSedamDana"))
		{
			PlayerPrefs.SetString ("vratioSeUIgruPosleSedamDana", "sss");
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().LogujFlurryDogadjaj ("7_days_retention");
			}
		}

		Debug.Log("Proteklo vreme od prvog paljenja : " + vremeProteklo);
		// Either more than 23 whole hours since first launch or a "Sesija" value above 1
		// qualifies; 23.9 hours truncates to 23 and fails on time alone.
		if (vremeProteklo > 23 || PlayerPrefs.GetInt("Sesija")>1)
		{
			return true;
		}
		else
		{
			return false;
		}

	}

	void OnApplicationPause(bool jeStavioProgramUPauzu)
	{
		if (pauza)
		{
			if (!jeStavioProgramUPauzu)
			{
				ProveriSpecialOffer();
			}
		}

	}
}
