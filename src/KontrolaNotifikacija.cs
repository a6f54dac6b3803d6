using UnityEngine;
using System.Collections.Generic;
using System;
using System.Xml;
using System.Text;
using ArabicSupport;

/// <summary>
/// Zakazuje lokalne notifikacije na osnovu stanja avatara i ostalih dogadjaja u igri
/// </summary>
public class KontrolaNotifikacija : MonoBehaviour {

    //Kontrola energija :
    public KontrolaEnergija kontrolEnergija;

    //Ostali Skriptovi
    public DecorDnevna livingControll;
    public DecorKuhinja kitchenControll;
    public DecorKupatilo bathroomControll;
    public DecorSpavaca bedroomControll;
    public DressCharacter characterControll;
    public MagazinesKontroler magKontroler;

    //Trenutne energije u sobama, Potrebne za Notifikacije
    private float energijaSpavacaSoba;
    private int energijaDnevnaSoba;
    private int energijaKuhinjaSoba;
    private int energijaKupatiloSoba;

    //Trenutne vrednosti Cistoce, Potrebne za Notifikacije
    private int trenutnaVrednostCistoce;
    private int trenutnaVrednostCistoceZuba;

    //Vreme potrebno za smanjenje ili povecanje Raspolozenja 
    //(koliko je potrebno da se jedna nota vrati ili smanji)
    private int sekundeZaSmanjenjeSpavaca;
    private int sekundeZaPovecanjeSpavaca;
    private int sekundeZaSmanjenjeDnevna;
    private int sekundeZaSmanjenjeKuhinja;
    private int sekundeZaSmanjenjeCistoce;
    private int sekundeZaSmanjenjeZubi;

    private float vremeZabrane = 900;
    private int brojacNotif2 = 0;
    private int vremePrve2=0;
    private int brojacNotif = 0;
    private int vremePrve = 0;

    private Emojis emojisInstance;

	void Start () {
		emojisInstance=gameObject.GetComponent<Emojis>();//prvo instancira
	}

    /// <summary>
    /// Zakazuje Sve Notifikacije
    /// </summary>
    public void ZakaziSveNotifikacije()
    {
        //Preuzimaju se potrebni parametre
        energijaDnevnaSoba = kontrolEnergija.VratiEnergijuDnevna();
        energijaKuhinjaSoba = kontrolEnergija.VratiEnergijuKuhinja();
        energijaKupatiloSoba = kontrolEnergija.VratiEnergijuKupatilo();
        energijaSpavacaSoba = kontrolEnergija.VratiEnergijuSpavaca();
        trenutnaVrednostCistoce = kontrolEnergija.VratiEnergijuCistoce();
        trenutnaVrednostCistoceZuba = kontrolEnergija.VratiEnergijuCistoceZuba();
        sekundeZaSmanjenjeSpavaca = kontrolEnergija.VratiSekundeSmanjenjeSpavaca();
        sekundeZaPovecanjeSpavaca = kontrolEnergija.VratiSekundePovecanjeSpavaca();
        sekundeZaSmanjenjeDnevna = kontrolEnergija.VratiSekundeSmanjenjeDnevna();
        sekundeZaSmanjenjeKuhinja = kontrolEnergija.VratiSekundeSmanjenjeKuhinja();
        sekundeZaSmanjenjeCistoce = kontrolEnergija.VratiSekundeSmanjenjeKupatilo();
        sekundeZaSmanjenjeZubi = kontrolEnergija.VratiSekundeSmanjenjeKupatilo();
        Debug.Log("Da Li Mogu Notif : " + Konstante.moguNotifikacije);
        Debug.Log("Notif dozvoljene : " + Konstante.notifDozvojene);

        ObrishiStareNotifikacije();

        if (Konstante.moguNotifikacije && Konstante.notifDozvojene)
        {
            //Calls
            ZakaziNotifikacije();
            ZakaziNotifikacijuZaDveNedelje();
            ZakaziNotifikacijuZaMesecDana();
            ZakaziNotifikacijuZaDesetDana();
            ZakaziNotifikacijuStvari();
            ZakaziNotifikacijuSpecialOffer();
            ZakaziZaDailyBonus();
            ZakaziZaFotoSesiju();
        }
    }

