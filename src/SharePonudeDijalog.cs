/*
 * A share-offer dialog that rewards the player once for each social or system share. When enabled,
 * it sets each offer's reward label and icon, and shows only offers that are unclaimed and whose
 * app is installed and not disabled for iOS. Taps are found by raycasting through HudCamera. A
 * tapped share field sets a pending flag and asks the "Komunikacija" object to start the share.
 * When the app next resumes, one pending share is rewarded: a "ponudaShare" PlayerPrefs key is
 * written, coins or diamonds are added, the offers are refreshed and the reward dialog is shown.
 * The counting loops treat those keys as the record of claimed offers.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Malee;

public class SharePonudeDijalog : MonoBehaviour {

	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public CoinsKontroler coinsKontroler;
	public Camera HudCamera;

	/// <summary>
	/// Name of the object hit when the button went down. The release handler compares it with the
	/// name hit on release.
	/// </summary>
	private string rez2dKamera;

	/// <summary>
	/// Pending-share flags, set when a share is started and cleared on the next resume that rewards
	/// it.
	/// </summary>
	private bool poceoFBShare;
	private bool poceoInstaShare;
	private bool poceoTwitterShare;
	private bool poceoDefaultShare;
	/// <summary>
	/// Set in Start, so resumes are handled only after the component has started.
	/// </summary>
	private bool pauza;

	[System.Serializable]
	public class Sorter{					//elemente podesiti preko inspektora
		public string ime_Elementa;					//potrebno ime elementa kako bi mogla da se dohvatim odgovarajuca vrednost bez obzira sto je sortirana lista
		public CheckExternalApps.appList tip;//enum odredjuje vezu sa odredjenom sociajlnom mrezom ili drugom kasterskom aplikacijom
		public int RedniBroj; //redni broj akakta, proverava se da li broj akakta postoji u playerprefs kako bi odlucili da li da ga ugasimo
		public int vrednostNovcici; //vrednost novcica za svaki akkat
		public int vrednostDijmanti;  //vrednost dijamanta za svaki akkat
		public Text vrednostTXT;   //text u kom ce se prikazati vrednost
		public GameObject icoCoin;  //coin koji se prikazuje pored text object-a kada je nagrada u koinsima
		public GameObject icoDijamant;  //isto sa ovo sa dijamnatom
		public GameObject dugmeHolder;   //object u scenu
	}
	[System.Serializable]
	public class SorterFinal: ReorderableArray<Sorter>{}
	[Reorderable]  
	public SorterFinal	 sorter;


	/// <summary>
	/// Name of the object pressed last. The release branch of AnimacijaDugmeta uses it, so the
	/// pressed button is released even if the pointer has moved off it.
	/// </summary>
	private string pom = string.Empty;


    void Start()
    {
        pauza = true;
    }
    void OnEnable()
	{
        // Labels and icons are set before visibility, so every row is up to date whether or not it
        // ends up shown.
        PodesiKoineIliDijamantPonudu();
        Konstante.dialogActive = true;
		PodesiPonude();
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("ProveriNet");
        }
	}
	void OnDisable()
	{
		Konstante.dialogActive = false;
	}
	/// <summary>
	/// Escape hides the Chartboost view when Konstante.Chartboost is set, and otherwise closes
	/// every dialog. A click counts only if press and release hit the same object name.
	/// </summary>
	void Update()
	{
		
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (Konstante.Chartboost)
			{
				if (GameObject.Find("Komunikacija") != null)
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else
			{
				kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
			}
		}


		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string rez2dKameraUp = RaycastFunct2DCamera(Input.mousePosition);
			// If both the press and the release miss, both names are empty and still equal, so
			// KlikNa2DObjekat gets "" and does nothing.
			if (rez2dKamera == rez2dKameraUp)
			{
				KlikNa2DObjekat(rez2dKameraUp);
			}
			AnimacijaDugmeta(rez2dKamera, 1);

		}

	}






	/// <summary>
	/// Plays the interface sound for any hit. Polje2 to Polje5 map to the Facebook, Instagram,
	/// Twitter and default shares. Each sets its flag before asking Komunikacija to share, so the
	/// next resume grants the reward. With no network, a no-net toast is requested instead and no
	/// flag is set.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta)
	{
		if (!string.IsNullOrEmpty(imeObjekta))
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
		}

		if (imeObjekta == "xDugmeSharePonude")
		{

			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();

		}
        else if (imeObjekta == "Polje2")
        {
            if (Konstante.ImaNet)
            {
                poceoFBShare = true;

                

                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("ShareSlikeFBIzShopa", false);
            }
            else
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast", true);
        }
        else if (imeObjekta == "Polje3")
        {
            if (Konstante.ImaNet)
            {
                poceoInstaShare = true;

                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("ShareSlikeINIzShopa", false);
            }
            else
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast", true);
        }
        else if (imeObjekta == "Polje4")
        {
            if (Konstante.ImaNet)
            {
                poceoTwitterShare = true;

                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("ShareSlikeTWIzShopa", false);
            }
            else
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast", true);
        }
        else if (imeObjekta == "Polje5")
        {
            if (Konstante.ImaNet)
            {
                poceoDefaultShare = true;

                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("DefaultShareSlikeIzShopa", false);
            }
            else
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast", true);
        }		
	}

	/// <summary>
	/// Grants the Facebook reward and marks key 0 as claimed. The reward is coins when
	/// Konstante.coinsShop is set, and diamonds otherwise. PodesiPonude runs after the key is
	/// written, so the claimed row is hidden.
	/// </summary>
	public void UspesanFacebookShare()
	{
		PlayerPrefs.SetString("ponudaShare0", "sss");

		if (Konstante.coinsShop)
		{
			coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("FBShare"));
			kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("FBShare"), true);
		}
		else
		{
			coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("FBShare"));
			kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("FBShare"), false);
		}

		PodesiPonude();

		kontrolaProtoka.UpaliRewardDijalog();
	}
	public void UspesanInstagramShare()
	{
		PlayerPrefs.SetString("ponudaShare1", "sss");

		if (Konstante.coinsShop)
		{
			coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("INSTAShare"));
			kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("INSTAShare"), true);
		}
		else
		{
			coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("INSTAShare"));
			kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("INSTAShare"), false);
		}

		PodesiPonude();


        // Unlike the other shares, the reward dialog for Instagram opens only after a 3-second
        // delay.
        StartCoroutine("ZakasniSaNagradom");

	}


    IEnumerator ZakasniSaNagradom()
    {
        yield return new WaitForSeconds(3f);
        kontrolaProtoka.UpaliRewardDijalog();
    }

	public void UspesanTwitterShare()
	{
		PlayerPrefs.SetString("ponudaShare2", "sss");

		if (Konstante.coinsShop)
		{
			coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("TwitterShare"));
			kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("TwitterShare"), true);
		}
		else
		{
			coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("TwitterShare"));
			kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("TwitterShare"), false);
		}

		PodesiPonude();

		kontrolaProtoka.UpaliRewardDijalog();
	}

	public void UspesanDefaultShare()
	{
		PlayerPrefs.SetString("ponudaShare3", "sss");

		if (Konstante.coinsShop)
		{
			coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("DefaultShare"));
			kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("DefaultShare"), true);
		}
		else
		{
			coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("DefaultShare"));
			kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("DefaultShare"), false);
		}

		PodesiPonude();

		kontrolaProtoka.UpaliRewardDijalog();
	}


	/// <summary>
	/// Runs on resume (paused false). The else-if chain rewards only the first pending share per
	/// resume, in the order Facebook, Instagram, Twitter, default; other set flags wait for later
	/// resumes. Any resume after a share was started is taken as success.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if (pauza && !paused)
		{
			if (poceoFBShare)
			{
				poceoFBShare = false;
				UspesanFacebookShare();
			}
			else if (poceoInstaShare)
			{
				poceoInstaShare = false;
				UspesanInstagramShare();
			}
			else if (poceoTwitterShare)
			{
				poceoTwitterShare = false;
				UspesanTwitterShare();
			}
			else if (poceoDefaultShare)
			{
				poceoDefaultShare = false;
				UspesanDefaultShare();
			}
			// Also refreshes the offers when no share was pending, then rechecks the network.
			PodesiPonude();
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriNet();
            }
            
		}
		
	}

		/// <summary>
		/// True only if the row's app is installed and not disabled for iOS.
		/// </summary>
		bool CheckAppInstalled(int indeks){		//provera instalacije i omogucenosti za iOS za pojedinacne akkte
			if ( CheckExternalApps._instanca.ifAppInstalled(sorter[indeks].tip)&& !CheckExternalApps._instanca.ifAppDisabledForIOS(sorter[indeks].tip)){return true;}
			return false;
		}
		/// <summary>
		/// Sums the coin values of rows that have no "ponudaShare" key and whose app passes
		/// CheckAppInstalled. For example, two such rows worth 10 and 20 give "30", and none gives
		/// "0".
		/// </summary>
		public string VratiBrojKoinaZaShare(){		//metoda koja se pozoziva za racunanje ukupnog iznosa novcica
			int temp = 0;
			for (int i = 0;  i < sorter.Length; i++) 
			{
				int action = sorter[i].RedniBroj;
				if((!PlayerPrefs.HasKey("ponudaShare"+ action)) && CheckAppInstalled(i) )temp += sorter[i].vrednostNovcici;
			}
			return temp.ToString ();
		}
		public string VratiBrojDijamnataZaShare(){		//metoda koja vraca vrednost dijamanta svih akttva koji su ostali
			int temp = 0;
			for (int i = 0; i < sorter.Length; i++) 
			{
				int action = sorter[i].RedniBroj;
				if((!PlayerPrefs.HasKey("ponudaShare"+ action)) && CheckAppInstalled(i))temp += sorter[i].vrednostDijmanti;
			}
			return temp.ToString ();
		}

		/// <summary>
		/// Counts rows under the same test used by the sum methods.
		/// </summary>
		public int PrebrojAktivnePonude(){		//broj prikazano dugmeta pre toga pogleda i jel to dugme odgoovara nekom programu koji je instaliran
			int temp = 0;
			for (int i = 0; i < sorter.Length; i++) {
				int action = sorter[i].RedniBroj;
				if ((!PlayerPrefs.HasKey ("ponudaShare" + action)) && CheckAppInstalled(i)) {
					++temp;
				}
			}
			return temp;
		}


		/// <summary>
		/// With at least one available offer, each row is shown exactly when it is unclaimed and
		/// its app is installed.
		/// </summary>
		void PodesiPonude(){
			int brojAktPon = PrebrojAktivnePonude();
			Debug.Log ("brojAktPon: " + brojAktPon);
                // When nothing is available, only claimed rows are hidden. Unclaimed rows whose
                // app is missing keep whatever active state they already had.
                if (brojAktPon == 0)     //ukoliko su akkti sve odradili sakriti samo odradjene dugmice, ostale ne dirati
                {
                    for (int i = 0; i < sorter.Length; i++) {
                        if (PlayerPrefs.HasKey ("ponudaShare" + sorter[i].RedniBroj))
                            sorter[i].dugmeHolder.SetActive (false);
                    }
                    return;
                }
			int finalniBrojAkivnihFB = 0; 
			for (int i = 0; i < sorter.Length; i++) {
				int action = sorter[i].RedniBroj;
				if ((!PlayerPrefs.HasKey ("ponudaShare" + action)) && CheckAppInstalled(i))  {
					sorter [i].dugmeHolder.SetActive (true);
					++finalniBrojAkivnihFB;
				} else {
					sorter[i].dugmeHolder.SetActive (false);
				}
			}
		}



		/// <summary>
		/// Shows the coin value and coin icon when coinsShop is set, and the diamond value and icon
		/// when diamondsShop is set. When neither flag is set, it falls back to coins.
		/// </summary>
		void PodesiKoineIliDijamantPonudu(){     //za sve Sorter vrednosti podesite tekst i ikonice, kao i da imaju prave componente
			for (int i = 0; i < sorter.Length; i++) {
				if (Konstante.coinsShop) {
					sorter[i].vrednostTXT.text = "+" + sorter[i].vrednostNovcici; 
					sorter[i].icoDijamant.SetActive (false);
					sorter[i].icoCoin.SetActive (true);
				} else if (Konstante.diamondsShop) {
					sorter[i].vrednostTXT.text = "+" + sorter[i].vrednostDijmanti; 
					sorter[i].icoDijamant.SetActive (true);
					sorter[i].icoCoin.SetActive (false);
				} else {				//final else u slucaju da se nesto zeza, bar ima defoutne pravilno vrednosti
					sorter[i].vrednostTXT.text = "+" + sorter[i].vrednostNovcici; 
					sorter[i].icoDijamant.SetActive (false);
					sorter[i].icoCoin.SetActive (true);
				}					
			}					
		}

		/// <summary>
		/// Finds the first row whose ime_Elementa equals the given name. If no row matches, the
		/// index stays 0 and the first row's value is used. The value is coins when coinsShop is
		/// set, and diamonds otherwise.
		/// </summary>
		int NadjiIndkesDugmetaIVratiVrednost (string ime){		//u slucaj da se uspesno zavrsi aktiv potrebno je da odgovarajuca vrendost da se doda u nae dve brojace Coins i Diamonds preuko CoinsKontrolera
			int indeks = 0;
			for (int i = 0; i < sorter.Length; i++) {
				if (sorter [i].ime_Elementa == ime) {
					indeks = i;
					break;
				}
			}

			int temp =0; 
			if (Konstante.coinsShop) {
				temp = sorter [indeks].vrednostNovcici;
			} else {
				temp = sorter [indeks].vrednostDijmanti;
			}
			return temp;
		}

		/// <summary>
		/// Gives the same sums as the two string methods, but as an int, with the currency chosen
		/// by the argument.
		/// </summary>
		public int VratiVrednostSvihDostupnihPonuda(bool koini){         //vraca zbir vrednosti ponuda koje su jos dostupne
			int temp1 =0; 
			if (koini) 
			{
				for (int i = 0; i < sorter.Length; i++) 
				{
					int action = sorter[i].RedniBroj;
					if((!PlayerPrefs.HasKey("ponudaShare"+ action)) && CheckAppInstalled(i) )temp1 += sorter[i].vrednostNovcici;
				}
				return temp1;
			} 
			else 
			{
				for (int i = 0; i < sorter.Length; i++) 
				{
					int action = sorter[i].RedniBroj;
					if((!PlayerPrefs.HasKey("ponudaShare"+ action)) && CheckAppInstalled(i) )temp1 += sorter[i].vrednostDijmanti;
				}
				return temp1;
			}
		}

	/// <summary>
	/// on 0 stores the name and sets the "dugmePritisnuto" Animator bool on that object. Any other
	/// value clears that bool on the stored object. Objects without an Animator are skipped.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0)
		{
			pom = arg;
			if (GameObject.Find(pom) != null)
			{
				if (GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
				}
			}
		}
		else
		{
			if (GameObject.Find(pom) != null)
			{
				if (GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
				}
			}
		}
		
		
	}


	/// <summary>
	/// Casts a 3D physics ray from HudCamera through the screen point, up to 30 units. It returns
	/// the name of the transform hit, or an empty string on a miss, so only objects with 3D
	/// colliders can be clicked.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		
		if (Physics.Raycast(ray, out hit, 30.0F))
		{
			return (hit.transform.name);
		}
		else
		{
			return (string.Empty);
		}
	}
}
