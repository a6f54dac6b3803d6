/*
 * Shows the end screen of a stack-jump round. Each time it is enabled it picks a native ad or a
 * cross-promo card, shows the round's coins from KontrolaBlokova._instanca, saves a beaten high
 * score and adds the coins to the stored total; disabling it resets the round score. Update
 * raycasts taps from smashCamera and acts only when press and release hit the same named button.
 */
using UnityEngine;
using UnityEngine.UI;

public class KrajIgriceStackJump : MonoBehaviour {
	public Camera smashCamera;
	public AudioSource KlikZvuk;
	public AudioSource pozadinskiZvuk;
	private string rez;
	public int KojaIgrica;
	public GameObject loader;
	public Text brojKoina;
	public Text score;
	public Text highScore;
	string pom=string.Empty;


	[Header("NativeAd")]
	public RectTransform panelTransform;
	public GameObject nativeAdCeo;
	public Text callToActionTXT;
	public Text titleTXT;
	public Text descriptionTXT;
	public Image ikonica;

	/// <summary>
	/// Fills the ad texts from Konstante and, if the logo file exists, turns it into a sprite with
	/// a centred pivot; LoadImage resizes the 128x128 texture to the image's own size.
	/// </summary>
	private void SetNativeAd(){
		titleTXT.text = Konstante.adtitleMiniGames;
		callToActionTXT.text = Konstante.adCalltoActionMiniGames;
		descriptionTXT.text = Konstante.adDescriptionMiniGames;
		byte[] bytesSlike;
		string pathToLogo = Konstante.putanjaDoLogoaMiniGames;
			if (System.IO.File.Exists(pathToLogo))
			{
				bytesSlike = System.IO.File.ReadAllBytes(pathToLogo);
				Texture2D tex = new Texture2D(128, 128);
				tex.LoadImage(bytesSlike);
				ikonica.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
			}
		nativeAdCeo.SetActive(true);
	}

	/// <summary>
	/// An ad is shown only when its flag is set and the title, call to action and description are
	/// all non-empty.
	/// </summary>
	private bool ProveriDaLiImaNativeAd(){
		if(Konstante.imaNativeAdMiniGames && !string.IsNullOrEmpty(Konstante.adtitleMiniGames) && !string.IsNullOrEmpty(Konstante.adCalltoActionMiniGames) && !string.IsNullOrEmpty(Konstante.adDescriptionMiniGames)){
			return true;
		}
		return false;
	}

	[Header("CrossPromo")]
	public GameObject crossPromoCeo;
	public GameObject[] games;
	
