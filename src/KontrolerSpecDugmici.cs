using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class KontrolerSpecDugmici : MonoBehaviour {

	public static KontrolerSpecDugmici _instanca;

	public Text tajmerTXT;
	public GameObject dugmeSaTajmerom;
	public GameObject dugmeBezTajmera;

	public GameObject codeSistemDugme;
	public GameObject sedamDanaDugme;

	// Paljenje specijalnih dugmica za dresdup
	public DressCharacter dressLogic;

	public GameObject dressUpSoba;

	// Pauza test
	bool pauza;

	public KontrolerSpecDugmici()
	{
	}

	void Awake()
	{
		if (_instanca == null)
		{
			_instanca = this;
		}
		else
		{
			Destroy (gameObject);
		}
	}

	void Start()
	{
		//Inicijalizacija promenljivih
		pauza = true;
	}

	void OnEnable()
	{
		//Provera da se pali ili ne dugme
		//	Sta je pokupljeno	Prikaz(svi iskljuceni)
		//	---------------------------------------------
		//  Ako sam pokupio 7dana i pokupio Code nema prikaz dugmica		
		//  Ako sam pokupio 7dana, a nisam pokupio Code, prikaz Code		
		//  Ako nisam nigde pokupio PokupioNagradaZa7danaTemp,prikaz 7dana
		//  Ako sam pokupio PokupioNagradaZa7danaTemp, iskljucena oba dugmeta

		if (PlayerPrefs.HasKey ("PokupioNagradaZa7danaTemp"))
		{
			int trenutnaSesija = PlayerPrefs.GetInt("TrenutnaSesija",0);
			int sesija = PlayerPrefs.GetInt("Sesija",0);
			if(sesija>trenutnaSesija)
			{
				PlayerPrefs.SetString ("PokupioNagradaZa7dana","sss");
			}
		}


		UgasiObaDugmeta ();
		StopCoroutine("checkInternetConnection");
		StartCoroutine ("checkInternetConnection");
	}

	void OnDisable()
	{
		CancelInvoke ("UpaliDugmeCodeSistemSaKasnjenjem");
	}



	// Provera da li ima net ili da se namestve dugme
	IEnumerator checkInternetConnection()
	{
		yield return new WaitForSeconds(2f); // za kvalitetniji internet

		WWW www = new WWW("https://google.com");
		yield return www;
		
		if (www.error == null)
		{
			//Ima interneta

			Debug.Log("Ima net: "+www.error);
			
			Debug.Log("PokupioNagradaZa7dana: " + PlayerPrefs.HasKey("PokupioNagradaZa7dana"));
			Debug.Log("PokupioNagradaZa7danaTemp: " + PlayerPrefs.HasKey("PokupioNagradaZa7danaTemp"));
			
			if(PlayerPrefs.HasKey("PokupioNagradaZa7dana") && PlayerPrefs.HasKey("PokupioNagradaZaChestCode"))
			{
				//1. Ako sam pokupio 7dana i pokupio Code nema prikaz dugmica
				UgasiObaDugmeta();
			}
			else if(PlayerPrefs.HasKey("PokupioNagradaZa7dana"))
			{
				//2. Ako sam pokupio 7dana, a nisam pokupio Code, prikaz Code
				sedamDanaDugme.SetActive(false);
				codeSistemDugme.SetActive(true);
			}
			else if(!PlayerPrefs.HasKey("PokupioNagradaZa7danaTemp"))
			{
				//3. Ako nisam nigde pokupio PokupioNagradaZa7danaTemp,prikaz 7dana
				sedamDanaDugme.SetActive(true);
				codeSistemDugme.SetActive(false);


				// Ako se prvi put startuje aplikacija podesi se vreme za isteka 7dana
				if(!PlayerPrefs.HasKey("Vreme7DanaUnapred"))
				{
					DateTime vremeTrenutno = DateTime.UtcNow;
					DateTime unapredZaSedamDana = vremeTrenutno.AddDays(7);
					PlayerPrefs.SetString("Vreme7DanaUnapred",unapredZaSedamDana.ToBinary().ToString());
					if(Konstante.sedamDanaTest)
					{
						//TEST
						vremeTrenutno = DateTime.UtcNow;
						unapredZaSedamDana = vremeTrenutno.AddMinutes(1);
						PlayerPrefs.SetString("Vreme7DanaUnapred",unapredZaSedamDana.ToBinary().ToString());
					}
			
				}

				// Ako jeste proslo 7dana gase se sva dugmad i samo se daje nagrada
				if(DaLiJeProslo7Dana())
				{
					IstekloVreme();
				}
				else
				{
					PodesiTajmer();
				}
			}
			else
			{
				// Iskljucivanje svih dugmica
				UgasiObaDugmeta();
			}
		}
		else
		{
			//Nema interneta ugasi

			Debug.Log("Nema net: "+www.error);
			UgasiObaDugmeta();
		}
		www.Dispose();
	}
	
	public void PokupioNagraduPosle7Dana()
	{
		Debug.Log("PokupioNagraduPosle7Dana");
		PlayerPrefs.SetString ("PokupioNagradaZa7danaTemp","sss");
		PlayerPrefs.SetInt("TrenutnaSesija",PlayerPrefs.GetInt("Sesija",0));

		sedamDanaDugme.SetActive (false);
		dressLogic.UnlockItemsAfter7Days ();
		dressLogic.SetNewElementsBadgeMainInterface ();

		//Restartovaj prikaz jer se palio
		if (dressUpSoba.activeInHierarchy)
		{
			dressUpSoba.GetComponent<DressUpSoba> ().PodesiStanjeOtkljucavanja ();
		}
		
	}

	public void UgasiObaDugmeta()
	{
		sedamDanaDugme.SetActive (false);
		codeSistemDugme.SetActive (false);
	}

	public void IstekloVreme()
	{
		Debug.Log ("Isteklo vreme 7 dana");
		//Stop Timer
		CancelInvoke ("PokreniTajmer");

		dugmeSaTajmerom.SetActive (false);
		dugmeBezTajmera.SetActive (true);

		if (dressUpSoba.activeInHierarchy)
		{
			PokupioNagraduPosle7Dana();
		}
	}

	private double preostaloVreme = -1.0;
	private void PodesiTajmer()
	{
		DateTime vremeSada = DateTime.UtcNow;
		long vremeSada60 = System.Convert.ToInt64(PlayerPrefs.GetString("Vreme7DanaUnapred", System.DateTime.UtcNow.ToBinary().ToString()));
		DateTime vremeUnapred = DateTime.FromBinary(vremeSada60); // ovde convertuj u datetime
		TimeSpan razlika = vremeUnapred.Subtract(vremeSada);
		preostaloVreme = razlika.TotalSeconds;
		
		if(preostaloVreme>0)
		{
			//Show timer
			dugmeSaTajmerom.SetActive (true);
			dugmeBezTajmera.SetActive (false);
			CancelInvoke ("PokreniTajmer");
			InvokeRepeating ("PokreniTajmer", 0, 1.0f);
		}
		else
		{
			IstekloVreme();
		}
		
	}
	
	void PokreniTajmer()
	{
		preostaloVreme = preostaloVreme - 1.0;
		
		if(preostaloVreme <=0)
		{
			preostaloVreme = 0.0;
			IstekloVreme();
		}
		int pp = Mathf.CeilToInt((float)preostaloVreme);
		float dani = pp/86400;
		float sati = (pp/3600)%24;
		float minuti = (pp/60)%60;
		float sekunde = pp%60;
		
		if (dani>=1)
		{
			tajmerTXT.text =  String.Format("{0}d:{1:00}h",dani,sati);
		}
		else if(sati>=1)
		{
			tajmerTXT.text =  String.Format("{0:00}h:{1:00}m",sati,minuti);
		}
		
		else tajmerTXT.text =  String.Format("{0:00}m:{1:00}s",minuti,sekunde); 
	}

	public bool DaLiJeProslo7Dana()
	{
		DateTime vremeSada = DateTime.UtcNow;
		long vremeSada60 = System.Convert.ToInt64(PlayerPrefs.GetString("Vreme7DanaUnapred", System.DateTime.UtcNow.ToBinary().ToString()));
		DateTime vremeUnapred = DateTime.FromBinary(vremeSada60); // ovde convertuj u datetime
		TimeSpan razlika = vremeUnapred.Subtract(vremeSada);
		preostaloVreme = razlika.TotalSeconds;
		
		if(preostaloVreme<=0)
		{
			return true;
		}
		else
			return false;
	}

	private void OnApplicationPause(bool arg)
	{
		if(pauza)
		{
			if(!arg)
			{
				StopCoroutine("checkInternetConnection");
				StartCoroutine ("checkInternetConnection");
			} 
		}
	}
}
