using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using System.Security.Cryptography;

using System.Text;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;


#if UNITY_IOS
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using ArabicSupport;
#endif
using UnityEngine.SceneManagement;
using Firebase.Database;



public class Komunikacija : MonoBehaviour {


	bool poceoUcitavanjeScene = false;
	bool pauza = false;

	public GameObject loader;

    public Texture2D watermark;


    [Header("Samo za iOS")]
    public GameObject mikrofonEkran;

    private bool upaliMikrofon = false;

    public static bool inicijalnoProsao2 = false;

    public GameObject nativeAdInterstitial;
    public GameObject nativeAdInterstitialDialog;



    private float vremeZadnjePrikazaReklame = -100;

    private string tipVidea;


    public static bool pozvanInApp = false;

    public GPlaySkripta gplaySkripta;


    private int brojFajlova = 1;
    private int brojNadjenih = 0;

    void Start ()
	{

		DontDestroyOnLoad (gameObject);

		SceneManager.sceneLoaded += ucitanaScena;
			
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		OtkaziNotifikacije ();

        pauza = true;

        pozvanInApp = false;


        PodesiNaPocetku ();

		ProveriNet ();

		ProveraDozvola ();



        if (!PlayerPrefs.HasKey("BlokirajReklame"))
        {
            PodesiPutanjeZaNativeAd();
            PodesiPutanjeZaNativeAdMiniGames();
            PodesiPutanjeZaNativeAdLista();
            PodesiPutanjeZaNativeAdInterstitial();
        }



        Invoke ("UcitajGlavnuScenuIzUnity",3);


		PozoviEclipse ("PokrenutUnityZaPaljenjeIgre","ssss");

	}
		

	public static bool inicijalnoProsao = false;

	void ucitanaScena(Scene level, LoadSceneMode mode)
	{
		
		if (level.buildIndex == 2 && inicijalnoProsao == false) 
		{
			ProveriVideoReklame ("sss");
			inicijalnoProsao = true;

            Debug.Log("_________________------------Sigurno je Ucitana Scena: ------------_______________" +level.buildIndex);

			PozoviEclipse ("UcitanaGlavnaScena","ssss");
		}
        else if (level.buildIndex == 1 && inicijalnoProsao2 == false)
        {
            inicijalnoProsao2 = true;
            RazneFunkcije("UcitajNativeADObican", false);
        }
       

    }



	public void PodesiZaTestiranje(string arg)
	{
		if(arg == "pare")
		{
			PlayerPrefs.SetInt ("brojKoina", 100000);
			PlayerPrefs.SetInt ("brojDijamanata",10000);
		}
		else if (arg == "levelUpNaDugme")
		{
			Konstante.omoguciLevelUpNaDugme = true;
		}
		else if (arg == "dnevniBonus")
        {
			Konstante.dnevniBonustest = true;
		}
        else if (arg == "upaliFacebook")
        {
            Konstante.ugasiFacebook = false;
        }
        else if (arg == "sedamDanaTest")
        {
            Konstante.sedamDanaTest = true;
        }

    }

	public void PodesavamABTest(string arg)
	{
	}
		

	public void PodesiZaIphoneX(string arg)
	{
		Konstante.iphoneX = true;
	}

	public void PodesiKojuSobuUpaliti(string arg)
	{
        if (arg == "dnevnaSoba")
        {
            Konstante.upaliDnevnuSobuIzNotif = true;
        }
        else if (arg == "kuhinjaSoba")
        {
            Konstante.upaliKuhinjuSobuIzNotif = true;
        }
        else if (arg == "kupatiloSoba")
        {
            Konstante.upaliKupatiloobuIzNotif = true;
        }
        else if (arg == "spavacaSoba")
        {
            Konstante.upaliSpavacuSobuIzNotif = true;
        }

        Debug.Log("Upali Sobu Iz Notifikacija: " + arg);

    }

	void UcitajGlavnuScenuIzUnity()
	{
		if (poceoUcitavanjeScene == false) 
		{
			Debug.Log ("***************** UcitajGlavnuScenuIzUnity *************** ");
			PodesiJezik ("Engleski");
			UpaliIgru ("sadsa");
		}
	}

	public void PodesiRateDijalog(string arg)
	{
		if (arg == "moze") {
			Konstante.noviRateDijalog = true;
		} else {
			Konstante.noviRateDijalog = false;
		}
	}

	public void PrikaziMic(string arg)
	{
		poceoUcitavanjeScene = true;
		if (arg == "prikazi") {
			upaliMikrofon = true;
		} else {
			upaliMikrofon = false;
		}
	}

	public void PrikaziMicGlavnaScena(string arg)
	{
		poceoUcitavanjeScene = true;
		if (arg == "prikazi") {
			Konstante.upaliMikrofonGlavnaScena = true;
		} else {
			Konstante.upaliMikrofonGlavnaScena = false;
		}
		Debug.Log ("__________________ MIkrofon Glavna Scena ____________ "+Konstante.upaliMikrofonGlavnaScena);
	}

	public void PodesiJezik(string jezik)
	{
        poceoUcitavanjeScene = true;
		Debug.Log ("***************** PODESSAVAM JEZIK IZ ECLIPSA *************** "+jezik);


		if (!PlayerPrefs.HasKey ("jezik")) {
			PlayerPrefs.SetString ("jezik", jezik);
		}

	}

	public void TrenutnaVerzijaIgre(string arg)
	{
		int pom = int.Parse (arg);
		Konstante.trenutnaVerzijaIgre = pom;

	}


	public void UpaliIgru(string pom)
	{

		poceoUcitavanjeScene = true;
		Konstante.moguNotifikacije = true;
        
		if(pom == "pali")
		{
			if (PlayerPrefs.GetInt ("Sesija") != 1) {
				Konstante.upaliVolumeEkran = true;
			} else {
				Konstante.upaliVolumeEkran = false;
			}


		}else{
			Konstante.upaliVolumeEkran = false;
		}

		Debug.Log ("***************** PALIM LOADER IZ ECLIPSA***************");

		loader.SetActive (true);
	}


