/*
 * End-of-game screen. Each enable fills in the coins, score and stored best, saves a higher best
 * score, reports the score, and adds the round's coins to the saved total. It fills one promo
 * slot, preferring the native ad and otherwise the first uninstalled sibling app. If neither
 * applies, it sets the panel to fixed offsets. Start runs once: it stops the background sound and
 * counts the game. OnDisable zeroes coinsScore so a later enable can't add the same coins twice.
 * Taps resolved through smashCamera open the leaderboard, restart, quit, buy double coins, open
 * cross-promotion pages or open the native ad.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class KrajIgriceTower : MonoBehaviour {
	public Camera smashCamera;
	
	public AudioSource KlikZvuk;
	public AudioSource pozadinskiZvuk;
	private string rez;
	public int KojaIgrica;
	public GameObject loader;
	public Text brojKoina;
	public Text score;
	public Text highScore;
	
	//NativeAd
	[Header ("NativeAd")]
	public RectTransform panelTransform;
	public GameObject nativeAdCeo;
	public Text callToActionTXT;
	public Text titleTXT;
	public Text descriptionTXT;
	public Image ikonica;

	
	//CrossPromo
	[Header ("CrossPromo")]
	public GameObject crossPromoCeo;
	public GameObject[] games;
	
	
	private string pom = string.Empty; //potrebna deklaracija i dodela empty stringa za animaciju dugmeta
	
	/// <summary>
	/// Copies the three texts from Konstante and turns them on. The icon changes only if the logo
	/// file exists, so a missing file keeps the current sprite.
	/// </summary>
	private void SetNativeAd(){
		titleTXT.text = Konstante.adtitleMiniGames;
		callToActionTXT.text = Konstante.adCalltoActionMiniGames;
		descriptionTXT.text = Konstante.adDescriptionMiniGames;
		
		
		byte[] bytes;
		
		string pom = Konstante.putanjaDoLogoaMiniGames;
		
		if(File.Exists(pom)){ //proveraPostojanja fajla
			//exists
			bytes = File.ReadAllBytes(pom);
			
			// LoadImage replaces the 128×128 start size with the image's own size. The sprite then
			// covers the whole texture, pivoted at the center.
			Texture2D slikaZaSprite = new Texture2D(128, 128);
			slikaZaSprite.LoadImage(bytes);
			
			ikonica.sprite = Sprite.Create(slikaZaSprite, new Rect(0,0,slikaZaSprite.width, slikaZaSprite.height), new Vector2(0.5f,0.5f));
		}
		
		nativeAdCeo.SetActive(true);
	}
	
	/// <summary>
	/// True only when the static ad flag is set and the title, call-to-action and description are
	/// all non-empty.
	/// </summary>
	private bool ProveriDaLiImaNativeAd(){
		if(Konstante.imaNativeAdMiniGames && !string.IsNullOrEmpty(Konstante.adtitleMiniGames) 
			&& !string.IsNullOrEmpty(Konstante.adCalltoActionMiniGames) && !string.IsNullOrEmpty(Konstante.adDescriptionMiniGames)){
			return true;
		}else{
			return false;
		}
	}
	//NativeAd
	
	
	void OnEnable(){
		//CrossPromo
		for (int i = 0; i < games.Length; i++) {
			games[i].SetActive(false);
		}
				
		crossPromoCeo.SetActive(false);
		nativeAdCeo.SetActive(false);
		
		// The native ad wins unless the "BlokirajReklame" key exists, whatever its value. After
		// that, apps are tried in the same fixed order as on the pause menu.
		if(ProveriDaLiImaNativeAd() && !PlayerPrefs.HasKey("BlokirajReklame")){
			SetNativeAd();
		} else if (!CheckExternalApps._instanca.ifAppInstalled(CheckExternalApps.appList.Emma)) {
			games[0].SetActive(true);
			crossPromoCeo.SetActive(true);
		} else
		if (!CheckExternalApps._instanca.ifAppInstalled(CheckExternalApps.appList.Masha)) {
			games[1].SetActive(true);
			crossPromoCeo.SetActive(true);
		} else if (!CheckExternalApps._instanca.ifAppInstalled(CheckExternalApps.appList.Oscar)) {
			games[2].SetActive(true);
			crossPromoCeo.SetActive(true);
		} else if (!CheckExternalApps._instanca.ifAppInstalled(CheckExternalApps.appList.LadyDog)) {
			games[3].SetActive(true);
			crossPromoCeo.SetActive(true);
		
		}else {
			crossPromoCeo.SetActive(false);
			
			// With no promo shown, the panel gets the fixed offsets -591.7 and 653.8. These are
			// the same values SkloniNativeAdTower applies.
			panelTransform.offsetMax = new Vector2(panelTransform.offsetMax.x, -591.7f);
			panelTransform.offsetMin = new Vector2(panelTransform.offsetMin.x, 653.8f);
		}
		
		brojKoina.text = "+" + TowerHolder._instanca.coinsScore.ToString();
		score.text = TowerHolder._instanca.gameScore.ToString();
		
		// Only a strictly higher score is saved. An equal score leaves the stored value alone.
		if ( PlayerPrefs.GetInt("TowerHighScore", 0) < TowerHolder._instanca.gameScore) {
			PlayerPrefs.SetInt("TowerHighScore", TowerHolder._instanca.gameScore);
		}
		
		highScore.text = PlayerPrefs.GetInt("TowerHighScore", 0).ToString();
		
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find("Komunikacija").SendMessage("ScoreZaTower", TowerHolder._instanca.gameScore);
		}
		
		// GetInt returns 0 when the key is missing. The sum runs on every enable, which is why
		// OnDisable must reset coinsScore.
		PlayerPrefs.SetInt("brojKoina", PlayerPrefs.GetInt("brojKoina") + TowerHolder._instanca.coinsScore);
		
		
	}
	
	void OnDisable(){
		TowerHolder._instanca.coinsScore = 0;
	}
	
	/// <summary>
	/// Start runs once per scene load, so brojacPartijaMiniGames goes up once per game even if the
	/// screen is enabled again.
	/// </summary>
	void Start () {
		if (pozadinskiZvuk != null) {
			pozadinskiZvuk.Stop ();
		}
		

		Konstante.odigraoMiniIgricu = true;
		Konstante.brojacPartijaMiniGames++;
		// Logs an end-game event through Komunikacija when that object exists.
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "towerbuilder_endgame");
		}
		
		// The flag is cleared on this first start, and the return ends Start at this point.
		if (Konstante.pustenVideoMiniIgre) {
			
			Konstante.pustenVideoMiniIgre = false;
			return;
			
		}

	}
	
	/// <summary>
	/// Asks Komunikacija for an interstitial, tagged with the event name. Nothing happens when the
	/// object is missing.
	/// </summary>
	void PustiReklame(){
		if ( GameObject.Find ("Komunikacija") ){
			GameObject.Find("Komunikacija").SendMessage("PrikaziInterstitalReklamu","towerbuilder_kliknuonareklamu");
		}
	}
	
	void Update () {
		
		if (Input.GetKeyUp (KeyCode.Escape)) { 
			// When the static flag is off, back acts like Quit but skips the interstitial request.
			if (!Konstante.Chartboost) {
				loader.SetActive (true);
			} else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			}
		}
		
		if(Input.GetMouseButtonDown(0)){
			rez = RaycastFunct(Input.mousePosition);
			if(rez != string.Empty){ AnimacijaDugmeta(rez,0); }
		}else if(Input.GetMouseButtonUp(0)){
			if(rez != string.Empty){
				if( rez == RaycastFunct(Input.mousePosition) ){ // ovim onemogucavam da ukoliko odklikne van dugmeta da nece nista da se desi
					if(rez == "LeaderboardDugme"){
						KlikZvuk.Play();
						if (GameObject.Find ("Komunikacija") != null) {
							GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().OtvoriLeaderBoard(KojaIgrica);
						}
					}else if(rez == "RestartDugme"){
						// The interstitial request is sent before coins are reset and the scene
						// reloads.
						PustiReklame();
						Debug.Log("Klik na restart");
						TowerHolder._instanca.coinsScore = 0; //da se resetuje broj koina na nulu jer se recreatuje instanca nakon tapa na restart
						KlikZvuk.Play();
						Application.LoadLevel(Application.loadedLevel);
					}else if( rez == "QuitDugme"){
						PustiReklame();
						KlikZvuk.Play();
						loader.SetActive(true);
					}else if(rez == "DoubleCoinsDugme"){
						KlikZvuk.Play();
						if (GameObject.Find ("Komunikacija") != null) {
							// Only the purchase request is sent. This screen does not double any
							// coins.
							GameObject.Find ("Komunikacija").SendMessage ("InAppKupovina","DoubleCoins");
						}
						
					}else if(rez == "emmaDugme"){					
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.mycatemma.virtualpet");
					}else if(rez == "oscarDugme"){					
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.oscarthecat.myvirtualpet");
					}else if(rez == "mashaDugme"){					
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.mashathedog.myvirtualpet");
					}else if(rez == "ladyDogDugme"){					
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.mytalkingladydog.virtualpet");
					}else if(rez == "nativeAdDugme"){
						// The ad is hidden and the panel reset before Komunikacija opens the ad.
						SkloniNativeAdTower(); //re-usability
						if(GameObject.Find("Komunikacija") != null){
							GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeAdMiniGames();
						}
					} else if (rez == "adchoiceDugme"){
						// Opens the choice URL stored in Konstante along with the ad texts.
						Application.OpenURL(Konstante.adAdChoiceUrlMiniGames);
					}
				}
			}
			AnimacijaDugmeta(rez,1);
		}
	}
	
	/// <summary>
	/// Public, so other objects can hide the native ad. It puts the panel back to the same offsets
	/// used when no promo is shown.
	/// </summary>
	public void SkloniNativeAdTower(){
		Debug.Log("SkloniNativeAdTower");
		nativeAdCeo.SetActive(false);
		panelTransform.offsetMax = new Vector2(panelTransform.offsetMax.x, -591.7f);
		panelTransform.offsetMin = new Vector2(panelTransform.offsetMin.x, 653.8f);
	}
	
					
	private void AnimacijaDugmeta(string arg, int on){
		if (on == 0) {
			pom = arg;
			if( GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null ){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		} else {
			if( GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null ){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	
	private string RaycastFunct(Vector3 tach){
		RaycastHit hit;
		// Uses the same z shift of 4.71 and ray range of 30 as the other menus, but casts from
		// smashCamera.
		Ray ray = smashCamera.ScreenPointToRay( tach + Vector3.forward * 4.71f );
		if(Physics.Raycast(ray, out hit, 30f)){
			return hit.transform.name;
		}
		
		return string.Empty; //ovo je oznaka da nije nista tacnulo
	}
}
