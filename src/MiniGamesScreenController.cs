/*
 * Builds and runs the mini-games list. Awake pairs each sveIgre entry by index with a child of
 * contentContainer. Start then sizes the grid cells, hides surplus children, localizes names and
 * sets each tile up as an internal game, an external app or a native ad. OnEnable refreshes the
 * native-ad tiles and relocalizes when the stored language has changed, and OnApplicationPause
 * sets the tiles up again on resume. Update turns press and release raycasts against HudCamera
 * into button animations and clicks. A tile click is parsed back to its index and loads a scene,
 * opens a native ad or opens an external app, with shared state kept in static Konstante flags.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.Collections;
using Malee;



public class MiniGamesScreenController : MonoBehaviour {
	#region Public Exposed -> These Fields Set from Editor

	public Camera HudCamera;
	/// <summary>
	/// Name of the collider hit on press, compared with the release hit so a click counts only when
	/// both land on the same object.
	/// </summary>
	string rez2dKamera;

	private Komunikacija kom;
	


	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public xmlParserKojiVracaTekst xmlparser;
	
	public UnityEngine.UI.GridLayoutGroup contentContainer;

	[Reorderable]
	public SveIgrePodesavanjeFinal sveIgre;

	public Animator ekranAnim;

	/// <summary>
	/// Language used for the last localization pass, compared with PlayerPrefs "jezik" in OnEnable.
	/// </summary>
	private string trenutniJezik = string.Empty;
	/// <summary>
	/// Set true only at the end of Start; Unity runs the first OnEnable before Start, so that first
	/// enable skips the refresh.
	/// </summary>
	private bool osveziNativeAd;
	/// <summary>
	/// Set in Start so resume handling cannot set tiles up before the initial setup has run.
	/// </summary>
	private bool pauza;
	/// <summary>
	/// True while a slider is being dragged; it suppresses the press animation and swallows the
	/// next release.
	/// </summary>
	private bool aktivanSlajder;

	#endregion
	/// <summary>
	/// Index of an internal game blocked by the tired dialog, or -1 when none is pending;
	/// UpaliIgruPosleOdgledanogVidea consumes it.
	/// </summary>
	private int pokusanaIgra = -1;

	/// <summary>
	/// Per-entry settings. The tile kind is chosen in order: nativeAd first, then eksterna,
	/// otherwise an internal game loading scene kojaScena. An xmlBroj of -1 means the plain imeIgre
	/// is shown instead of localized text.
	/// </summary>
	[System.Serializable]
	public class SveIgrePodesavanje{
		public string imeIgre;
		[Header("Za Eksterne")]
		public bool eksterna;
		public bool nativeAd;
		public string paket;
		public string direktLinkIOS;
		public string LinkIgreIOS;
		
		[Header("Za Interne")]
		public int kojaScena;
		public bool ugasiIgru;
		[Header("Za SVE")]
		public string imeTekstureIkonice;
		public int xmlBroj;
		public PoljeMiniGames polje;
	}

	/// <summary>
	/// Non-generic subclass that gives Unity a concrete type to serialize for the reorderable list.
	/// </summary>
	[System.Serializable]
	public class SveIgrePodesavanjeFinal : ReorderableArray<SveIgrePodesavanje>{

	}

	/// <summary>
	/// Entry i is bound to child i, so the grid needs at least as many children as sveIgre has
	/// entries or GetChild fails.
	/// </summary>
	void Awake(){
		for(int i = 0;i < sveIgre.Length;i++){
			sveIgre[i].polje = contentContainer.transform.GetChild(i).GetComponent<PoljeMiniGames>();
		}

		for(int i = 0;i < sveIgre.Length;i++){
			// These "MiniGamesDugme" + index names are what KlikNa2DObjekat parses back into an
			// entry index.
			sveIgre[i].polje.PodesiImeDugmeta("MiniGamesDugme" + i);
		}
	}
	
	void Start(){
		float aspectRatio = (float)Screen.width/(float)Screen.height;
		// The cell width grows with the aspect ratio. For 1920x1080 the ratio is 1.778, so 676.88
		// * 1.778 - 2.66 gives a width of about 1200.7, with the height fixed at 550.
		float sirinaPolja = (676.88135f * aspectRatio) - 2.661016f;
		contentContainer.cellSize = new Vector2(sirinaPolja, 550f);
		pauza = true;
		// Google Play sign-in is attempted only once per install, with the LogujSeJednom key
		// recording that it happened.
		if (!PlayerPrefs.HasKey ("LogujSeJednom")) {
			PlayerPrefs.SetString ("LogujSeJednom", "sss");
			if (GameObject.Find ("GooglePlay") != null) {
				GameObject.Find ("GooglePlay").GetComponent<GPlaySkripta> ().LogujSe (false);
			}
		} 
		trenutniJezik = PlayerPrefs.GetString ("jezik", "Engleski");
		// Order matters: surplus children are hidden first, then names are localized, and
		// PodesiPolja may then overwrite names while setting the tile kind.
		PodesiBrojPolja ();
		PodesiLokalizaciju();
		PodesiPolja ();
		osveziNativeAd = true;
	}
	
	void OnEnable(){
		// kom stays null when no Komunikacija object exists, which skips analytics logging on
		// launch.
		if (GameObject.Find ("Komunikacija") != null) {
			kom = GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ();
		}
		// Stays true while this screen is enabled; NoveVideoReklame reads it to ignore box clicks
		// behind the list.
		Konstante.fullScreenActive = true;
		if(osveziNativeAd){
			OsveziNativeAd ();
			if(trenutniJezik != PlayerPrefs.GetString ("jezik", "Engleski")){
				PodesiLokalizaciju();
				trenutniJezik = PlayerPrefs.GetString ("jezik", "Engleski");
			}
		}
	}

	void OnDisable(){
		Konstante.fullScreenActive = false;
	}

	void OnApplicationPause(bool paused){
		if(pauza){
			if(!paused){
				// On resume, install state and ad availability are read again, since they may have
				// changed while the app was in the background.
				PodesiPolja();
			}
		}
	}

	private void Exit(){//20072016
		kontrolaProtoka.UpaliPrethodnuSobu ();
	}

	/// <summary>
	/// A native ad counts as available only when the flag is set and the title, call to action and
	/// description are all non-empty.
	/// </summary>
	private bool ProveriDaLiImaNativeAd(){
		if (Konstante.imaNativeAdLista == true) {
			if (!string.IsNullOrEmpty(Konstante.adtitleLista) && !string.IsNullOrEmpty(Konstante.adCalltoActionLista) && !string.IsNullOrEmpty(Konstante.adDescriptionLista)) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Uses the same native-ad branch as PodesiPolja but touches only nativeAd entries. A tile is
	/// hidden when no ad is available or the BlokirajReklame key exists.
	/// </summary>
	private void OsveziNativeAd(){
		for(int i = 0;i < sveIgre.Length;i++){
			if (sveIgre [i].nativeAd) {
				if (ProveriDaLiImaNativeAd () && !PlayerPrefs.HasKey("BlokirajReklame")) {
					// The tile's xmlParserUIText is switched off before the ad title is written
					// into the tile.
					sveIgre [i].polje.GetComponent<xmlParserUIText> ().enabled = false;
					sveIgre [i].polje.UpaliDugmeZaNativeAd ();
					sveIgre [i].polje.PodesiSlikuZaNativeAd (Konstante.putanjaDoLogoaLista);
					sveIgre[i].polje.PodesiTekstZaNativeInstall(Konstante.adCalltoActionLista);
					sveIgre [i].polje.PodesiImeIgre (Konstante.adtitleLista, true);
					sveIgre [i].polje.gameObject.SetActive (true);
				} else {
					sveIgre [i].polje.gameObject.SetActive (false);	
				}
			}
		}
	}

	private void PodesiPolja(){
		for(int i = 0;i < sveIgre.Length;i++){
			if (sveIgre [i].nativeAd) {
				if (ProveriDaLiImaNativeAd () && !PlayerPrefs.HasKey("BlokirajReklame")) {
					sveIgre [i].polje.GetComponent<xmlParserUIText> ().enabled = false;
					sveIgre [i].polje.UpaliDugmeZaNativeAd ();
					sveIgre [i].polje.PodesiSlikuZaNativeAd (Konstante.putanjaDoLogoaLista);
					sveIgre[i].polje.PodesiTekstZaNativeInstall(Konstante.adCalltoActionLista);
					sveIgre [i].polje.PodesiImeIgre (Konstante.adtitleLista, true);
					sveIgre [i].polje.gameObject.SetActive (true);
				} else{
					sveIgre [i].polje.gameObject.SetActive (false);	
				}
			} else if (sveIgre [i].eksterna) {
				// An external entry with ugasiIgru set is hidden entirely and gets no further
				// setup.
				if(sveIgre[i].ugasiIgru){
					sveIgre[i].polje.gameObject.SetActive (false);
				}else{
					sveIgre[i].polje.gameObject.SetActive (true);
					// Installation is checked only when a Komunikacija object exists; otherwise
					// the Download button is shown.
					if(GameObject.Find("Komunikacija") != null){
						if (CheckExternalApps._instanca.IsAppInstalled (sveIgre[i].paket))
						{
							sveIgre[i].polje.PodesiPlayDowloadDugme(true);
						}else{
							sveIgre[i].polje.PodesiPlayDowloadDugme(false);						
						}
					}else{
						sveIgre[i].polje.PodesiPlayDowloadDugme(false);
					}
					if(sveIgre[i].xmlBroj != -1){
						sveIgre[i].polje.PodesiImeIgre(xmlparser.VratiMiTekstInterfejs(sveIgre[i].xmlBroj), false);
					}else if(!sveIgre[i].nativeAd){
						sveIgre[i].polje.PodesiImeIgre(sveIgre[i].imeIgre, false);
					}
					sveIgre[i].polje.PodesiIkonicu(sveIgre[i].imeTekstureIkonice);
				}
			}else{
				// Internal games always show the Play button.
				sveIgre[i].polje.PodesiPlayDowloadDugme(true);
				if(sveIgre[i].xmlBroj != -1){
					sveIgre[i].polje.PodesiImeIgre(xmlparser.VratiMiTekstInterfejs(sveIgre[i].xmlBroj), false);
				}else if(!sveIgre[i].nativeAd){
					sveIgre[i].polje.PodesiImeIgre(sveIgre[i].imeIgre, false);
				}
				sveIgre[i].polje.PodesiIkonicu(sveIgre[i].imeTekstureIkonice);
			}
		}
	}

	/// <summary>
	/// Children whose index is at or past sveIgre.Length are deactivated whether or not an ad is
	/// available. For example, 12 children and 10 entries hide children 10 and 11.
	/// </summary>
	private void PodesiBrojPolja(){
		for (int i = 0; i < contentContainer.transform.childCount; i++) {
			if (ProveriDaLiImaNativeAd () && !PlayerPrefs.HasKey("BlokirajReklame")) {
				if (i >= sveIgre.Length){
					contentContainer.transform.GetChild (i).gameObject.SetActive (false);
				}
			}else if (i >= sveIgre.Length){
				contentContainer.transform.GetChild (i).gameObject.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Skips entries without a tile, and leaves native-ad tiles with their ad title.
	/// </summary>
	private void PodesiLokalizaciju(){//7112017 - dodat slucaj da ne postoji donji objekat
		for(int i = 0;i < sveIgre.Length;i++){
			if(sveIgre[i].polje != null){
				if(sveIgre[i].xmlBroj != -1 && !sveIgre[i].nativeAd){
					sveIgre[i].polje.PodesiImeIgre(xmlparser.VratiMiTekstInterfejs(sveIgre[i].xmlBroj), false);
				}else if(!sveIgre[i].nativeAd){
					sveIgre[i].polje.PodesiImeIgre(sveIgre[i].imeIgre, false);
				}
			}
		}
	}

	/// <summary>
	/// True takes effect at once, while false is delayed 0.1 s through a coroutine that restarts on
	/// each call. That way the release ending a drag still sees true and is not treated as a click.
	/// </summary>
	public void AktivanSlajder(bool arg){
		if (arg) {
			aktivanSlajder = arg;
		} else {
			StopCoroutine ("OdblokirajKlik");
			StartCoroutine ("OdblokirajKlik");
		}
	}

	IEnumerator OdblokirajKlik(){
		yield return new WaitForSeconds (0.1f);
		aktivanSlajder = false;
	}
	
	void Update () {
		// With Chartboost showing, Escape asks Komunikacija to dismiss it; otherwise it leaves the
		// screen unless a dialog is active.
		if (Input.GetKeyUp (KeyCode.Escape)){
            if (Konstante.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage(("SkloniChartboost"));
                }
            }
            else if (!Konstante.dialogActive)
            {
                Exit();
            }
		}
		
		
		if(Input.GetMouseButtonDown(0)){
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			if (!aktivanSlajder) {
				AnimacijaDugmeta (rez2dKamera, 0);
			}
		}else if(Input.GetMouseButtonUp(0)){
			string rez2d = RaycastFunct2DCamera(Input.mousePosition);
			// A release that ends a drag only clears the flag and resets the pressed animation.
			if(aktivanSlajder){
				aktivanSlajder = false;
				AnimacijaDugmeta(rez2dKamera, 1);
				return; 
			}
			if(rez2dKamera == rez2d){
				KlikNa2DObjekat(rez2d);
			}
			// Resets the animation on the object stored at press time, whether or not a click
			// fired.
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta){
		// An empty name means the raycast hit nothing, so no click sound plays.
		if(imeObjekta != string.Empty){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
		}
		if(imeObjekta == "CloseDuggme"){
			Exit();
		}
		if(imeObjekta == "CoinsHolderDugme"){
			Konstante.upaliShopIzListeMiniIgrica = true;
			kontrolaProtoka.UpaliShopZaCoins();
		}else if(imeObjekta == "DiamondsHolderDugme"){
			Konstante.upaliShopIzListeMiniIgrica = true;
			kontrolaProtoka.UpaliShopZaDijamante();
		}else if(imeObjekta == "adchoiceDugme"){
			Debug.Log("adchoiceDugme mini games lista");
			Application.OpenURL(Konstante.adAdChoiceUrlLista);
		}else if(imeObjekta.Contains("MiniGames")){
			// Substring(14) strips the 14-character "MiniGamesDugme" prefix, so "MiniGamesDugme3"
			// gives index 3; any other name containing "MiniGames" makes int.Parse throw.
			int i = int.Parse(imeObjekta.Substring(14));
			if(!sveIgre[i].eksterna && !sveIgre[i].nativeAd){//ako je interna igra
				// While umoranJe is set, the index is kept and the tired dialog opens instead of
				// loading the scene.
				if(!Konstante.umoranJe){
					Konstante.vremePaljenjaMiniIgrice = Time.time;
					Konstante.izMiniIgrica = true;
					Konstante.odigraoMiniIgricu = true;
					Konstante.igraoMiniIgruUOvojSesiji = true;
					if(kom != null){
						string imeDogadjaja;
						if(sveIgre[i].xmlBroj != -1){
							imeDogadjaja = xmlparser.VratiMiTekstInterfejs(sveIgre[i].xmlBroj);
						}else{
							imeDogadjaja = sveIgre[i].imeIgre;
						}
						// The event name is built from imeIgre, not from the localized text.
						kom.LogujFlurryDogadjaj("MiniIgra_Ulaz_" + sveIgre[i].imeIgre);
					}
					SceneManager.LoadScene(sveIgre[i].kojaScena);
				}else{
					pokusanaIgra = i;
					kontrolaProtoka.UpaliToTiredDijalog();
				}
			}else if(sveIgre[i].nativeAd){
				Debug.Log("Klika Na Native AD");
				// The native-ad tile is hidden once clicked, before the ad is opened through
				// Komunikacija.
				sveIgre[i].polje.gameObject.SetActive(false);
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().OtvoriNativeAdLista ();
				}
			}else{
				OtvoriExternuIgru(sveIgre[i].paket, sveIgre[i].LinkIgreIOS, sveIgre[i].direktLinkIOS);
			}
		}
	}
	
	/// <summary>
	/// Does nothing when no blocked game is pending; otherwise it sets the same flags and logs the
	/// same event as a direct launch.
	/// </summary>
	public void UpaliIgruPosleOdgledanogVidea(){
		if (pokusanaIgra != -1) {
			Konstante.vremePaljenjaMiniIgrice = Time.time;
			Konstante.izMiniIgrica = true;
			Konstante.odigraoMiniIgricu = true;
			Konstante.igraoMiniIgruUOvojSesiji = true;
			if(kom != null){
				string imeDogadjaja = sveIgre[pokusanaIgra].imeIgre;
				kom.LogujFlurryDogadjaj("MiniIgra_Ulaz_" + imeDogadjaja);
			}
			SceneManager.LoadScene (sveIgre [pokusanaIgra].kojaScena);
			pokusanaIgra = -1;
		}
	}
	
	void OtvoriExternuIgru(string arg, string linkIOS, string direktLink){
		string uriEksterni = string.Empty;
		uriEksterni = arg;

		// Having a Komunikacija object is taken as a sign of an Android device; an installed app
		// is opened through it, and otherwise the Play Store page for the package opens.
		if(GameObject.Find("Komunikacija") != null){//znaci da je uopste ovo uredjaj android
			if(CheckExternalApps._instanca.IsAppInstalled(uriEksterni)){
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OpenExtern(arg);//posalji na eksterni kod
			}else{//sumnja da uopste moze ovde osim na debug racunaru
				Application.OpenURL("https://play.google.com/store/apps/details?id=" + arg);
			}
		}else{
		}
	}
	


	/// <summary>
	/// Name of the pressed object, kept so the release resets the same object even if the pointer
	/// has moved.
	/// </summary>
	private string pom = string.Empty;

	/// <summary>
	/// on 0 stores the name and sets dugmePritisnuto true; any other value clears it on the stored
	/// name, and each step is skipped when the object or its Animator is not found.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on){
		if(on == 0){
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}else{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}

	/// <summary>
	/// Returns the name of the first collider within 30 units along the HudCamera ray, or an empty
	/// string, which every caller treats as "nothing hit".
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit objekat;
		Ray raj = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if(Physics.Raycast(raj,out objekat, 30)){
			return objekat.transform.name;
		}
		return string.Empty;
	}
}