	private void PodesiNaPocetku()
	{
		Debug.Log("***************** PODESSAVAM NA POCETKU ***************");
		int pom = PlayerPrefs.GetInt ("Sesija", 0);
		int posle = pom;
		posle = pom + 1;
		PlayerPrefs.SetInt ("Sesija",posle);

		if (PlayerPrefs.HasKey ("PrviPut") == false) {

			PlayerPrefs.SetString ("PrviPut","sad");
			PlayerPrefs.SetInt ("TrenutniLevel",1);
			PlayerPrefs.SetInt ("MuzikaOn",1);
			PlayerPrefs.SetInt ("NotificationOn",1);

			PlayerPrefs.SetString ("PrvoPaljenjeIgre",DateTime.Now.ToBinary().ToString())	;



            DateTime foo = DateTime.Now;
            string danas = foo.ToShortDateString();
            PlayerPrefs.SetString("datumRodjenja", danas);


            PlayerPrefs.SetInt ("brojKoina",3000);
			PlayerPrefs.SetInt ("brojDijamanata",150);
            PlayerPrefs.SetString("OstavljenDaSpava", "ne");


        } else {
		}



		if (PlayerPrefs.HasKey ("bubuljiceVremePrviPut") == false) {
			PlayerPrefs.SetString ("bubuljiceVremePrviPut","sss");
			PlayerPrefs.SetString ("StaroVremeBubuljice",DateTime.Now.ToBinary().ToString())	;
		}

	}
		
	private void ProveraDozvola()
	{
		if (PlayerPrefs.GetInt ("NotificationOn", 1) == 1) {
			Konstante.notifDozvojene = true;
		} else {
			Konstante.notifDozvojene = false;
		}

		if (PlayerPrefs.GetInt ("MuzikaOn",1) == 1) {
			AudioListener.volume = 1;
			Konstante.muzika = true;
		} else {
			AudioListener.volume = 0;
			Konstante.muzika = false;
		}

	}
		


	public void Prikazan_Chartboost(string pom)
	{
		if(pom == "prikazan")
			Konstante.Chartboost = true;
		else
			Konstante.Chartboost = false;
	}

	public void SkloniChartboost()
	{
		Debug.Log ("SkloniChartboost Komunikacija ");
		PozoviEclipse ("SkloniChartboost", "sss");

	}


	public void PrikaziInterstitalReklamu(string arg)
	{
        if (!PlayerPrefs.HasKey("BlokirajReklame"))
        {

          

            if (VremenskaBlokadaReklama())
            {
                Debug.Log("Reklame iz Unitija sa arg: " + arg);
                Konstante.moguNotifikacije = false;

                if (ProveriDaLiImaNativeInterstitial())
                {
                    PrikazaoInterstitialReklamu("sss");

                    int pom = UnityEngine.Random.Range(0, 100);

                    if (pom > 50)
                    {
                        nativeAdInterstitialDialog.SetActive(false);
                        nativeAdInterstitial.SetActive(true);
                    }
                    else
                    {
                        nativeAdInterstitial.SetActive(false);
                        nativeAdInterstitialDialog.SetActive(true);
                    }
                }
                else
                {
                    PozoviEclipse("Reklame", arg);
                }
            }
            else
            {
                Debug.Log("Blokirane Reklame u Uniti zbog vremena: " + arg);
            }
        }
        else
        {
            Debug.Log("Blokirane Reklame u Uniti sa arg: " + arg);
        }
	}

	public void PrikazaoInterstitialReklamu(string arg)
	{
		vremeZadnjePrikazaReklame = Time.realtimeSinceStartup;
	}

	private bool VremenskaBlokadaReklama()
	{
		float sadasnjeVreme = Time.realtimeSinceStartup;
        
        if (sadasnjeVreme - vremeZadnjePrikazaReklame > 30)
        {
            return true;
        }
		

		return false;
	}
	public void VratiDaMoguNotif()
	{
		Konstante.moguNotifikacije = true;
	}

    private bool ProveriDaLiImaNativeInterstitial()
    {
        if (Konstante.imaNativeAdInterstitial == true && !string.IsNullOrEmpty(Konstante.adtitleInterstitial) && !string.IsNullOrEmpty(Konstante.adCalltoActionInterstitial) && !string.IsNullOrEmpty(Konstante.adDescriptionInterstitial))
        {
            return true;
        }
        return false;
    }

	public void ProveriVideoReklame(string arg)
	{
		
		PozoviEclipse ("ProveraVideoReklama",arg);

	}
	public void ProverioVideoReklame(string arg)
	{
		if (arg == "ima") {
			Konstante.imaVideoReklame = true;
		} else {
			Konstante.imaVideoReklame = false;
		}
	}


	public void PustiVideoReklame(string arg)
	{
        tipVidea = arg;
        if (arg == "minigames")
        {
            Konstante.pustenVideoMiniIgre = true;
        }


		Konstante.moguNotifikacije = false;
		PozoviEclipse ("PustiVideoReklame",arg);
	}

