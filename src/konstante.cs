using System.Collections.Generic;
using UnityEngine;
using Firebase.Database;
using Firebase;

//Skripta Konstante.cs koja sadrzi sve staticke promenljive u igri.
public class Konstante : MonoBehaviour 
{
    public static bool ImaNet = true;
   	//******* POZICIJA MODELA - SOBE *******
    public static Vector3 pozModela1 = new Vector3(0, 0.033f, -0.214f);
    public static Vector3 velModela1 = new Vector3(1.2f, 1.2f, 1.2f);
    public static Vector3 rotModela1 = new Vector3(5, -180, 0);

    //******* POZICIJA MODELA - KUHINJA *******
    public static Vector3 pozModelaKuh1 = new Vector3(0, 0.059f, 0.193f);
    public static Vector3 velModelaKuh1 = new Vector3(2.1f, 2.1f, 2.1f);
    public static Vector3 rotModelaKuh1 = new Vector3(5, -180, 0);

    //******* POZICIJA MODELA - KUPATILO *******
    public static Vector3 pozModelaKup1 = new Vector3(0.035f, 0.0165f, -0.117f);
    public static Vector3 velModelaKup1 = new Vector3(0.7f, 0.7f, 0.7f);
    public static Vector3 rotModelaKup1 = new Vector3(3, -180, 0);

    //******* POZICIJA MODELA - SPAVACA *******
    public static Vector3 pozModelaSpav1 = new Vector3(0.009f, -0.161f, 0.115f);
    public static Vector3 velModelaSpav1 = new Vector3(0.67f, 0.67f, 0.67f);
    public static Vector3 rotModelaSpav1 = new Vector3(-3, -180, 0);

    //******* POZICIJA MODELA - TUSIRANJE *******
    public static Vector3 pozModelaTusiranje1 = new Vector3(-0.057f, -0.055f, 0.011f);
    public static Vector3 velModelaTusiranje1 = new Vector3(0.74f, 0.74f, 0.74f);
    public static Vector3 rotModelaTusiranje1 = new Vector3(-7, -180, 0);

    //******* POZICIJA MODELA - Pranje Zuba *******
    public static Vector3 pozModelaPranjeZuba1 = new Vector3(100f, -28.4f, 8.2f);
    public static Vector3 velModelaPranjeZuba1 = new Vector3(83, 83, 83);
    public static Vector3 rotModelaPranjeZuba1 = new Vector3(0, -180, 0);

    //******* POZICIJA MODELA - DressUp *******
    public static Vector3 pozModelauDressUp = new Vector3(-0.014f, 0.049f, -0.214f);
    public static Vector3 velModelaDressUp = new Vector3(1.2f, 1.2f, 1.2f);
    public static Vector3 rotModelaDressUp = new Vector3(0, -180, 0);

    //******* POZICIJA MODELA - Foto Soba *******
    public static Vector3 pozModelauPhoto = new Vector3(0, 0.092f, -0.25f);
    public static Vector3 velModelaPhoto = new Vector3(0.55f, 0.55f, 0.55f);
    public static Vector3 rotModelaPhoto = new Vector3(9, -180, 0);
    public static Vector3 pozModelauPhotoUdaljena = new Vector3(-0.22f, 0.092f, -0.25f);
    public static Vector3 velModelaPhotoUdaljena = new Vector3(0.55f, 0.55f, 0.55f);
    public static Vector3 rotModelaPhotoUdaljena = new Vector3(0, 90, 0);

    //******* 6 ROBA *******
    public static char[] numpadFigures = new char[10] { '1', '2', '3', 'A', 'B', 'C', 'D', 'E', 'F', 'G' };
    public static bool prviPutNePodesavajSplash = true;
    public static int randomSplash = 0;
    
    public static int magazineLevel = 0;
    public static bool omoguciSlikanjeZaMagazin = false;
    public static bool fotoSobaAktivna = false;
    