    /// <summary>
    /// Flow metoda za ispis finalne notifikacije ubacuje id notifikacije i za koje vreme se treba zakazati
    /// Kod koji ispisuje u JAV-i 
    /// </summary>
    private void ZakaziFinalnuNotifikacijuBezUslova(int notifId,int zaKojeVreme, int idNotifikacije)
    {
        if (zaKojeVreme < 60)
        {
            zaKojeVreme += 60;
        }
        if ( brojacNotif2 > 0 &&  Math.Abs(zaKojeVreme - vremePrve2)<1800)// da se notifikacije dele najmanje 30 minuta
        {
            Debug.Log("Dodaj po pola sata za notif: " + notifId + " v: " + zaKojeVreme);
            zaKojeVreme = zaKojeVreme + 1800;
           
        }
        else
        {
            vremePrve2 = zaKojeVreme;
        }
        string notifString = "";
        string trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
        TextAsset mytxtData;
        mytxtData = (TextAsset)Resources.Load(
            "Lokalizacija/Notifikacije/" + trenutniJezik);

        XmlDocument xmlDoc = new XmlDocument();//doc is xmlasset

        xmlDoc.LoadXml(mytxtData.ToString());
        XmlNode nodes = xmlDoc.FirstChild;
        notifString = nodes.ChildNodes[notifId].InnerText;
        if (trenutniJezik == "Arapski")
        {
            notifString = ArabicFixer.Fix(notifString);
        }
        
        notifString=emojisInstance.VratiEmotikonePreNotifikacije(notifId)+ notifString+ emojisInstance.VratiEmotikonePosleNotifikacije(notifId);// dodaje nove emojije u notifikacije
        Debug.Log("ZakazujeBezUslova: " + notifString + " sa id:" + idNotifikacije + " za: " + zaKojeVreme);
        
#if UNITY_EDITOR
#elif UNITY_ANDROID
        using (AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject ajo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
              
                ajo.Call("NotifikacijaStandardna", notifString, idNotifikacije, zaKojeVreme);
            }
        }
#endif
       
        brojacNotif2++;

    }

    /// <summary>
    /// Flow metoda za ispis finalne notifikacije ubacuje id notifikacije i za koje vreme se treba zakazati
    /// Na osnovu vremena kada je potrebno zakazati notifikaciju zakazuje se ukoliko je u opsegu vremena u koje se 
    /// mogu prikazati notifikacije.
    /// Kod koji ispisuje u JAV-i 
    /// </summary>
    private void ZakaziFinalnuNotifikaciju(int notifId, int zaKojeVreme, int idNotifikacije)
    {
            if (zaKojeVreme < 60)
            {
                zaKojeVreme += 60;
            }
            if (brojacNotif > 0 && Math.Abs(zaKojeVreme - vremePrve) < 1800)// da se notifikacije dele najmanje 30 minuta
            {
                Debug.Log("Dodaj po pola sata za notif: " + notifId + " v: " + zaKojeVreme);
                zaKojeVreme = zaKojeVreme + 1800;

            }
            else
            {
                vremePrve = zaKojeVreme;

            } 

            string notifString = "";
        string trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
        TextAsset mytxtData;
        mytxtData = (TextAsset)Resources.Load(
            "Lokalizacija/Notifikacije/" + trenutniJezik);

        XmlDocument xmlDoc = new XmlDocument();//doc is xmlasset

        xmlDoc.LoadXml(mytxtData.ToString());
        XmlNode nodes = xmlDoc.FirstChild;
        notifString = nodes.ChildNodes[notifId].InnerText;
        if (trenutniJezik == "Arapski")
        {
            notifString = ArabicFixer.Fix(notifString);

        }
        notifString = emojisInstance.VratiEmotikonePreNotifikacije(notifId) + notifString + emojisInstance.VratiEmotikonePosleNotifikacije(notifId);// dodaje nove emojije u notifikacije
               

        DateTime zakazanoVreme = VratiVremeNotifikacije(zaKojeVreme);//vreme koje smo konvertovali na osnovu zaVreme
        if (zakazanoVreme.Hour > 21)
        {
            zakazanoVreme = zakazanoVreme.AddHours(24 - zakazanoVreme.Hour);
            zakazanoVreme = zakazanoVreme.AddHours(9);
        }
        else if (zakazanoVreme.Hour < 9)
        {
            zakazanoVreme = zakazanoVreme.AddHours(9 - zakazanoVreme.Hour);
        }
        int zakazanoViseVremena = (int)(zakazanoVreme.Subtract(DateTime.Now)).TotalSeconds;

        Debug.Log("ZakazujeSaUslovom: " + notifString + " sa id:" + idNotifikacije + " za: " + zakazanoViseVremena);
#if UNITY_EDITOR
#elif UNITY_ANDROID
        using (AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject ajo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                ajo.Call("NotifikacijaStandardna", notifString, idNotifikacije, zakazanoViseVremena);
            }
        }
