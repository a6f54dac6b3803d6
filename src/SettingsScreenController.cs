/*
 * Runs the settings dialog. On opening, it asks the GooglePlay object to check sign-in, with the
 * answer arriving through ProverioGoogle. It also loads the music and notification choices from
 * PlayerPrefs into Konstante and refreshes the check marks, the language flag and the avatar name.
 * Update turns matching press and release raycasts into clicks, and KlikNa2DObjekat dispatches
 * them by object name to local toggles or to kontrolaProtoka dialogs. Exit saves the avatar name
 * and closes in one of two ways, depending on whether settings were opened from the photo room.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class SettingsScreenController : MonoBehaviour {
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public PhotoSesionSoba fotoSoba;
	public Camera HudCamera;
	/// <summary>
	/// Name of the object hit on press; an empty value makes both the press and the release
	/// handlers return early.
	/// </summary>
	private string rez2dKamera;
	public GameObject checkMuzika;
	public GameObject checkNotif;
	/// <summary>
	/// Kept index-aligned with ImenaLok and Imena; the language loops run over this array's length,
	/// so it cannot have more entries than those arrays.
	/// </summary>
	public GameObject[] zastaveDrzava;
	public GameObject saveprogressDugme;
	public GameObject seeMyCodeDugme;
	public Text imeJezika;
	/// <summary>
	/// Language keys compared with the "jezik" PlayerPrefs value.
	/// </summary>
	private string[] ImenaLok = {"Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski"};
	/// <summary>
	/// Display names, in the same order as ImenaLok.
	/// </summary>
	private string[] Imena = {"ENGLISH", "FRANÇAIS", "ESPAÑOL", "PУССКИЙ", "PORTUGUÊS", "DEUTSCH", "العربية", "NEDERLANDS", "TÜRK", "DANSKE", "ITALIANO", "VIỆT", "MELAYU", "INDONESIA", "ภาษาไทย", "POLSKA", "SRPSKI", "HRVATSKI", "中文", "NORSK", "SVENSKA", "日本語", "ČEŠTINA", "한국어", "MAGYAR", "ROMÂNĂ"};
	private bool prijavljen;
	public InputField input;
	public SaveLoadDijalog saveloadDijalog;
	/// <summary>
	/// Holds the pressed button's name between press and release.
	/// </summary>
	private string pom = string.Empty;

	/// <summary>
	/// The save progress button is switched on once, when the component starts.
	/// </summary>
	void Start () {
		saveprogressDugme.SetActive(true);
	}

	/// <summary>
	/// Refreshes only the display from the current Konstante and PlayerPrefs values; it does not
	/// reload the sound or notification settings.
	/// </summary>
	public void OsveziPosleLoad(){
		SrediChecks();
		SrediJezik();
	}

	void OnDisable(){
		Konstante.dialogActive = false;
	}

	void OnEnable(){
		Konstante.dialogActive = true;
		ProveriGoogle();
		// Stored as 1 for on and 2 for off; a missing key counts as on.
		if(PlayerPrefs.GetInt("MuzikaOn", 1) == 1){
			Konstante.muzika = true;
		}else{
			Konstante.muzika = false;
		}
		if(PlayerPrefs.GetInt("NotificationOn", 1) == 1){
			Konstante.notifDozvojene = true;
		}else{
			// Turning notifications off also cancels pending notifications through Komunikacija,
			// when that object exists.
			if(GameObject.Find("Komunikacija") != null){
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtkaziNotifikacije();
			}
			Konstante.notifDozvojene = false;
		}
		SrediChecks();
		SrediJezik();
		input.text = PlayerPrefs.GetString("imeAvatara", "Kimmy");
			// The code button appears only after the PokupioNagradaZaChestCode key has been
			// written.
			if(PlayerPrefs.HasKey("PokupioNagradaZaChestCode")){
				seeMyCodeDugme.SetActive(true);
			}else{
				seeMyCodeDugme.SetActive(false);
			}
	}

	void SrediJezik(){
		string trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
		int trenutniIndex = -1;
		// There is no break, so the last match wins; an unknown key leaves the index at -1, which
		// hides every flag and leaves imeJezika unchanged.
		for(int i = 0; i < zastaveDrzava.Length; i++){
			if(ImenaLok[i] == trenutniJezik){
				trenutniIndex = i;
			}
		}
		for(int i = 0; i < zastaveDrzava.Length; i++){
			if(i == trenutniIndex){
				zastaveDrzava[i].SetActive(true);
				// The Arabic name is passed through ArabicFixer.Fix before it is displayed.
				if(trenutniJezik == "Arapski"){
					imeJezika.text = ArabicFixer.Fix(Imena[i]);
				}else{
					imeJezika.text = Imena[i];
				}
			}else{
				zastaveDrzava[i].SetActive(false);
			}
		}
	}

	void SrediChecks(){
		if(Konstante.muzika){
			checkMuzika.SetActive(true);
		}else{
			checkMuzika.SetActive(false);
		}
		if(Konstante.notifDozvojene){
			checkNotif.SetActive(true);
		}else{
			checkNotif.SetActive(false);
		}
	}

	/// <summary>
	/// Sets AudioListener.volume, which mutes or restores all audio in the scene, and saves the
	/// choice as 2 or 1.
	/// </summary>
	void ToggleSound(){
		if(Konstante.muzika){
			Konstante.muzika = false;
			PlayerPrefs.SetInt("MuzikaOn", 2);
			AudioListener.volume = 0;
		}else{
			Konstante.muzika = true;
			PlayerPrefs.SetInt("MuzikaOn", 1);
			AudioListener.volume = 1;
		}
		SrediChecks();
	}

	void ToggleNotif(){
		if(Konstante.notifDozvojene){
			Konstante.notifDozvojene = false;
			PlayerPrefs.SetInt("NotificationOn", 2);
		}else{
			Konstante.notifDozvojene = true;
			PlayerPrefs.SetInt("NotificationOn", 1);
		}
		SrediChecks();
	}

	void Update(){
		// When Chartboost is flagged, Escape only sends SkloniChartboost and does not also close
		// settings.
		if(Input.GetKeyUp(KeyCode.Escape) && Konstante.Chartboost){
			if(GameObject.Find("Komunikacija") != null){
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
		}else if (Input.GetKeyUp(KeyCode.Escape) && Konstante.dialogActive){
			Exit();
		}
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == string.Empty){return;};
			AnimacijaDugmeta(rez2dKamera, 0);
		} else if (Input.GetMouseButtonUp (0)) {
			string rez1 = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == string.Empty){return;};
			if(rez2dKamera == rez1){
				KlikNa2DObjekat(rez1);
				
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}

	void Exit(){
		// The avatar name is saved on both exit paths, including the Escape key.
		PlayerPrefs.SetString("imeAvatara", input.text.ToString());
		// The flag is reset here, so a later opening from elsewhere closes normally.
		if(Konstante.settingsIzFotoSobe){
			Konstante.settingsIzFotoSobe = false;
			fotoSoba.VratiRandZvuk();
			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
		}else{
			kontrolaProtoka.UgasiSveDijaloge();
		}
	}

	/// <summary>
	/// Unknown names are ignored. Both the x button and the OK button go through Exit.
	/// </summary>
	public void KlikNa2DObjekat(string imeObjekta){
		if(imeObjekta == "xSettingsDugme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			Exit();
			return;
		}else if(imeObjekta == "OKSettingsDugme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			Exit();
			return;
		}else if(imeObjekta == "SoundButton"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			ToggleSound();
			return;
		}else if(imeObjekta == "NotificationButton"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			ToggleNotif();
			return;
		}else if(imeObjekta == "LanguageButton"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtoka.PromenaJezikaDijalog();
			return;
		}else if(imeObjekta == "LegalAndSupportButton"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtoka.LegalSupportDijalog();
			return;
		}else if(imeObjekta == "HowToPlayButton"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtoka.UpaliTutotijal();
			return;
		}else if(imeObjekta == "MoreGamesButton"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			if(GameObject.Find("Komunikacija") != null){
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("MoreGames", false);
			}
			return;
		}else if(imeObjekta == "SaveLoadButton"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtoka.UpaliSaveLoadDijalog();
			return;
		}else if(imeObjekta == "VaucherButton"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtoka.VauceherDijalog();
			return;
		}else if(imeObjekta == "SeeMyCodeDugme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtoka.UpaliZakljucanKodDijalog();
			return;
		}else if(imeObjekta == "FacebookLogInButton"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
		}else if(imeObjekta == "FaceBookLogOutButton"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
		}
	}

	private void AnimacijaDugmeta(string arg, int on){
		if(on == 0){
			pom = arg;
			if(GameObject.Find(pom) != null){
				if(GameObject.Find(pom).GetComponent<Animator>() != null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
				}
			}
		}else{
			if(GameObject.Find(pom) != null){
				if(GameObject.Find(pom).GetComponent<Animator>() != null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
				}
			}
		}
	}

	/// <summary>
	/// Same lookup as the daily reward screen, but with a reach of 30 units instead of 50.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if(Physics.Raycast(ray , out hit, 30)){
			return hit.transform.name;
		}
		return string.Empty;
	}

	/// <summary>
	/// Stores the flag in Konstante, then calls OsveziPosleSnimanja on the save/load dialog.
	/// </summary>
	public void ImaSaveove(bool ima){
		Konstante.imaSaveGame = ima;
		saveloadDijalog.OsveziPosleSnimanja();
	}

	void ProveriGoogle(){
		if(GameObject.Find("GooglePlay") != null){
			GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().SettingsProvera();
		}
	}

	/// <summary>
	/// Any value other than "logovan" counts as signed out; the result is copied into
	/// Konstante.prijavljenNaGoogle.
	/// </summary>
	public void ProverioGoogle(string pom){
		Debug.Log("proverio google: " + pom);
		if(pom == "logovan"){
			prijavljen = true;
		}else{
			prijavljen = false;
		}
		Konstante.prijavljenNaGoogle = prijavljen;
	}
}