    public static bool nemaViseMagazina = false;
    //******* LEVEL SYSTEM *******
    //LEVEL UP
    //Uzima level 
    public static int level = 1;
    public static int maksimalniLevel = 29;
    public static int moguceSminkanjeNivo = 1;
    public static int mogucManikirNivo = 1;
    public static bool Chartboost = false;
    /**************** DIALOZI */
    public static bool dialogActive = false;                                //false -> ne blokira se aud/anim   DEFAULT FALSE
    public static bool dialogOverDialogActive = false;                      //false -> ne blokira se aud/anim   DEFAULT FALSE
    /**************** FULLSCRRENS */
    public static bool fullScreenActive = false;                            //false -> ne blokira se aud/anim   DEFAULT FALSE

    public static bool zabranaKlika = false;                                //false -> DEFAULT FALSE

  

    /**************** LEVEL UP */
    public static bool poceoLevelUp = false;                                //false -> DEFAULT FALSE



    /**************** AVATAR BUBBLE SETUP */
    /* prvi delovi : mazanje avatara kada radis pranje tusiranje itd. */
    public static bool mazisAvatara = false;                                //false -> DEFAULT FALSE
    public static bool spavaAvatar = false;                                 //false -> DEFAULT FALSE
    public static bool aktivanBubble = false;                               //false -> DEFAULT FALSE

    /**************** Mini Igrice - glavne varijable koje kontrolisu tok igrice. */
    public static bool toTiredIzMiniGames = false;                          //false -> DEFAULT FALSE

    /**************** PUSH Notifikacije */
    public static bool moguNotifikacije = true;                            //true -> DEFAULT TRUE

    /**************** DOZVOLJENA NOTIFIKACIJA SETTINGS */
    public static bool notifDozvojene = true;                               //true -> DEFAULT TRUE

    /**************** MUZIKA SETTINGS */
    public static bool muzika = true;                                       //true -> DEFAULT TRUE

    /**************** ANDROID BACK BUTTON IN PRANJE ZUBA SOBA - ZA PRIKAZIVANJE CRYSTALS SHOP */
    public static bool aktivnaPranjeZubaSoba = false;                               //false -> DEFAULT FALSE           

    /**************** AKO KORISNIK ZELI DA I SAM UPALI VOLUME NA KORISNIKOVOM EKRANU */
    public static bool upaliVolumeEkran = false;                                    //false -> DEFAULT FALSE           

    /******************* IZ X POVRATAK NA GLAVNU SCENU */
    public static bool izMiniIgrica = false;                                        //false -> DEFAULT FALSE 

    public static bool upaliMikrofonGlavnaScena = false;                            //false -> DEFAULT FALSE 

    /**************** PRIKAZ SPECIAL OFFERA */
    public static bool prikaziSpecial = false;                                      //false -> DEFAULT FALSE       **OTKLJUCAVA DRUGI SPECIAL OFFFER PO APP STORE POLISI**    

    /**************** PRIKAZ SPECIAL OFFERA DIJALOGA - PRIKAZUJE SE DIJALOG - MOGUCNOST DA KORISNIK IDE U SHOP ILI ODBIJE ***/
    public static bool prikaziSpecialDijalogJednomPoSesiji = false;                 //false -> DEFAULT FALSE   

    /**************** PRIKAZ FACE LOGIN DIJALOGA  - PRIKAZUJE SE DIJALOG - MOGUCNOST DA KORISNIK IDE U SHOP ILI ODBIJE ***/
    public static bool prikaziFaceLogInDijalogJednomPoSesiji = false;               //false -> DEFAULT FALSE
    /**************** POKRECE SPECIAL OFFER SA KLIKOM NA LIKE DUGME */
    public static bool pokreceSpecialOfferSaDugmeta = false;                        //false -> DEFAULT FALSE

    /**************** POKRECE SPECIAL OFFER SA KLIKOM NA DA U LIKE DIJALOGU */
    public static bool pokreceSpecialOfferSaDijaloga = false;                       //false -> DEFAULT FALSE

    /**************** POKRECE SPECIAL OFFER IZ SHOPA */
    public static bool pokreceSpecialOfferIzShopa = false;                          //false -> DEFAULT FALSE