	public void OdgledaoVideoReklame(string arg)
	{
        if (tipVidea == "hrana")
        {
            if (GameObject.Find("9ShopFrizideriSviEkran") != null)
            {
                GameObject.Find("9ShopFrizideriSviEkran").GetComponent<FoodShop>().OdgledaoVideoZaHranu();
            }
            LogujFlurryDogadjaj("odgledao_video_za_hranu");
        }
        else if (tipVidea == "dressup")
        {
            if (GameObject.Find("10ChangeDressUp") != null)
            {
                GameObject.Find("10ChangeDressUp").GetComponent<DressUpSoba>().OdgledaoVideoZaDressUp();
            }
        }
        else if (tipVidea == "skipsleep")
        {
            if (GameObject.Find("3SobaSpavaca") != null)
            {
                GameObject.Find("3SobaSpavaca").GetComponent<SpavacaSoba>().SkipovaoSpavanjeNaDugme(100);
            }
            LogujFlurryDogadjaj("skip_sleep_spavacasoba_uspesno");
        }
        else if (tipVidea == "odeca")
        {
            if (GameObject.Find("14.Photo Sesija Soba") != null)
            {
                GameObject.Find("14.Photo Sesija Soba").GetComponent<PhotoSesionSoba>().OdgledaoVideoZaOdecu();
            }
        }
        else if (tipVidea == "shop")
        {
            if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().UpaliTocakSreceDijalog();

            }
            if(Konstante.coinsShop)
            {
                LogujFlurryDogadjaj("rewarded_video_coins_shop");
            }
            else
            {
                LogujFlurryDogadjaj("rewarded_video_diamonds_shop");
            }
            
        }
        else if (tipVidea == "tocakSrece")
        {
            if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().UpaliTocakSreceDijalog();
            }
             LogujFlurryDogadjaj("spin_again_u_luckyspin_ekranu");

        }
        else if (tipVidea == "kutija")
        {
            if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().UpaliTocakSreceDijalog();
            }
            LogujFlurryDogadjaj("rewarded_video_kutija");
        }
        else if (tipVidea == "dugme")
        {
            Konstante.pustenVideoNaKutiju = true;
            if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().UpaliTocakSreceDijalog();
            }
            LogujFlurryDogadjaj("rewarded_video_dugme");
        }
        else if (tipVidea == "levelUP")
        {
            if (GameObject.Find("33.LevelUpDijalog") != null)
            {
                GameObject.Find("33.LevelUpDijalog").GetComponent<LevelUpEkran>().OdgledaoVideoZaLevelUp();
            }
            LogujFlurryDogadjaj("rewarded_video_doublecoins_levelup");
        }
        else if(tipVidea =="totiredDijalog")
        {
            if (GameObject.Find("9.ToTiredDialog") != null)
            {
                GameObject.Find("9.ToTiredDialog").GetComponent<ToTiredDijalog>().OdgledaoVideoToTired();
            }
            LogujFlurryDogadjaj("skip_sleep_dijalog_u_minigames");
        }

        if (Application.loadedLevel == 6)
        {
            if (GameObject.Find("MenuFailed") != null)
            {
                GameObject.Find("MenuFailed").SendMessage("OdgledaoVideoConncet");
            }
            LogujFlurryDogadjaj("odgledan_video_za_doublecoins_diamondsplash");
        }
        else if (Application.loadedLevel == 8)
        {
            if (GameObject.Find("TowerHolder") != null)
            {
                GameObject.Find("TowerHolder").SendMessage("OdgledaoVideoTower");
            }
            LogujFlurryDogadjaj("odgledan_video_za_doublecoins_towerbuilder");
        }
        else if (Application.loadedLevel == 11)
        {
            if (GameObject.Find("StackJumpHolder") != null)
            {
                GameObject.Find("StackJumpHolder").SendMessage("OdgledaoVideoStackJump");
            }
            LogujFlurryDogadjaj("odgledan_video_za_doublecoins_stackjump");
        }

    }


    public void UgasiZvukZaVideoReklame(string arg)
	{
		if (Konstante.muzika)
			AudioListener.volume = 0;
	}

	public void UpaliZvukZaVideoReklame(string arg)
	{
		if (Konstante.muzika)
			AudioListener.volume = 1;
	}


	public void CenaSpecialOfferCoini(string arg)
	{
		Konstante.cenaSpecialOfferC = arg;
	}
	public void PaketKoini1(string arg)
	{
		Konstante.paketC1 = arg;
	}
	public void PaketKoini2(string arg)
	{
		Konstante.paketC2 = arg;
	}
	public void PaketKoini3(string arg)
	{
		Konstante.paketC3 = arg;
	}
	public void PaketKoini4(string arg)
	{
		Konstante.paketC4 = arg;
	}
	public void PaketKoini5(string arg)
	{
		Konstante.paketC5 = arg;
	}

	public void CenaSpecialOfferDijamanti(string arg)
	{
		Konstante.cenaSpecialOfferD = arg;
	}
	public void PaketDijamanti1(string arg)
	{
		Konstante.paketD1 = arg;
	}
	public void PaketDijamanti2(string arg)
	{
		Konstante.paketD2 = arg;
	}
	public void PaketDijamanti3(string arg)
	{
		Konstante.paketD3 = arg;
	}
	public void PaketDijamanti4(string arg)
	{
		Konstante.paketD4 = arg;
	}
	public void PaketDijamanti5(string arg)
	{
		Konstante.paketD5 = arg;
	}

	public void InAppKupovina(string arg)
	{
		Konstante.moguNotifikacije = false;
		pozvanInApp = true;

		PozoviEclipse ("KupiConsumableInApp",arg);
	}

	public void KupioInApp(string arg)
	{
        PlayerPrefs.SetString("BlokirajReklame", "sss");

        float cena = 0;

		if (arg == "SpecialOfferKoini") {

			if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane> ().PodesiRewardDijalog (Konstante.dobitakCoinShop[0], true);
			}
			if (GameObject.Find ("CoinsControler") != null) {
				GameObject.Find ("CoinsControler").GetComponent<CoinsKontroler> ().PovecajBrojKoina (Konstante.dobitakCoinShop[0]);
			}
			if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane> ().UpaliRewardDijalog ();
			}

			if (Konstante.pokreceSpecialOfferSaDugmeta == true) {
				Konstante.pokreceSpecialOfferSaDugmeta = false;
				LogujFlurryDogadjaj ("kupio_specialloffer_sadugmeta");
			} else if (Konstante.pokreceSpecialOfferSaDijaloga == true) {
				Konstante.pokreceSpecialOfferSaDijaloga = false;
				LogujFlurryDogadjaj ("kupio_specialoffer_izdijaloga");
			}else if(Konstante.pokreceSpecialOfferIzShopa == true)
            {
                Konstante.pokreceSpecialOfferIzShopa = false;
                LogujFlurryDogadjaj("kupio_speciaoffer_izshopa");
            }
            cena = 4.99f;
        }
        else if (arg == "SpecialOfferDijamanti") {

			if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane> ().PodesiRewardDijalog (Konstante.dobitakDiamondsShop[0], false);
			}
			if (GameObject.Find ("CoinsControler") != null) {
				GameObject.Find ("CoinsControler").GetComponent<CoinsKontroler> ().PovecajBrojDijamanata (Konstante.dobitakDiamondsShop[0]);
			}
			if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane> ().UpaliRewardDijalog ();
			}
			if (GameObject.Find ("SpecialOfferKontroler") != null) {
				GameObject.Find ("SpecialOfferKontroler").GetComponent<SpecialOfferKontroler> ().KupioSpecialOfferUgasiDugme ();

			}

			PlayerPrefs.SetString ("KupioSpecialOfferDijamanti", DateTime.Now.ToBinary ().ToString ());

            LogujFlurryDogadjaj("kupio_speciaoffer_izshopa");
            cena = 4.99f;
        }

		else if (arg == "PaketKoini1") {

			if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane> ().PodesiRewardDijalog (Konstante.dobitakCoinShop[2], true);
			}
			if (GameObject.Find ("CoinsControler") != null) {
				GameObject.Find ("CoinsControler").GetComponent<CoinsKontroler> ().PovecajBrojKoina (Konstante.dobitakCoinShop[2]);
			}
			if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane> ().UpaliRewardDijalog ();
			}
            cena = 1.99f;

        } 
		else if (arg == "PaketDijamtni1") {

			if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane> ().PodesiRewardDijalog (Konstante.dobitakDiamondsShop[2], false);
			}
			if (GameObject.Find ("CoinsControler") != null) {
				GameObject.Find ("CoinsControler").GetComponent<CoinsKontroler> ().PovecajBrojDijamanata (Konstante.dobitakDiamondsShop[2]);
			}
			if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane> ().UpaliRewardDijalog ();
			}

			LogujFlurryDogadjaj ("bought_handfullofdiamonds_for2USD");
        
        cena = 1.99f;
		}

		else if (arg == "PaketKoini2") {

			if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane> ().PodesiRewardDijalog (Konstante.dobitakCoinShop[3], true);
			}
			if (GameObject.Find ("CoinsControler") != null) {
				GameObject.Find ("CoinsControler").GetComponent<CoinsKontroler> ().PovecajBrojKoina (Konstante.dobitakCoinShop[3]);
			}
			if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane> ().UpaliRewardDijalog ();
			}

			cena = 4.99f;
        }
		else if (arg == "PaketDijamtni2") {

			if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane> ().PodesiRewardDijalog (Konstante.dobitakDiamondsShop[3], false);
			}
			if (GameObject.Find ("CoinsControler") != null) {
				GameObject.Find ("CoinsControler").GetComponent<CoinsKontroler> ().PovecajBrojDijamanata (Konstante.dobitakDiamondsShop[3]);
			}
			if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane> ().UpaliRewardDijalog ();
			}
			LogujFlurryDogadjaj ("bought_pileofdiamonds_for_5USD");

			cena = 4.99f;
        }
        
		else if (arg == "PaketKoini3") {

			if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane> ().PodesiRewardDijalog (Konstante.dobitakCoinShop[4], true);
			}
			if (GameObject.Find ("CoinsControler") != null) {
				GameObject.Find ("CoinsControler").GetComponent<CoinsKontroler> ().PovecajBrojKoina (Konstante.dobitakCoinShop[4]);
			}
			if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane> ().UpaliRewardDijalog ();
			}

			cena = 9.99f;
        }
		else if (arg == "PaketDijamtni3") {

			if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane> ().PodesiRewardDijalog (Konstante.dobitakDiamondsShop[4], false);
			}
			if (GameObject.Find ("CoinsControler") != null) {
				GameObject.Find ("CoinsControler").GetComponent<CoinsKontroler> ().PovecajBrojDijamanata (Konstante.dobitakDiamondsShop[4]);
			}
			if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane> ().UpaliRewardDijalog ();
			}
			LogujFlurryDogadjaj ("bought_bagofdiamonds_for_10_USD");
			cena = 9.99f;
        }
        
        else if (arg == "PaketKoini4") {

			if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane> ().PodesiRewardDijalog (Konstante.dobitakCoinShop[5], true);
			}
			if (GameObject.Find ("CoinsControler") != null) {
				GameObject.Find ("CoinsControler").GetComponent<CoinsKontroler> ().PovecajBrojKoina (Konstante.dobitakCoinShop[5]);
			}
			if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane> ().UpaliRewardDijalog ();
			}
			cena = 19.99f;
        }
		else if (arg == "PaketDijamtni4") {

			if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane> ().PodesiRewardDijalog (Konstante.dobitakDiamondsShop[5], false);
			}
			if (GameObject.Find ("CoinsControler") != null) {
				GameObject.Find ("CoinsControler").GetComponent<CoinsKontroler> ().PovecajBrojDijamanata (Konstante.dobitakDiamondsShop[5]);
			}
			if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane> ().UpaliRewardDijalog ();
			}
			LogujFlurryDogadjaj ("bought_briefcaseofdiamonds_for_20_USD");
        
			cena = 19.99f;
        }

		else if (arg == "PaketKoini5") {

			if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane> ().PodesiRewardDijalog (Konstante.dobitakCoinShop[6], true);
			}
			if (GameObject.Find ("CoinsControler") != null) {
				GameObject.Find ("CoinsControler").GetComponent<CoinsKontroler> ().PovecajBrojKoina (Konstante.dobitakCoinShop[6]);
			}
			if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane> ().UpaliRewardDijalog ();
			}
			cena = 49.99f;
        }
		else if (arg == "PaketDijamtni5") {

			if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane> ().PodesiRewardDijalog (Konstante.dobitakDiamondsShop[6], false);
			}
			if (GameObject.Find ("CoinsControler") != null) {
				GameObject.Find ("CoinsControler").GetComponent<CoinsKontroler> ().PovecajBrojDijamanata (Konstante.dobitakDiamondsShop[6]);
			}
			if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane> ().UpaliRewardDijalog ();
			}
			LogujFlurryDogadjaj ("bought_suitcaseofdiamonds_for_50_USD");
			cena = 49.99f;
        }


        Dictionary<string, object> fbo = new Dictionary<string, object>();
        fbo["nazivInApp"] = arg;

      

    }
		

    #region ShareScreenshot



    public void AddWatermark(string path)
    {
    }

    #endregion

    #region Share



    public void FaceShareSlike(string arg)
	{
		Konstante.moguNotifikacije = false;

		PozoviEclipse ("ShareSlikeFB",arg);

    }

	public void TwitterShareSlike(string arg)
	{
		Konstante.moguNotifikacije = false;

		#if UNITY_EDITOR
		#elif UNITY_ANDROID
		using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				currentActivity.Call ("ShareSlikeTW",arg,PlayerPrefs.GetString("jezik","Engleski"));
			}
		}
		#endif
	}


	public void InstagramShareSlike(string arg)
	{
		Konstante.moguNotifikacije = false;

		PozoviEclipse ("ShareSlikeIN",arg);
    }

	public void DefaultShareSlike(string arg)
	{
		Konstante.moguNotifikacije = false;

		PozoviEclipse ("DefaultShareSlike",arg);

    }

	public void PodesiTekstZaShare(string arg)
	{
		if (arg == "saloni") {
			RazneFunkcije("ShareGalery2",true);
		} else {
			RazneFunkcije("ShareGalery1",true);
		}
	}
    #endregion

    public void OsveziGaleriju(string arg)
    {
        PozoviEclipse("OsveziGaleriju", arg);
    }

    public void UspesanFacebookShareShop(string arg)
    {
        if (GameObject.Find("2.SharePonude") != null)
        {
            GameObject.Find("2.SharePonude").GetComponent<SharePonudeDijalog>().UspesanFacebookShare();
        }
    }
    public void UspesanTwitterShareShop(string arg)
    {
        if (GameObject.Find("2.SharePonude") != null)
        {
            GameObject.Find("2.SharePonude").GetComponent<SharePonudeDijalog>().UspesanTwitterShare();
        }
    }
    public void UspesanInstaShareShop(string arg)
    {
        if (GameObject.Find("2.SharePonude") != null)
        {
            GameObject.Find("2.SharePonude").GetComponent<SharePonudeDijalog>().UspesanInstagramShare();
        }
    }
    public void UspesanDefaultShareShop(string arg)
    {
        if (GameObject.Find("2.SharePonude") != null)
        {
            GameObject.Find("2.SharePonude").GetComponent<SharePonudeDijalog>().UspesanDefaultShare();
        }
    }

    public void OnemoguciResume()
    {
        Konstante.moguNotifikacije = false;

        PozoviEclipse("OnemoguciResume", "sss");
    }


    // PlayGames
    public void OtvoriLeaderBoard(int arg)
    {
        gplaySkripta.ShowLeaderBoard(arg);
    }

    public void ScoreZaConnect(int arg)
    {
        Konstante.odigraoMiniIgricu = true;
        gplaySkripta.PublishScore(0,arg);
    }
    public void ScoreZaTower(int arg)
    {
        Konstante.odigraoMiniIgricu = true;
        gplaySkripta.PublishScore(1, arg);
    }
    public void ScoreZaStackJump(int arg)
    {
        Konstante.odigraoMiniIgricu = true;
        gplaySkripta.PublishScore(2, arg);
    }
    
    public void RazneFunkcije(string arg,bool moguNotif)
	{
		if (arg == "RateUS") {
			PlayerPrefs.SetString ("Rejtovao","sss");
		}


		Konstante.moguNotifikacije = moguNotif;

		if (arg == "NemaNetToast") {
			ProveriNet ();
		}

#if UNITY_EDITOR
#elif UNITY_ANDROID
		using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				currentActivity.Call ("RazneFunkcije",arg,PlayerPrefs.GetString("jezik","Engleski"));
			}
		}