#endif
        brojacNotif++;
      }

    /// <summary>
    /// Metoda koja iz prosledjenog vremena dobija Datum kada je potrebno zakazati notifikaciju
    /// </summary>
    private DateTime VratiVremeNotifikacije(int zaKojeVreme)
    {
         DateTime zakazanoVreme;
        if (!PlayerPrefs.HasKey("ZabranaNotifikacije"))
        {

            //Zato sto je vrednost u PlayerPrefsu nije prazna vrednost, nego vreme koliko notifikacije nisu zakazane
            //Zabrana notifikacija mora prestati nakon trenutnog vremena + XXX sekundi da bi se zakazala nova notifikacija a sve ostale zabranjene
            DateTime zabranaNotif = DateTime.Now.AddSeconds(zaKojeVreme + vremeZabrane);
            DateTime zakazanoVremeZaNotif = DateTime.Now.AddSeconds(zaKojeVreme);
            zakazanoVreme = zakazanoVremeZaNotif;
            PlayerPrefs.SetString("ZabranaNotifikacije", zabranaNotif.ToBinary().ToString());
            PlayerPrefs.SetString("VremeNotifikacije", zakazanoVremeZaNotif.ToBinary().ToString());
        }
        else
        {
            //Ukoliko zabran notifikacija nije istekla onda Ubacije koji je prosledjeni vreme potrebno dodati trenutnom vremenu
            //i time se dobija novo vreme (zakazanoVremeZaNotif)
            long ulazakNotifikacijeUInt64 = Convert.ToInt64(PlayerPrefs.GetString("ZabranaNotifikacije", DateTime.Now.ToBinary().ToString()));
            DateTime zabranaNotifikacije = DateTime.FromBinary(ulazakNotifikacijeUInt64);

            TimeSpan uslovSekunde = new TimeSpan(0);

            long ulazakNoveNotifikacijeUInt64 = Convert.ToInt64(PlayerPrefs.GetString("VremeUlazaNotifikacije", DateTime.Now.ToBinary().ToString()));
            DateTime ulaznoVremeZaNotif = DateTime.FromBinary(ulazakNoveNotifikacijeUInt64);

            long staroVremeZaZakazivanje = Convert.ToInt64(PlayerPrefs.GetString("VremeNotifikacije", DateTime.Now.ToBinary().ToString()));
            DateTime starotVremeZaNotif = DateTime.FromBinary(staroVremeZaZakazivanje);


            //ukoliko je staro vreme jos uvek u toku za zakazivanje onda se setuje novo
            if (ulazakNoveNotifikacijeUInt64 < staroVremeZaZakazivanje)
            {
                DateTime zabranaNotif = DateTime.Now.AddSeconds(zaKojeVreme + vremeZabrane);

                PlayerPrefs.SetString("ZabranaNotifikacije", zabranaNotif.ToBinary().ToString());
                DateTime zakazanoVremeZaNotif = DateTime.Now.AddSeconds(zaKojeVreme);
                zakazanoVreme = zakazanoVremeZaNotif;
                PlayerPrefs.SetString("VremeNotifikacije", zakazanoVremeZaNotif.ToBinary().ToString());
            }
            else
            {

                TimeSpan razlikaSekundi = zabranaNotifikacije.Subtract(DateTime.Now.AddSeconds(zaKojeVreme));

                if (razlikaSekundi < uslovSekunde)
                {

                    //Zabrana istice pre zakazanog vremena pa se postavlja nova zabrana od zakazanog vremena
                    DateTime zabranaNotif = DateTime.Now.AddSeconds(zaKojeVreme + vremeZabrane);

                    PlayerPrefs.SetString("ZabranaNotifikacije", zabranaNotif.ToBinary().ToString());
                    DateTime zakazanoVremeZaNotif = DateTime.Now.AddSeconds(zaKojeVreme);
                    zakazanoVreme = zakazanoVremeZaNotif;
                    PlayerPrefs.SetString("VremeNotifikacije", zakazanoVremeZaNotif.ToBinary().ToString());

                }
                else
                {//Zabrana je jos aktivna pa se notifikacija zakazuje za kraj zabrane

                    //novo vreme za zabranu notifikacije ce biti staroVreme+ vremeZabrane
                    DateTime zabranaNotif = zabranaNotifikacije.AddSeconds(vremeZabrane);
                    PlayerPrefs.SetString("ZabranaNotifikacije", zabranaNotif.ToBinary().ToString());

                    //NOVO VREME KOJE JE PREUZETO IZA KOGA TREBA ZAKAZATI NOTIFIKACIJU na osnovu utrosenog vremena
                    DateTime zakazanoVremeZaNotif = zabranaNotifikacije;
                    zakazanoVreme = zakazanoVremeZaNotif;
                    PlayerPrefs.SetString("VremeNotifikacije", zakazanoVremeZaNotif.ToBinary().ToString());
                }

            }
        }

        return (zakazanoVreme );

    }

    private void ZakaziNotifikacije()
    {
        //Prva na koji se klicka
        if (Konstante.spavaAvatar)
        {
            ZakaziNotifikacijuSpavacaSobaSpava();
        }
        else
        {
           //Druga na osnovu toga koji je prioritet u zavisnosti od pokazatelja

            #region racuanje minimalne notife

            int vremePraznjenjaDnevna = energijaDnevnaSoba * sekundeZaSmanjenjeDnevna;
            int vremePraznjenjaKuhinja = energijaKuhinjaSoba * sekundeZaSmanjenjeKuhinja;
            int vremePraznjenjaPrljav = trenutnaVrednostCistoce * sekundeZaSmanjenjeCistoce;
            int vremePraznjenjaZubi = trenutnaVrednostCistoceZuba * sekundeZaSmanjenjeZubi;
            float vremePraznjenjaSpavaca = energijaSpavacaSoba * sekundeZaSmanjenjeSpavaca;

            vremePraznjenjaSpavaca = (vremePraznjenjaSpavaca < 0) ? 0 : vremePraznjenjaSpavaca;
            vremePraznjenjaDnevna = (vremePraznjenjaDnevna < 0) ? 0 : vremePraznjenjaDnevna;
            vremePraznjenjaKuhinja = (vremePraznjenjaKuhinja < 0) ? 0 : vremePraznjenjaKuhinja;
            vremePraznjenjaPrljav = (vremePraznjenjaPrljav < 0) ? 0 : vremePraznjenjaPrljav;
            vremePraznjenjaZubi = (vremePraznjenjaZubi < 0) ? 0 : vremePraznjenjaZubi;
            #endregion

            Debug.Log("Vreme Praznjenja Spavaca "+ vremePraznjenjaSpavaca);
            Debug.Log("Vreme Praznjenja Dnevna "+ vremePraznjenjaDnevna);
            Debug.Log("Vreme Praznjenja Kuhinja "+ vremePraznjenjaKuhinja);
            Debug.Log("Vreme Praznjenja Prljav "+ vremePraznjenjaPrljav);
            Debug.Log("Vreme Praznjenja Zubi "+ vremePraznjenjaZubi);

            if (vremePraznjenjaSpavaca <= vremePraznjenjaDnevna && vremePraznjenjaSpavaca <= vremePraznjenjaKuhinja && vremePraznjenjaSpavaca <= vremePraznjenjaPrljav && vremePraznjenjaSpavaca <= vremePraznjenjaZubi)
            {
                //Ukoliko je vreme smanjena spavca najmanje
                ZakaziNotifikacijuSpavacaSobaNeSpava();
            }
            else if (vremePraznjenjaKuhinja <= vremePraznjenjaSpavaca && vremePraznjenjaKuhinja <= vremePraznjenjaZubi && vremePraznjenjaKuhinja <= vremePraznjenjaDnevna && vremePraznjenjaKuhinja <= vremePraznjenjaPrljav)
            {
                //Ukoliko je vreme gladan vreme najmanje
                ZakaziNotifikacijuKuhinja();
            }
            else if (vremePraznjenjaDnevna <= vremePraznjenjaSpavaca && vremePraznjenjaDnevna <= vremePraznjenjaZubi && vremePraznjenjaDnevna <= vremePraznjenjaKuhinja && vremePraznjenjaDnevna <= vremePraznjenjaPrljav)
            {
                //Ukoliko je vreme dosadno vreme najmanje
                ZakaziNotifikacijuDnevnaSoba();
            }
            else if (vremePraznjenjaPrljav <= vremePraznjenjaSpavaca && vremePraznjenjaPrljav <= vremePraznjenjaZubi && vremePraznjenjaPrljav <= vremePraznjenjaKuhinja && vremePraznjenjaPrljav <= vremePraznjenjaDnevna)
            {
                //Ukoliko je vreme prljav vreme najmanje
                ZakaziNotifikacijuKadJePrljav();
            }
            else if (vremePraznjenjaZubi <= vremePraznjenjaSpavaca && vremePraznjenjaZubi <= vremePraznjenjaDnevna && vremePraznjenjaZubi <= vremePraznjenjaKuhinja && vremePraznjenjaZubi <= vremePraznjenjaPrljav)
            {
                //Ukoliko je vreme prljav zubi vreme najmanje
                ZakaziNotifikacijuKadSuPrljaviZubi();
            }
        }

    }
    /// <summary>
    /// Zakazuje Notifikaciju za cistocu Zuba
    /// </summary>
    private void ZakaziNotifikacijuKadSuPrljaviZubi()
    {
        int zaKojeVreme = trenutnaVrednostCistoceZuba * sekundeZaSmanjenjeZubi;

        if (zaKojeVreme < 0)
        {
            zaKojeVreme = 0;
        }
        int trenutnoVreme = DateTime.Now.Hour;

        if ((trenutnoVreme + (zaKojeVreme / 3600) >= 22) || (trenutnoVreme + (zaKojeVreme / 3600) <= 8))
        {
            if (trenutnoVreme < 9)
            {
                zaKojeVreme = (32400 - ((trenutnoVreme * 3600) + (DateTime.Now.Minute * 60) + DateTime.Now.Second));
            }
            else
            {
                zaKojeVreme = (32400 + (86400 - ((trenutnoVreme * 3600) + (DateTime.Now.Minute * 60) + DateTime.Now.Second)));
            }
        }

        int setFunkcionalnostRand = UnityEngine.Random.Range(0, 2);
        switch (setFunkcionalnostRand)
        {
            case 0:
                ZakaziFinalnuNotifikaciju(14, zaKojeVreme, 109);
                break;
            case 1:
                ZakaziFinalnuNotifikaciju(15, zaKojeVreme, 109);
                break;
        }
    }

    /// <summary>
    /// Zakazuje Notifikaciju za Cistocu u osnovi
    /// </summary>
    /// 
    private void ZakaziNotifikacijuKadJePrljav()
    {
        int zaKojeVreme = trenutnaVrednostCistoce * sekundeZaSmanjenjeCistoce;

        if (zaKojeVreme < 0)
        {
            zaKojeVreme = 0;
        }
        int trenutnoVreme = DateTime.Now.Hour;

        if ((trenutnoVreme + (zaKojeVreme / 3600) >= 22) || (trenutnoVreme + (zaKojeVreme / 3600) <= 8))
        {
            if (trenutnoVreme < 9)
            {
                zaKojeVreme = (32400 - ((trenutnoVreme * 3600) + (DateTime.Now.Minute * 60) + DateTime.Now.Second));
            }
            else
            {
                zaKojeVreme = (32400 + (86400 - ((trenutnoVreme * 3600) + (DateTime.Now.Minute * 60) + DateTime.Now.Second)));
            }
        }

        int setFunkcionalnostRand = UnityEngine.Random.Range(0, 2);
        switch (setFunkcionalnostRand)
        {
            case 0:
                ZakaziFinalnuNotifikaciju(16, zaKojeVreme, 112);
                break;
            case 1:
                ZakaziFinalnuNotifikaciju(17, zaKojeVreme, 112);
                break;

        }
    }

    /// <summary>
    /// Zakazuje Notifikaciju za spavaca sobu ukoliko se iskljuci
    /// </summary>
    private void ZakaziNotifikacijuSpavacaSobaSpava()
    {
        int zaKojeVreme = (100 - (int)energijaSpavacaSoba) * sekundeZaPovecanjeSpavaca;
        int trenutnoVreme = DateTime.Now.Hour;

        if ((trenutnoVreme + (zaKojeVreme / 3600) >= 22) || (trenutnoVreme + (zaKojeVreme / 3600) <= 8))
        {
            if (trenutnoVreme < 9)
            {
                zaKojeVreme = (32400 - ((trenutnoVreme * 3600) + (DateTime.Now.Minute * 60) + DateTime.Now.Second));
            }
            else
            {
                zaKojeVreme = (32400 + (86400 - ((trenutnoVreme * 3600) + (DateTime.Now.Minute * 60) + DateTime.Now.Second)));
            }
        }

        int setFunkcionalnostRand = UnityEngine.Random.Range(0, 2);
        switch (setFunkcionalnostRand)
        {
            case 0:
                ZakaziFinalnuNotifikaciju(9, zaKojeVreme, 106);
                break;
            case 1:
                ZakaziFinalnuNotifikaciju(10, zaKojeVreme, 106);
            break;

        }
    }

    /// <summary>
    /// Zakazuje Notifikaciju za spavacu sobu ukoliko se cak i ne iskljuci
    /// </summary>
    private void ZakaziNotifikacijuSpavacaSobaNeSpava()
    {
        int zaKojeVreme = (int)energijaSpavacaSoba * sekundeZaSmanjenjeSpavaca;
        if (zaKojeVreme < 0)
        {
            zaKojeVreme = 0;
        }
        int trenutnoVreme = DateTime.Now.Hour;

        if ((trenutnoVreme + (zaKojeVreme / 3600) >= 22) || (trenutnoVreme + (zaKojeVreme / 3600) <= 8))
        {
            if (trenutnoVreme < 9)
            {
                zaKojeVreme = (32400 - ((trenutnoVreme * 3600) + (DateTime.Now.Minute * 60) + DateTime.Now.Second));
            }
            else
            {
                zaKojeVreme = (32400 + (86400 - ((trenutnoVreme * 3600) + (DateTime.Now.Minute * 60) + DateTime.Now.Second)));
            }
        }
        int setFunkcionalnostRand = UnityEngine.Random.Range(0, 2);
        switch (setFunkcionalnostRand)
        {
            case 0:
                ZakaziFinalnuNotifikaciju(7, zaKojeVreme, 105);
                break;
            case 1:
                ZakaziFinalnuNotifikaciju(8, zaKojeVreme, 105);
                break;
        }
    }

    /// <summary>
    /// Zakazuje Notifikaciju za kuhinju sobu 
    /// </summary>
    private void ZakaziNotifikacijuKuhinja()
    {
            int zaKojeVreme = energijaKuhinjaSoba * sekundeZaSmanjenjeKuhinja;

        if (zaKojeVreme < 0)
        {
            zaKojeVreme = 0;
        }


        int trenutnoVreme = DateTime.Now.Hour;

        if ((trenutnoVreme + (zaKojeVreme / 3600) >= 22) || (trenutnoVreme + (zaKojeVreme / 3600) <= 8))
        {
            if (trenutnoVreme < 9)
            {
                zaKojeVreme = (32400 - ((trenutnoVreme * 3600) + (DateTime.Now.Minute * 60) + DateTime.Now.Second));
            }
            else
            {
                zaKojeVreme = (32400 + (86400 - ((trenutnoVreme * 3600) + (DateTime.Now.Minute * 60) + DateTime.Now.Second)));
            }
        }


        int setFunkcionalnostRand = UnityEngine.Random.Range(0, 2);
        switch (setFunkcionalnostRand)
        {
            case 0:
                ZakaziFinalnuNotifikaciju(5, zaKojeVreme, 104);
                break;
            case 1:
                ZakaziFinalnuNotifikaciju(6, zaKojeVreme, 104);
                break;
        }

    }

    /// <summary>
    /// Zakazuje Notifikaciju za dnevnu sobu 
    /// </summary>
    private void ZakaziNotifikacijuDnevnaSoba()
    {
        int zaKojeVreme = energijaDnevnaSoba * sekundeZaSmanjenjeDnevna;

        if (zaKojeVreme < 0)
        {
            zaKojeVreme = 0;
        }

        int trenutnoVreme = DateTime.Now.Hour;

        if ((trenutnoVreme + (zaKojeVreme / 3600) >= 22) || (trenutnoVreme + (zaKojeVreme / 3600) <= 8))
        {
            if (trenutnoVreme < 9)
            {
                zaKojeVreme = (32400 - ((trenutnoVreme * 3600) + (DateTime.Now.Minute * 60) + DateTime.Now.Second));
            }
            else
            {
                zaKojeVreme = (32400 + (86400 - ((trenutnoVreme * 3600) + (DateTime.Now.Minute * 60) + DateTime.Now.Second)));
            }
        }

        int setFunkcionalnostRand = UnityEngine.Random.Range(1, 5);
        switch (setFunkcionalnostRand)
        {
            case 1:
                ZakaziNotifikacijuMiniGames(zaKojeVreme);
                break;
            case 2:
                ZakaziNotifikacijuSpinTheWheel(zaKojeVreme);
                break;
            case 3:
                ZakaziNotifikacijuNailSalon(zaKojeVreme);
                break;
            case 4:
                ZakaziNotifikacijuMakeUp(zaKojeVreme);
                break;
        }
    }

    /// <summary>
    /// Zakazuje notifikaciju za stvari prikazuje se ako ima neseen stvari na layeru
    /// </summary>
    private void ZakaziNotifikacijuStvari()
    {
        //Prvo se prolazi kroz sve da se vidi da li ima bar jedan item koji nije seen u nekoj od soba

        bool imaStvari = false;

        //Dnevna soba
        List<int> kategorije = livingControll.GetCategoryIndecesAndElementsNumberForUnseenElements();
        for (int i = 0; i < kategorije.Count; i++)
        {
            if (kategorije[i] > 0)
                imaStvari = true;
        }

        //Kuhinja
        List<int> kategorijeKitchen = kitchenControll.GetCategoryIndecesAndElementsNumberForUnseenElements();
        for (int i = 0; i < kategorijeKitchen.Count; i++)
        {
            if (kategorijeKitchen[i] > 0)
                imaStvari = true;
        }

        //Kupatilo
        List<int> kategorijeBathroom = bathroomControll.GetCategoryIndecesAndElementsNumberForUnseenElements();
        for (int i = 0; i < kategorijeBathroom.Count; i++)
        {
            if (kategorijeBathroom[i] > 0)
                imaStvari = true;
        }

        //Spavaca
        List<int> kategorijeBedroom = bedroomControll.GetCategoryIndecesAndElementsNumberForUnseenElements();
        for (int i = 0; i < kategorijeBedroom.Count; i++)
        {
            if (kategorijeBedroom[i] > 0)
                imaStvari = true;
        }

        //Oblacenje lika
        List<int> kategorijeCharacter = characterControll.GetCategoryIndecesAndElementsNumberForUnseenElements();
        for (int i = 0; i < kategorijeCharacter.Count; i++)
        {
            if (kategorijeCharacter[i] > 0)
                imaStvari = true;
        }

        if (imaStvari)
        {
            int zaKojeVreme = 600;
            if (VremeIzmedjuDveNotif("Stvari", 23))
            {
                ZakaziFinalnuNotifikaciju(13, zaKojeVreme, 108);
            }
            else
            {
                zaKojeVreme = zaKojeVreme + 86400; // za sutra
                ZakaziFinalnuNotifikaciju(13, zaKojeVreme, 108);
            }
        }
    }

    /// <summary>
    /// Zakazuje notifikaciju za special offer
    /// </summary>
    private void ZakaziNotifikacijuSpecialOffer()
    {
        if (Konstante.prikaziSpecial)
        {
            int zaKojeVreme = 130;
            if (VremeIzmedjuDveNotif("SpecialOffer", 23))
            {
                int setFunkcionalnostRand = UnityEngine.Random.Range(0, 2);
                switch (setFunkcionalnostRand)
                {
                    case 0:
                        ZakaziFinalnuNotifikacijuBezUslova(11, zaKojeVreme, 107);
                        break;
                    case 1:
                        ZakaziFinalnuNotifikacijuBezUslova(12, zaKojeVreme, 107);
                        break;
                }
            }
            else
            {
                Debug.Log("Vec je bila notif za special offer");
            }
        }
        else
        {
            //Zakazati za petak:
            DateTime trenutnoVreme = DateTime.Now;
            DateTime zaboraviVreme = GetNextWeekday(DayOfWeek.Friday);
            TimeSpan interval = zaboraviVreme.Subtract(trenutnoVreme);
            int wait = (int)interval.TotalSeconds;
            Debug.Log("Zakazuje special offer unapred: " + wait);

            int setFunkcionalnostRand = UnityEngine.Random.Range(0, 2);
            switch (setFunkcionalnostRand)
            {
                case 0:
                    ZakaziFinalnuNotifikaciju(11, wait, 107);
                    break;
                case 1:
                    ZakaziFinalnuNotifikaciju(12, wait, 107);
                    break;
            }
        }
    }

    private DateTime GetNextWeekday(DayOfWeek day)
    {

        DateTime result = DateTime.Now;
        while (result.DayOfWeek != day)
            result = result.AddDays(1);
        DateTime result23H = new DateTime(result.Year, result.Month, result.Day, 23, 59, 59);
        return result23H;
    }


    /// <summary>
    /// Zakazuje notifikacije za minigeme
    /// </summary>
    private void ZakaziNotifikacijuMiniGames(int vreme)
    {
        int zaKojeVreme = vreme;

        int setFunkcionalnostRand = UnityEngine.Random.Range(0, 2);
        switch (setFunkcionalnostRand)
        {
            case 0:
                ZakaziFinalnuNotifikaciju(18, zaKojeVreme, 113);
                break;
            case 1:
                ZakaziFinalnuNotifikaciju(19, zaKojeVreme, 113);
                break;
        }
    }
    /// <summary>
    /// Zakazuje notifikacije za spin the weel
    /// </summary>
    private void ZakaziNotifikacijuSpinTheWheel(int vreme)
    {
        int zaKojeVreme = vreme;

        int setFunkcionalnostRand = UnityEngine.Random.Range(0, 2);
        switch (setFunkcionalnostRand)
        {
            case 0:
                ZakaziFinalnuNotifikaciju(24, zaKojeVreme, 118);
                break;
            case 1:
                ZakaziFinalnuNotifikaciju(25, zaKojeVreme, 118);
                break;

        }
    }
    /// <summary>
    /// Zakazuje notifikacije za nail salon
    /// </summary>
    private void ZakaziNotifikacijuNailSalon(int vreme)
    {
        int zaKojeVreme = vreme;

        int setFunkcionalnostRand = UnityEngine.Random.Range(0, 2);
        switch (setFunkcionalnostRand)
        {
            case 0:
                ZakaziFinalnuNotifikaciju(26, zaKojeVreme, 119);
                break;
            case 1:
                ZakaziFinalnuNotifikaciju(27, zaKojeVreme, 119);
                break;

        }
    }
    /// <summary>
    /// Zakazuje notifikacije za make up
    /// </summary>
    private void ZakaziNotifikacijuMakeUp(int vreme)
    {
        int zaKojeVreme = vreme;

        int setFunkcionalnostRand = UnityEngine.Random.Range(0, 2);
        switch (setFunkcionalnostRand)
        {
            case 0:
                ZakaziFinalnuNotifikaciju(28, zaKojeVreme, 120);
                break;
            case 1:
                ZakaziFinalnuNotifikaciju(29, zaKojeVreme, 120);
                break;

        }
    }

    /// <summary>
    /// Zakazuje notifikaciju zaboravila si nas
    /// </summary>
    private void ZakaziNotifikacijuZaDveNedelje()
    {
        int zaKojeVreme = 1209600; //za 14 dana

        int setFunkcionalnostRand = UnityEngine.Random.Range(0, 2);
        switch (setFunkcionalnostRand)
        {
            case 0:
                ZakaziFinalnuNotifikacijuBezUslova(1, zaKojeVreme, 102);
                break;
            case 1:
                ZakaziFinalnuNotifikacijuBezUslova(2, zaKojeVreme, 102);
                break;
        }
    }


    /// <summary>
    /// Zakazuje Notifikaciju za mesec dana kada se ziri svako u igri
    /// </summary>
    private void ZakaziNotifikacijuZaMesecDana()
    {
        int zaKojeVreme = 2592000; //za 30 dana

        int setFunkcionalnostRand = UnityEngine.Random.Range(0, 2);
        switch (setFunkcionalnostRand)
        {
            case 0:
                ZakaziFinalnuNotifikacijuBezUslova(3, zaKojeVreme, 103);
                break;
            case 1:
                ZakaziFinalnuNotifikacijuBezUslova(4, zaKojeVreme, 103);
                break;
        }
    }

    /// <summary>
    /// Zakazuje Notifikaciju koja ne ide prva vec druga zakazuje za 10 dana
    /// </summary>
    private void ZakaziNotifikacijuZaDesetDana()
    {
        int zaKojeVreme = 864000; //za 10 dana

        int setFunkcionalnostRand = UnityEngine.Random.Range(0, 2);
        ZakaziFinalnuNotifikacijuBezUslova(0, zaKojeVreme, 101);
    }


    /// <summary>
    /// Zakazuje Notifikaciju za Daily bonus kad se menja redosled
    /// </summary>
    private void ZakaziZaDailyBonus()
    {
        DateTime trenutnoVreme = DateTime.Now;
        long binaryTime = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeDnevniZadatak", (DateTime.Now.ToBinary().ToString())));
        DateTime ooldDate = DateTime.FromBinary(binaryTime);
        TimeSpan roznicaVremena = trenutnoVreme.Subtract(ooldDate);
        int sati;
        int setBroj;

        //Integer that will store the time until the call will be executed 
        int wait = 0;

        if (Konstante.dnevniBonustest)
        {
            sati = roznicaVremena.Minutes;
            sati = (24 - sati);
            wait = (sati) * 60 + 20;
        }
        else
        {
            sati = ((int)roznicaVremena.TotalHours);
            sati = (24 - sati);
            wait = (((sati) * 60) * 60) + 20;
        }
        if (wait < 0)// ovaj broj 20 govori da notifikacija sledi bonus minimum 20sec kasnije
        {
            return;
        }

             
                     ZakaziFinalnuNotifikaciju(30, wait, 121);
        
    }
    /// <summary>
    /// Zakazuje Notifikaciju za fotosesiju
    /// </summary>
    private void ZakaziZaFotoSesiju()
    {
        int wait = (int)magKontroler.VratiVremeDoOtkljucavanjaMagazina();
        Debug.Log("Vreme otkljucavanja Magazina: " + wait);
        if (wait < 0)
        {
            return;
        }
        wait = wait + 120;

        int setFunkcionalnostRand = UnityEngine.Random.Range(0, 3);
        switch (setFunkcionalnostRand)
        {
            case 0:
                ZakaziFinalnuNotifikaciju(31, wait, 122);
                break;
            case 1:
                ZakaziFinalnuNotifikaciju(32, wait, 122);
                break;
            case 2:
                ZakaziFinalnuNotifikaciju(33, wait, 122);
                break;
        }

    }


    /// <summary>
    /// Obrisi Stare notifikacije
    /// </summary>
    /// 

    public void ObrishiStareNotifikacije()
    {
       if (GameObject.Find("Komunikacija") != null)
        GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtkaziNotifikacije(); 
    }

    /// <summary>
    /// Ova metoda se koristi da  se setuje za koju notut je potrebno da postavi notifikaciju
    /// </summary>
    private void SetujVremeKadJeNotifZakazana(string arg)
    {
        PlayerPrefs.SetString("VremeKadJeNotifZakazana"+arg, DateTime.Now.ToBinary().ToString());
    }


    /// <summary>
    /// Ova metoda se koristi da se proveri da li je prosla potrebna razlika u satima potrebna da se opet zakazu notifikacije sa istim tekstom
    /// </summary>
    private bool VremeIzmedjuDveNotif(string arg,int vreme)
    {
        DateTime trenutnoVreme = DateTime.Now;
        long binaryTime = Convert.ToInt64(PlayerPrefs.GetString("VremeKadJeNotifZakazana"+arg, (DateTime.Now.ToBinary().ToString())));
        DateTime ooldDate = DateTime.FromBinary(binaryTime);
        TimeSpan roznicaVremena = trenutnoVreme.Subtract(ooldDate);
        int sati = ((int)roznicaVremena.TotalHours);

        if (sati > vreme || !PlayerPrefs.HasKey("VremeKadJeNotifZakazana"+arg))
        {
            SetujVremeKadJeNotifZakazana(arg);
            return true;
        }
        return false;
    }
    public string DecodeFromUtf8(string utf8String)
    {
        // copy the string as UTF-8 bytes.
        byte[] utf8Bytes = new byte[utf8String.Length];
        for (int i = 0; i < utf8String.Length; ++i)
        {
            utf8Bytes[i] = (byte)utf8String[i];
        }

        return Encoding.UTF8.GetString(utf8Bytes, 0, utf8Bytes.Length);
    }
}