    /**************** DA LI IMA UPDATE VEZAN SA GOLD AND PLATINOM. TOGA SE SETUJE NA S3*/
    public static bool imaUpdate = false;                                           //false -> DEFAULT FALSE

    /**************** VODI KORISNIKA U AVATAR SETTINGS EKRAN IZ FOTO DISKA */
    public static bool settingsIzFotoSobe = false;                                  //false -> DEFAULT FALSE

    /**************** POKRECE SHOP IZ FRIZIDERA - DA VODI KORISNIKA IZ SHOPA U FRIZIDER NAZAD - USLOV ZA POJAVLJIVANJE KREDITA I SIPKE NAZAD */
    public static bool shopIzFrizidera = false;                                     //false -> DEFAULT FALSE

    /**************** POKRECE SHOP IZ DRESS UP SOBE */
    public static bool shopIzDressUp = false;                                       //false -> DEFAULT FALSE

    /**************** FACEBOOK BODY IZ MANIKIRA */
    public static bool BioUManikir = false;                                         //false -> DEFAULT FALSE

    /**************** POKRECE SHOP IZ MANIKIRA */
    public static bool upaliShopIzManikira = false;                                 //false -> DEFAULT FALSE

    /**************** POKRECE FACEBOOK CONNECT EKRAN IZ DRESS-UP SOBE */
    public static bool facebookEkranIzDressUp = false;                              //false -> DEFAULT FALSE

    /**************** POKRECE SEDAM DANA DIJALOG IZ DRESS-UP SOBE */
    public static bool sedamDanaDijalogIzDressUp = false;                           //false -> DEFAULT FALSE

    /**************** POKRECE KOD DIJALOG IZ DRESS-UP SOBE */
    public static bool kodSistemDijalogIzDressUp = false;                           //false -> DEFAULT FALSE

    /**************** POKRECE SMINKANJE EKRAN IZ DRESS-UP SOBE */
    public static bool sminkanjeIzDressUp = false;                                  //false -> DEFAULT FALSE

    /**************** POKRECE MANIKIR EKRAN IZ DRESS-UP SOBE */
    public static bool manikirIzDressUp = false;                                    //false -> DEFAULT FALSE

    /**************** POKRECE SPA SALON EKRAN - IZ DNEVNE SOBE BES SIPKE */
    public static bool spaSalonDirektno = false;                                    //false -> DEFAULT FALSE

    /**************** POKRECE SHOP IZ DNEVNE SOBE */
    public static bool shopIzDnevne = false;                                        //false -> DEFAULT FALSE

    /**************** POKRECE SHOP IZ KUHINJE SOBE */
    public static bool shopIzKuhinje = false;                                       //false -> DEFAULT FALSE

    /**************** POKRECE SHOP IZ KUPATILO SOBE */
    public static bool shopIzKupatila = false;                                      //false -> DEFAULT FALSE

    /**************** POKRECE SHOP IZ SPAVACE SOBE */
    public static bool shopIzSpavace = false;                                       //false -> DEFAULT FALSE

    /**************** POKRECE SHOP IZ LISTE MINI IGRICA */
    public static bool upaliShopIzListeMiniIgrica = false;                          //false -> DEFAULT FALSE

    /**************** POKRECE SHOP IZ SAVE EKRANA */
    public static bool shopIzSaveEkrana = false;                                    //false -> DEFAULT FALSE

    /**************** POKRECE SHOP LOAD EKRANA */
    public static bool shopIzLoadEkrana = false;                                    //false -> DEFAULT FALSE

    /**************** POKRECE VIDEO NA KLIK NA KUTIJU */
    public static bool pustenVideoNaKutiju = false;                                 //false -> DEFAULT FALSE

    /**************** POKRECE VIDEO NA KLIK NA MINI IGRICU */
    public static bool pustenVideoMiniIgre = false;                                 //false -> DEFAULT FALSE

    /**************** DA LI JE KORISNIK PROMENIO ODECU - PROMENJEN OUT FIT */
    public static bool promenioOutFit = false;                                 //false -> DEFAULT FALSE