	void OnEnable()
	{
		// Everything is hidden first so a card shown on an earlier enable does not stay visible.
		for(int i=0;i< games.Length;i++){
			games[i].SetActive(false);
		}
		crossPromoCeo.SetActive(false);
		nativeAdCeo.SetActive(false);
		// The native ad wins unless the "BlokirajReklame" key exists; otherwise the first of four
		// apps that is not installed gets its card, checked in a fixed order.
		if(ProveriDaLiImaNativeAd() && !PlayerPrefs.HasKey("BlokirajReklame")){
			SetNativeAd();
		}
		else{
			if(!CheckExternalApps._instanca.ifAppInstalled(CheckExternalApps.appList.Emma)){
				games[0].SetActive(true);
				crossPromoCeo.SetActive(true);
			}
			else if(!CheckExternalApps._instanca.ifAppInstalled(CheckExternalApps.appList.Masha)){
				games[1].SetActive(true);
				crossPromoCeo.SetActive(true);
			}
			else if(!CheckExternalApps._instanca.ifAppInstalled(CheckExternalApps.appList.Oscar)){
				games[2].SetActive(true);
				crossPromoCeo.SetActive(true);
			}
			else if(!CheckExternalApps._instanca.ifAppInstalled(CheckExternalApps.appList.LadyDog)){
				games[3].SetActive(true);
				crossPromoCeo.SetActive(true);
			}
			else{
				crossPromoCeo.SetActive(false);
				// These are the same offsets SkloniNativeAdStackJump uses, so having no promo lays
				// the panel out the same way as a dismissed ad.
				panelTransform.offsetMax = new Vector2(panelTransform.offsetMax.x,-591.7f);
				panelTransform.offsetMin = new Vector2(panelTransform.offsetMin.x,653.8f);
			}
		}


		brojKoina.text="+"+KontrolaBlokova._instanca.coinsScore.ToString();

		score.text = KontrolaBlokova._instanca.coinsScore.ToString();
		// Saved only when strictly beaten, so a tie leaves the stored value as it is.
		if(PlayerPrefs.GetInt("StackJumpHighScore",0) < KontrolaBlokova._instanca.coinsScore)
		{
			PlayerPrefs.SetInt("StackJumpHighScore",KontrolaBlokova._instanca.coinsScore);
		}
		highScore.text = PlayerPrefs.GetInt("StackJumpHighScore",0).ToString();

		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("ScoreZaStackJump", KontrolaBlokova._instanca.coinsScore);
		}
		// GetInt returns 0 for a missing key, so the first round starts the running total at its
		// own coins.
		PlayerPrefs.SetInt ("brojKoina", PlayerPrefs.GetInt ("brojKoina") + KontrolaBlokova._instanca.coinsScore);
	}
	/// <summary>
	/// Resetting here keeps a later enable from adding the same coins to the total again.
	/// </summary>
	void OnDisable(){
		KontrolaBlokova._instanca.coinsScore = 0;
	}

	/// <summary>
	/// Stops the background sound, marks that a mini game was played, counts the round and logs the
	/// end-game event through Komunikacija.
	/// </summary>
	void Start ()
	{
		if (pozadinskiZvuk != null) {
			pozadinskiZvuk.Stop ();

		}
		Konstante.odigraoMiniIgricu = true;
		Konstante.brojacPartijaMiniGames++;
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "stackjump_endgame");
		}
		if (Konstante.pustenVideoMiniIgre) {
			Konstante.pustenVideoMiniIgre = false;
		}
	}
	/// <summary>
	/// Asks Komunikacija for an interstitial ad; it runs before restart and quit.
	/// </summary>
	private void PustiReklame(){
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("PrikaziInterstitalReklamu", "stackjump_kliknuonareklamu");
		} 

	}

	void Update() {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Konstante.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			} else {
				loader.SetActive (true);
			}
		}
		if (Input.GetMouseButtonDown (0)) {
			rez = RaycastFunct (Input.mousePosition);
			// An empty rez means the press hit nothing, and the release then does nothing but
			// clear the animation.
			if (rez != string.Empty) {
				AnimacijaDugmeta (rez, 0);
			}
		} else if (Input.GetMouseButtonUp (0)) {
			if (rez != string.Empty) {
				string point = RaycastFunct (Input.mousePosition);
				if (rez == point) {
					if (point == "LeaderboardDugme") {
						KlikZvuk.Play ();
						if (GameObject.Find ("Komunikacija") != null) {
							GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().OtvoriLeaderBoard (KojaIgrica);
						}
					} else if (point == "RestartDugme") {
						PustiReklame ();
						Debug.Log ("Klik na restart");
						// The score is cleared before the current scene is reloaded.
						KontrolaBlokova._instanca.coinsScore = 0;
						KlikZvuk.Play ();
						Application.LoadLevel (Application.loadedLevel);
					} else if (point == "QuitDugme") {
						PustiReklame ();
						KlikZvuk.Play ();
						loader.SetActive (true);
					} else if (point == "DoubleCoinsDugme") {
						KlikZvuk.Play ();
						if (GameObject.Find ("Komunikacija") != null) {
							GameObject.Find ("Komunikacija").SendMessage ("InAppKupovina", "DoubleCoins");
						}

					} else if (point == "emmaDugme") {
						// Each of the four promo buttons opens its app's store page.
						Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.virtualpetcat");
					} else if (point == "oscarDugme") {
						Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.virtualpettomcat");
					} else if (point == "mashaDugme") {
						Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.virtualpetdog");
					} else if (point == "ladyDogDugme") {
						Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.virtualpetpuppy");
					}
					else if (point == "nativeAdDugme") {
						// The ad is hidden and the panel moved before Komunikacija opens the ad.
						SkloniNativeAdStackJump();
						if (GameObject.Find ("Komunikacija") != null) {
							GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().OtvoriNativeAdMiniGames ();
						}
					}
					else if (point == "adchoiceDugme"){
						Application.OpenURL(Konstante.adAdChoiceUrlMiniGames);
					}
				}
			}
			// Runs on every release so the button pressed earlier never stays held down.
			AnimacijaDugmeta (rez, 1);
		}
	}
	/// <summary>
	/// Hides the native ad and sets fixed vertical offsets on the panel, keeping the x values.
	/// </summary>
	public void SkloniNativeAdStackJump(){
		Debug.Log("SkloniNativeAdStarJump");
		nativeAdCeo.SetActive(false);
		panelTransform.offsetMax = new Vector2(panelTransform.offsetMax.x,-591.7f);
		panelTransform.offsetMin = new Vector2(panelTransform.offsetMin.x,653.8f);
	}
	private void AnimacijaDugmeta(string arg, int on)
	{	
		if(on==0){
			pom = arg;
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}
		else{
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		} 
	}
	string RaycastFunct(Vector3 tach) {
		
		RaycastHit hit; 
		Ray ray = smashCamera.ScreenPointToRay( tach +  Vector3.forward * 4.71f );
		if ( Physics.Raycast (ray, out hit, 30) ) { 
			return hit.transform.name; 
		} else { 
			return string.Empty; 
		}

	}
	
}