#endif

	}

	public void OtkaziNotifikacije()
	{
		PozoviEclipse ("BrisiSveNotifikacije","sss");

    }

	public void Toastuj(string arg)
	{
		PozoviEclipse ("ToastujPoruku",arg);
	}


	public void LogujFlurryDogadjaj(string arg)
    {

        Debug.Log("flurry iz Unity: " +arg);

        
        PozoviEclipse ("LogujFlurryDogadjaj", arg);

    }


    public void ProveriNet()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            Konstante.ImaNet = true;
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            Konstante.ImaNet = true;
        }
        else if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Konstante.ImaNet = false;
        }
        else
        {
            Debug.Log(" NEMA NET ");
            Konstante.ImaNet = false;
        }
    }

	private void PozoviEclipse(string imeFunkcije, string parametar)
	{
#if UNITY_EDITOR
#elif UNITY_ANDROID

		using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				currentActivity.Call (imeFunkcije,parametar);
			}
		}

#endif
    }


	void OnApplicationPause(bool paused)
	{
		if (pauza && !paused)
		{
			StartCoroutine("ProveriInternetVisePutaPoslePauze");
			pozvanInApp = false;
			UpaliZvukZaVideoReklame("asdas");
		}
	}

	IEnumerator ProveriInternetVisePutaPoslePauze()
	{
		yield return new WaitForSeconds(1f);
		ProveriNet();
		yield return new WaitForSeconds(2f);
		ProveriNet();
		yield return new WaitForSeconds(1f);
		ProveriNet();
		yield return new WaitForSeconds(2f);
		ProveriNet();
		yield return new WaitForSeconds(1f);
		ProveriNet();
		yield return new WaitForSeconds(2f);
		ProveriNet();
		yield return new WaitForSeconds(1f);
		ProveriNet();
		yield return new WaitForSeconds(5f);
		ProveriNet();
	}


	public void OpenExtern( string bundleID){
        Konstante.moguNotifikacije = false;

        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");

        Debug.Log(" ********LaunchOtherApp ");

        AndroidJavaObject aplikacija = null;
        try
        {
             aplikacija = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleID);
             currentActivity.Call("startActivity", aplikacija);
        }
        catch (Exception e)
        {
            Debug.Log("exception" + e.Message);
        }
        finally
        {
            if (aplikacija != null) aplikacija.Dispose();
            packageManager.Dispose();
            currentActivity.Dispose();
            unityPlayer.Dispose();
        }
    }


    public void SnimiFajloveSaClauda()
    {

        StartCoroutine("ProveriPosleUcitavanja");
    }

    IEnumerator ProveriPosleUcitavanja()
    {
        yield return new WaitForSeconds(5f);

        ProveriBrojSnimljenihFajlova(); 
    }


    public void SnimljeniSuFajloviSaClauda(string arg)
    {
        ProveriBrojSnimljenihFajlova();
    }

    public void ProveriBrojSnimljenihFajlova()
    {
        brojFajlova = 1;
        brojNadjenih = 0;
        

        while (File.Exists(Application.persistentDataPath + "/playerInfo" + brojFajlova + ".dat"))
            {
                brojFajlova++;
                brojNadjenih++;
            }

        Debug.Log("Broj nadjenih fajlova je " + brojNadjenih);

        PlayerPrefs.SetInt("brojSacuvanihProgresa", brojNadjenih);
    }

    public void PozoviAutosave()
    { 

        
    }

    public void UspesnoSnimljenoNaClaud(string arg)
    {
        if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
        {
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UspesnoSnimljenoNaClaud");
        }
    }

    public void GreskaUSnimanju(string arg)
    {
        if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
        {
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("GreskaUSnimanjuNaClaud");
        }
    }

    public void NijeDostupanClaud(string arg)
    {
        if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
        {
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("ProveriNetIliClaud");
        }
    }

    #region Native Add

    public void SkloniNativeAd(string arg)
    {
    }

    public void OtvoriNativeAd()
	{
        RazneFunkcije("nativeAd", true);

		Debug.Log ("PozoviNative Ad u UNity");
	}


    private void PodesiPutanjeZaNativeAd()
    {
        if (!Directory.Exists(Application.persistentDataPath + "/NativeAdImage"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/NativeAdImage");
        }

        Texture2D endScreenshot = new Texture2D(256, 256, TextureFormat.RGB24, false);


        byte[] imageBytes = endScreenshot.EncodeToPNG();

        File.WriteAllBytes(Konstante.putanjaDoLogoa, imageBytes);


        PozoviEclipse("PodesiPutanjeZaNativeAd", Konstante.putanjaDoLogoa);

    }


	public void UcitanNativeAd(string arg)
	{
		if (arg == "ima") {
			Konstante.imaNativeAd = true;
		} else {
			Konstante.imaNativeAd = false;
		}
	}



	public void PodesiAdTitle(string arg)
	{
		Konstante.adtitle = arg;
	}
	public void PodesiCallToAction(string arg)
	{
		Konstante.adCalltoAction = arg; 
	}
	public void PodesiAdChoiceUrl(string arg)
	{
		Konstante.adAdChoiceUrl = arg;
	}
	public void PodesiDescription(string arg)
	{
		Konstante.adDescription = arg;
	}

	#endregion

	#region Native Add MiniGames

	public void OtvoriNativeAdMiniGames()
	{
        RazneFunkcije("nativeAdMiniGames", true);

		Debug.Log ("PozoviNative Ad MiniGames u UNity");
	}


    private void PodesiPutanjeZaNativeAdMiniGames()
    {
        if (!Directory.Exists(Application.persistentDataPath + "/NativeAdImageMiniGames"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/NativeAdImageMiniGames");
        }

        Texture2D endScreenshot = new Texture2D(256, 256, TextureFormat.RGB24, false);


        byte[] imageBytes = endScreenshot.EncodeToPNG();

        File.WriteAllBytes(Konstante.putanjaDoLogoaMiniGames, imageBytes);


        PozoviEclipse("PodesiPutanjeZaNativeAdMiniGames", Konstante.putanjaDoLogoaMiniGames);
    }


	public void UcitanNativeAdMiniGames(string arg)
	{
		
		if (arg == "ima") {
			Konstante.imaNativeAdMiniGames = true;
		} else {
			Konstante.imaNativeAdMiniGames = false;
		}
	}



	public void PodesiAdTitleMiniGames(string arg)
	{
		Konstante.adtitleMiniGames = arg;
	}
	public void PodesiCallToActionMiniGames(string arg)
	{
		Konstante.adCalltoActionMiniGames = arg; 
	}
	public void PodesiAdChoiceUrlMiniGames(string arg)
	{
		Konstante.adAdChoiceUrlMiniGames = arg;
	}
	public void PodesiDescriptionMiniGames(string arg)
	{
		Konstante.adDescriptionMiniGames = arg;
	}
	#endregion

	#region Native Add Lista

	public void OtvoriNativeAdLista()
	{
        RazneFunkcije("nativeAdLista", true);

		Debug.Log ("PozoviNative Ad Lista u UNity");
	}

    private void PodesiPutanjeZaNativeAdLista()
    {
        if (!Directory.Exists(Application.persistentDataPath + "/NativeAdImageLista"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/NativeAdImageLista");
        }

        Texture2D endScreenshot = new Texture2D(256, 256, TextureFormat.RGB24, false);


        byte[] imageBytes = endScreenshot.EncodeToPNG();

        File.WriteAllBytes(Konstante.putanjaDoLogoaLista, imageBytes);


        PozoviEclipse("PodesiPutanjeZaNativeAdLista", Konstante.putanjaDoLogoaLista);
    }



	public void UcitanNativeAdLista(string arg)
	{
		if (arg == "ima") {
			Konstante.imaNativeAdLista = true;
		} else {
			Konstante.imaNativeAdLista = false;
		}
	}


	public void PodesiAdTitleLista(string arg)
	{
		Konstante.adtitleLista = arg;
	}
	public void PodesiCallToActionLista(string arg)
	{
		Konstante.adCalltoActionLista = arg; 
	}
	public void PodesiAdChoiceUrlLista(string arg)
	{
		Konstante.adAdChoiceUrlLista = arg;
	}
	public void PodesiDescriptionLista(string arg)
	{
		Konstante.adDescriptionLista = arg;
	}
	#endregion


	#region Native Add Interstitial

    public void SkloniNativeAdInterstitial(string arg)
    {
    
    }

    public void OtvoriNativeAdInterstitial()
    {
        RazneFunkcije("nativeAdInterstitial", true);

        Debug.Log("PozoviNative Ad MiniGames u UNity");
    }


    private void PodesiPutanjeZaNativeAdInterstitial()
    {
		if (!Directory.Exists(Application.persistentDataPath + "/NativeInterstital"))
        {
			Directory.CreateDirectory(Application.persistentDataPath + "/NativeInterstital");
        }

        Texture2D endScreenshot = new Texture2D(256, 256, TextureFormat.RGB24, false);
        byte[] imageBytes = endScreenshot.EncodeToPNG();
        File.WriteAllBytes(Konstante.putanjaDoLogoaInterstitial, imageBytes);

        Texture2D pom = new Texture2D(2,2, TextureFormat.RGB24, false);
        byte[] imageBytes2 = pom.EncodeToPNG();
        File.WriteAllBytes(Konstante.putanjaDoSlikeInterstitial, imageBytes2); 

#if UNITY_EDITOR
#elif UNITY_ANDROID
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("PodesiPutanjeZaNativeAdInterstitial", Konstante.putanjaDoLogoaInterstitial, Konstante.putanjaDoSlikeInterstitial);
            }
        }
#endif
    }

    public void UcitajPonovoNativeAdInterstitial()
    {
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("PodesiPutanjeZaNativeAdInterstitial", Konstante.putanjaDoLogoaInterstitial, Konstante.putanjaDoSlikeInterstitial);
            }
        }
    }

    public void UcitanNativeAdInterstitial(string arg)
    {
        if (arg == "ima")
        {
            Konstante.imaNativeAdInterstitial = true;
        }
        else
        {
            Konstante.imaNativeAdInterstitial = false;
            Konstante.prikaziLogoAdInterstitial = false;
        }
    }

    public void LogoZaNativeInterstitial(string arg)
    {
        if (arg == "skloni")
        {
            Konstante.prikaziLogoAdInterstitial = false;
        }
        else
        {
            Konstante.prikaziLogoAdInterstitial = true;
        }
    }

    public void PodesiAdTitleInterstitial(string arg)
    {
        Konstante.adtitleInterstitial = arg;
    }
    public void PodesiCallToActionInterstitial(string arg)
    {
        Konstante.adCalltoActionInterstitial = arg;
    }
    public void PodesiAdChoiceUrlInterstitial(string arg)
    {
        Konstante.adAdChoiceUrlInterstitial = arg;
    }
    public void PodesiDescriptionInterstitial(string arg)
    {
        Konstante.adDescriptionInterstitial = arg;
    }
    #endregion

    #region AskForCode


    public void AskForCode(string arg)
    {
        string daPosaljemSwusim = ReturnAskForCodeTextShare();
        PozoviEclipse("AskFriendsForCode", daPosaljemSwusim);    
    }

    public void ShareCode(string arg)
    {
        string daPosaljemSwusim = ReturnShareCodeText();

        daPosaljemSwusim = daPosaljemSwusim.Replace("[CODE]", arg);
        PozoviEclipse("ShareMyCode", daPosaljemSwusim);

    }

    string ReturnShareCodeText()
    {
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");

        if (jezik == "Arapski")
        {
            return "مرحبا! هذا رمز لإلغاء قفل الصندوق المميز في القط المتكلم كيم: لعبة القط! [CODE]  استخدمه الآن، الرمز متاح لمدة ساعة فقط!  http://share.example/KimmySuperstar";
        }
        else if (jezik == "Kineski")
        {
            return "嘿！此处有个解锁会说话的吉米猫高级宝箱！[CODE]，现在使用它，仅在一小时内有效。 http://share.example/KimmySuperstar";
        }
        else if (jezik == "Hrvatski")
        {
            return "Hej! Evo koda za otključavanje Premium kovčega u igri Kimi Mačka Koja Priča. [CODE] Iskoristi ga odmah, biće aktivan samo 1 sat! http://share.example/KimmySuperstar";
        }
        else if (jezik == "Francuski")
        {
            return "Salut! Voici un code pour débloquer le Coffre Premium dans le jeu Puhuva Kissa Kimmy! [CODE] Utilisez-le maintenant, il ne sera actif que pendant 1 heure! http://share.example/KimmySuperstar";
        }
        else if (jezik == "Nemacki")
        {
            return "Hey! Hier ist ein Code, um die Prämiums-Kiste im Sprechende Katze Kimmy freizuschalten! [CODE] Verwende ihn jetzt, denn er wird nur für 1 Stunde aktiv sein! http://share.example/KimmySuperstar";
        }
        else if (jezik == "Indonezanski")
        {
            return "Hei! Berikut kode untuk membuka peti Premium dalam game Kucing Berbicara Kimmy [CODE] sekarang juga, karena kode ini hanya aktif untuk 1 jam saja! http://share.example/KimmySuperstar";
        }
        else if (jezik == "Malezijski")
        {
            return "Hai! Ini adalah kod untuk membuka kunci Peti premium dalam permainanKucing Berbicara Kimmy! [CODE] Gunakannya sekarang, ia hanya aktif selama 1 jam sahaja! http://share.example/KimmySuperstar";
        }
        else if (jezik == "Portugalski")
        {
            return "Olá! Aqui está um código para desbloquear a Arca Premium no jogo Gatinho Falante Kimmy! [CODE] Usa-o agora. Estará ativo apenas durante 1 hora! http://share.example/KimmySuperstar";
        }
        else if (jezik == "Ruski")
        {
            return "Эй! Вот код, который даст тебе Премиальный сундук в игре Говорящий Кот Кими! [CODE] Используй его сейчас, так как он будет активен всего 1 час! http://share.example/KimmySuperstar";
        }
        else if (jezik == "Srpski")
        {
            return "Ehej! Postoji kod za otključavanje Premijum kovčega u igri Macka Koja Prica Kimi! [CODE] Iskoristi ga sada, biće aktivan u narednih sat vremena! http://share.example/KimmySuperstar";
        }
        else if (jezik == "Spanski")
        {
            return "¡Oye! ¡Aquí tienes un código para desbloquear el Cofre premium en el juego de Gata Que Habla Kimmy! [CODE] Úsalo ya, ¡solo estará activo durante 1 hora! http://share.example/KimmySuperstar";
        }
        else if (jezik == "Tajlandski")
        {
            return "สวัสดี! นี่คือรหัสเพื่อปลดล็อกกล่องพรีเมียมในเกมเกมแมวพูดได้ Kimmy! [CODE] ใช้มันตอนนี้เลย เพราะมันจะสามารถใช้งานได้ภายในเวลา 1 ชั่วโมงเท่านั้น! http://share.example/KimmySuperstar";
        }
        else if (jezik == "Turski")
        {
            return "Selam, Konuşan Kedi Kimmy Premium sandığını açmak için kodun burada! [CODE] Şimdi kullan, sadece 1 saatliğine kullanılabilir olacak! http://share.example/KimmySuperstar";
        }
        else if (jezik == "Vijetnamski")
        {
            return "Xin chào! Đây là mã để mở khóa Ngực cao cấp trong trò chơi Con Mèo Biết Nói Kimmy [CODE] Sử dụng ngay, mã này sẽ chỉ có hiệu lực trong vòng 1 giờ! http://share.example/KimmySuperstar";
        }
        else
        {
            return "Hey! Here is a code to unlock the Premium chest in My Talking Cat Kimmy game! [CODE] Use it now, it will be active for only 1 hour! http://share.example/KimmySuperstar";
        }

    }

    string ReturnAskForCodeTextShare()
    {
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");

        if (jezik == "Arapski")
        {
            return "مرحبا شباب! أحتاج مساعدتك لفتح صندوق مميز في لعبة القط المتكلم كيم: لعبة القط. الرجاء ارسال لي الرمز، من فضلك؟ http://share.example/KimmySuperstar";
        }
        else if (jezik == "Kineski")
        {
            return "嘿，伙伴们!我需要您帮忙解锁会说话的吉米猫游戏中的高级宝箱。您能发送我代码吗？ http://share.example/KimmySuperstar";
        }
        else if (jezik == "Hrvatski")
        {
            return "Hej društvo! Potrebna mi je vaša pomoć da otključam Premium kovčeg u igri Kimi Mačka Koja Priča. Možete li mi poslati kod, molim vaaaas? http://share.example/KimmySuperstar";
        }
        else if (jezik == "Holandski")
        {
            return "Hoi allemaal! Ik heb jullie hulp nodig om de Extra kist in Pratende Kat Kimmy te ontsluiten. Kun je me alsjeblieft de code sturen? http://share.example/KimmySuperstar";
        }
        else if (jezik == "Francuski")
        {
            return "Salut les gars! J'ai besoin de votre aide pour débloquer le Coffre Premium dans le jeu Puhuva Kissa Kimmy. Pouvez-vous, s'il vous plaît, envoyez-moi le code? http://share.example/KimmySuperstar";
        }
        else if (jezik == "Nemacki")
        {
            return "Hey Leute! Ich brauche eure Hilfe, um  Prämium-Kiste in Sprechende Katze Kimmy freizuschalten. Könnt ihr mir bitte, bitteeee den Code schicken? http://share.example/KimmySuperstar";
        }
        else if (jezik == "Indonezanski")
        {
            return "Hai! Aku perlu bantuanmu untuk membuka Peti premium dalam game Kucing Berbicara Kimmy. Bisa tolongggg kirimi aku kodenya? http://share.example/KimmySuperstar";
        }
        else if (jezik == "Malezijski")
        {
            return "Hai! Saya perlukan bantuan anda untuk membuka kunci Premium Chest dalam permainan Kucing Berbicara Kimmy. Tolong hantarkan kod kepada saya, bolehhhhhhhh? http://share.example/KimmySuperstar";
        }
        else if (jezik == "Portugalski")
        {
            return "Olá gente! Preciso da vossa ajuda para desbloquear Arca Premium no jogo Gatinho Falante Kimmy. Podem enviar-me o código, por favor? http://share.example/KimmySuperstar";
        }
        else if (jezik == "Ruski")
        {
            return "Привет, ребята! Мне нужна ваша помощь, чтобы открыть Премиальный сундук в Говорящий Кот Кими игре. Не могли бы вы, пожалуйста, прислать мне код? Пожааалуйста. http://share.example/KimmySuperstar ";
        }
        else if (jezik == "Srpski")
        {
            return "Društvo, treba mi vaša pomoć da otključam Premijum kovčeg u igrici Macka Koja Prica Kimi. Je l' možete da mi pošaljete kod, mooooolim vas? http://share.example/KimmySuperstar";
        }
        else if (jezik == "Spanski")
        {
            return "¡Chicos! Necesito su ayuda para desbloquear Cofre premium en el juego Gata Que Habla Kimmy. ¿Por favoooor, me pueden mandar el código? http://share.example/KimmySuperstar";
        }
        else if (jezik == "Tajlandski")
        {
            return "สวัสดีทุกคน! ฉันต้องให้พวกเธอช่วยปลดล็อก กล่องพรีเมียม ในเกม เกมแมวพูดได้ Kimmy เธอช่วยส่งรหัสให้ฉันหน่อยได้ไหม ช่วยหน่อยน้าาาา http://share.example/KimmySuperstar";
        }
        else if (jezik == "Turski")
        {
            return "Selam arkadaşlar! Konuşan Kedi Kimmy içerisindeki Premium sandık eşyasını açmak için yardımınıza ihtiyacım var. Bana lütfen kodu gönderebilirmisiniz, lütfen? http://share.example/KimmySuperstar";
        }
        else if (jezik == "Vijetnamski")
        {
            return "Xin chào! Tôi cần bạn giúp để mở khoá Ngực cao cấp trong trò chơi Con Mèo Biết Nói Kimmy. Bạn có thể gửi mã cho tôi được không? http://share.example/KimmySuperstar";
        }
        else
        {
            return "Hey guys! I need your help to unlock the Premium chest in My Talking Cat Kimmy game. Can you please send me the code, pleaseeee? http://share.example/KimmySuperstar";
        }
    }

    #endregion


}