    /**************** PRATI KROZ KOJU UNISTVU SOBU PRELAZI KORISNIK DA BI GA VRATILA U ISTU, AKO SE URADI NOTIFIKACIJA */
        public static bool dressUpSobaAktivna = false;
        public static bool tusiranjeSobaAktivna = false;
        public static bool upaliDnevnuSobuIzNotif = false;
        public static bool upaliKuhinjuSobuIzNotif = false;
        public static bool upaliKupatiloobuIzNotif = false;
        public static bool upaliSpavacuSobuIzNotif = false;
        public static int prethodnaSoba = 0;
    //*********END  IZ NOTIF

    //KOJA JE AKTIVNA SOBA TRENUTNO
    public static int kojaSoba = 0;
    //*********END  KOJA SOBA

    /**************** SCREEN SHOT EKRAN IZ SLIKANJA SA KAMEROM */
    public static bool screenShootEkranIzSlikanjaSaKamerom = false;                         //false -> DEFAULT FALSE





    /**************** BROJ KOINA I DIJAMANATA */
    public static int brojKoina = 100000;
    public static int brojDijamanata = 100;

    public static bool upravoSamUpaoIgru = true;

    //******* BOOLEANCI ZA NEEDS

    public static bool smorenJe = false;
    public static bool gladanJe = false;
    public static bool umoranJe = false;
    public static bool prljavJe = false;                                        //DEFAULT false
    public static bool prljaviZubi = false;                                     //DEFAULT false

    /**************** mini igrica - glavni flag za pokretanje mini igrice iz glavne game scene */
    public static bool poceoMiniIgricu = false;                                     //false -> DEFAULT FALSE

    /**************** mini igrica - bool koji proverava da se odigrala partija u miniIgricama */
    public static bool odigraoMiniIgricu = false;                                   //false -> DEFAULT FALSE

    /**************** mini igrica - bool koji proverava da se li se igrala mini igrica u ovoj ses */
    public static bool igraoMiniIgruUOvojSesiji = false;                            //false -> DEFAULT FALSE

    /**************** bio u minikiru ovoj sesiji */
    public static bool bioUSminkanjuOvojSesiji = false;                            //false -> DEFAULT FALSE

    /**************** bio u manikiru ovoj sesiji */
    public static bool bioUNailSalonuOvojSesiji = false;                            //false -> DEFAULT FALSE

    /**************** mini igrica - vreme paljenja mini igrice */
    public static float vremePaljenjaMiniIgrice = 0;                                //0 -> DEFAULT 0

    /**************** broj partija mini igrica - zove se svaki put kad skloni popup sa mini igricama */
    public static int brojacPartijaMiniGames = 0;                                //0 -> DEFAULT 0

    /**************** full game flag */
    public static bool fullGame = false;                                //false -> DEFAULT FALSE

    /**************** promenio decor sobe */
    public static bool promenioDecorSobe = false;                                //false -> DEFAULT FALSE


    /**************** da li jeve dostupan video reklame */
    public static bool imaVideoReklame = false;                                //false -> DEFAULT FALSE

    /**************** Coins Shop - za prikaz ventilatora */
    public static bool coinsShop = false;                                //false -> DEFAULT FALSE

    /**************** Diamonds Shop - za prikaz ventilatora */
    public static bool diamondsShop = false;                                //false -> DEFAULT FALSE

    /**************** DOBITAK IN APP PURCHASES */
    //DAILY
    public static int[] dobitakCoinShop = new int[7] { 25000, 200, 5000, 11000, 25000, 55000, 195000 };
    public static int[] dobitakDiamondsShop = new int[7] { 1000, 20, 200, 550, 1250, 2000, 6500 };
    /**********CENE KOVCEGA - COINS******/
    public static int[] ceneKovcezi = new int[3] { 200, 500, 1200 };

    /**************** CENE INAPP NA LOAD GAME EKRANU */
    //ID-jevi za 1. tip dijamanata - SPECIAL
    public static string cenaSpecialOfferC = "$4.99";
    //ID-jevi za 2. tip dijamanata - COINS
    public static string paketC1 = "$1.99";
    public static string paketC2 = "$4.99";
    public static string paketC3 = "$9.99";
    public static string paketC4 = "$19.99";
    public static string paketC5 = "$49.99";
    //ID-jevi za 3. tip dijamanata - DIAMONDS
    public static string cenaSpecialOfferD = "$4.99";
    public static string paketD1 = "$1.99";
    public static string paketD2 = "$4.99";
    public static string paketD3 = "$9.99";
    public static string paketD4 = "$19.99";
    public static string paketD5 = "$49.99";

    /**************** FACEBOOK REWARD LOG IN **/
    public static int facebookLogIn = 10;                                //ZA TEST 333, ZA REGULAR 10


    /**************** SKEEP SLEEPING POTIONS CENA */
    public static int cenaSkeepSleepPotiona = 4;                                //ZA PROD 4, ZA TEST 333


    /**************** RATE DIJALOG! */
    //AKO SE RESETUJE NOVI NOVICIJAT
    public static bool noviRateDijalog = false;                           //false -> DEFAULT FALSE  

    /**************** BAZA PODATAKA FIREBASE **/
    public static bool skinuoPodatkeSaFireBase = false;                     //VAR DA SE POVUKU PODACI SA ID-JEM KOJI JE BAS PRIKAZAN

    public static string idPrikazanogPrijatelja = string.Empty;

    public static List<PodaciSaFirebase> listaSkorova = new List<PodaciSaFirebase>();

    public class PodaciSaFirebase
    {
       public string id;
       public string data;
       public string likes; 
       public string dislikes; 
       public string level;    
    }
    
    public static bool otkljucaniSviItemi = false;
    public static bool otkljucaniSviItemiDressUp = true;



    //ENUM ZA DAILY
    public enum DayType
    {
        Default = 0,
        Day5,
        Day10,
        Day15,
        Day20,
        Day25,
        Day30,
        Chest1,
        Chest2,
        Chest3,
        ColecctSweetheart,
        ColecctGiggly,
        ColecctDiva,
        ColecctPrincess,
        BlackandWhiteFur,
        InstallGame1,
        InstallGame2,
        Upgrade1,
        Upgrade2,
        Upgrade3,
        Video,
        Diamonds,
        PremiumChestCode,
        PremiumChes7Days,
        Level
    }

    /**************** SKINUO SAM PODATKE SA FIREBASE, TRUE AKO JE UPISAN U BAZU*/
    public static bool imaSaveGame = false;

    /**************** PRIJAVLJEN NA GOOGLE PLAY SERVICES*/
    public static bool prijavljenNaGoogle = false;

    /**************** UPALIO KALENDAR EKRAN!! */
    public static bool upaliDnevneNagradeEkran = false;


    //AKO DOBIJAM NOVAC KRUG OKO PLUSA
    public static bool dobijaNovciceDnevneNagrade = false;


    /**************** POSLE NAIL SALONA - VODI DO MAKE-UPA, ALI TADA VRATIMO KORISNIKA U NAIL SALON - ANIMACIJE IZ NAIL SALONA */
    public static bool animacijaPosleNailSalona = false;

    /**************** POSLE MAKE-UP SOBE VRACAVA GA NAZAD NAZAD, ALI POKRECE DIREKTNO NAIL SALON - ANIMACIJE IZ ARISA */
    public static bool animacijaPosleMakeUp = false;

    /**************** PROVERAVAMO IZ KOJE SALE SMO SLIKAJU, AKO SS7 UBACUJEMO FEJSBUK GLIF */
    public static bool shareSlikeEkranIzSoba = false;

    /**************** IZ FEJSBUK LOGIN EKRANA UPALJEN SETTINGS, VARIJABLA KAZE DA AKO ZATVORIM SETTINGS DA NECE UPALITI FBGLIF */
    public static bool biouFacebookSobu = false;

   /**************** IPHONE X CONTROLLER */
    public static bool iphoneX = false;

    /**************** A TEST - 28.04.2018 */
    public static bool ATest = false;
    public static bool BTest = false;

    /**************** da li ima testa za novi levelup */
    public static bool CTest = false;
   
    /**************** omoguciLevelUp na dug me */
    public static bool omoguciLevelUpNaDugme = false;

    /**************** dnevni bonus test */
    public static bool dnevniBonustest = false;

    /**************** posle popunjavanja formulara - flag za tutorial */
    public static bool posleTutorijaFlag = false;

    /**************** trenutna verzija igre - za proveru da li je stara instalacija da se brise IAP save */
    public static int trenutnaVerzijaIgre = -1;

    /**************** bool screen shot iz pranja zuba */
    public static bool screenShotIzPranjaZuba = false;                      //TRUE KADA JE SAVED IZ PRANJA ZUBA

    /**************** bool screen shot iz foto sobe */
    public static bool screenShotIzFotoSobe = false;

    /**************** bool screen shot iz dressUp */
    public static bool screenShotIzDressUp = false;

    /**************** FACEBOOK UGASI FLAG TRUE kada je AKTIVAN */
    public static bool ugasiFacebook = true;  

    /**************** 7 DANA TEST */
    public static bool sedamDanaTest = false;

    /**************** 7 DANA TEST - KOLIKO KORISNIKU FALI DO CENE KOJA SE NALAZI U DIJALOGU */
    public static int brojKoinaKojiFaleDoCene = 0;

    /**************** 7 DANA TEST - KOLIKO KORISNIK IMA DIJAMANATA U SISTEM KODU */
    public static int brojDijamantaZaTrade = 0;

      /**************** UNLOCK_NOW_TEST **/
    public static int unlockNowCena = 0;
    public static int unlockNowLevel = 0;

     /**************** Native ad bool za headline, body i cta pre preuzimanja sa URL-a **/
        public static string headLineTxt = string.Empty;
        public static string bodyLineTxt = string.Empty;
        public static string clickTxt = string.Empty;


     /**************** NATIVNI EKRANI - NEDOSTUPNI KORISNIKU U PRVIH 24H **/
        public static bool imaNativeAd = false;

        public static string putanjaDoLogoa = Application.persistentDataPath + "/NativeAdImage/logo.png";

        public static string adtitle = "Title";
        public static string adCalltoAction = "Install now";
        public static string adAdChoiceUrl = string.Empty;
        public static string adDescription = string.Empty;

     /**************** NATIVNI EKRANI - MINI IGRE**  */
        public static bool imaNativeAdMiniGames = false;

        public static string putanjaDoLogoaMiniGames = Application.persistentDataPath + "/NativeAdImageMiniGames/logo.png";

        public static string adtitleMiniGames = string.Empty;
        public static string adCalltoActionMiniGames = string.Empty;
        public static string adAdChoiceUrlMiniGames = string.Empty;           
        public static string adDescriptionMiniGames = string.Empty;

     /**************** NATIVNI EKRANI - LOAD-LIST**  */
        public static bool imaNativeAdLista = false;

        public static string putanjaDoLogoaLista = Application.persistentDataPath + "/NativeAdImageLista/logo.png";

        public static string adtitleLista = string.Empty;
        public static string adCalltoActionLista = string.Empty;
        public static string adAdChoiceUrlLista = string.Empty;           
        public static string adDescriptionLista = string.Empty;


    /**************** NATIVNI EKRANI - INTERSTITIAL**  */
        public static bool imaNativeAdInterstitial = false;
        public static bool prikaziLogoAdInterstitial = false;

        public static string putanjaDoSlikeInterstitial = Application.persistentDataPath + "/NativeInterstital/largeImage.png";
        public static string putanjaDoLogoaInterstitial = Application.persistentDataPath + "/NativeInterstital/logo.png";

        public static string adtitleInterstitial = "Title Inter";
        public static string adCalltoActionInterstitial = "Install call to action";
        public static string adAdChoiceUrlInterstitial = string.Empty;           
        public static string adDescriptionInterstitial = "Description";

}
