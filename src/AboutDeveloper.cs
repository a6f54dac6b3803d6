/*
 * Runs the about-developer panel. On enable it looks up the ForcedUpdateHelper on the object named
 * Komunikacija, sets Konstante.dialogActive and decides which buttons are visible. Each frame it
 * handles Escape, then turns a press and release over the same HUD collider into a click. A click
 * is dispatched by object name to a sound plus either a URL or a RazneFunkcije command on
 * Komunikacija. Press and release share the rez2dKamera and pom fields, so the held look is
 * cleared on the button last pressed.
 */
using UnityEngine;

public class AboutDeveloper : MonoBehaviour {
	
	public Camera 					HudCamera;
	string 							rez2dKamera;
	public KontrolaProtokaKrozEkrane 		kontrolaProtoka;
	/// <summary>
	/// Set only in OnEnable; if no Komunikacija object exists then, it keeps its earlier value,
	/// which is null until one has been found.
	/// </summary>
	ForcedUpdateHelper				update;
	public GameObject				rateUsDugme;
	/// <summary>
	/// Overlay whose active state doubles as the update switch: PodesiDugmice shows it when no
	/// update is needed, and the UpdateDugme click does nothing while it is active.
	/// </summary>
	public GameObject 				updateDugmeNeDostupno;
	
	// Use this for initialization
	void Start () {
	}
	
	void OnEnable () {
		if (GameObject.Find("Komunikacija") != null){
			// Looked up before PodesiDugmice runs, because that method reads update to choose the
			// overlay state.
			update = GameObject.Find("Komunikacija").GetComponent<ForcedUpdateHelper>();
		}
		Konstante.dialogActive = true;
		PodesiDugmice ();
	}

	void OnDisable () {
	}
	
	void Update () {
		
		// Escape is read before the mouse, so in a frame with both, the click is still handled
		// after Escape.
		if (Input.GetKeyUp (KeyCode.Escape)){
			// With the Konstante.Chartboost flag set, Escape only sends SkloniChartboost to
			// Komunikacija and leaves this panel open; otherwise it leaves through
			// LegalSupportDijalog.
			if (Konstante.Chartboost){
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			} else {
				kontrolaProtoka.LegalSupportDijalog();
			}
		}
		
		if (Input.GetMouseButtonDown (0)) {
			// The name under the pointer at press is kept so release can compare against it; an
			// empty string means nothing was hit.
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		} else if (Input.GetMouseButtonUp (0)){
			string pom = RaycastFunct2DCamera (Input.mousePosition);
			// A click fires only when release lands on the same object as press, so dragging off a
			// button cancels it. Two misses also compare equal, but an empty name matches no
			// branch in KlikNa2DObjekat.
			if (rez2dKamera == pom){
				KlikNa2DObjekat(pom);
			}
			// Sent whether or not the click fired, so the held look is always cleared on release.
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}
	
	/// <summary>
	/// Compares the hit name against each known button in turn, and every matched branch plays
	/// interface sound 0 first. Calls routed through Komunikacija are skipped silently when that
	/// object is absent, while plain links open directly with Application.OpenURL.
	/// </summary>
	void KlikNa2DObjekat (string imeObjekta){
		if (imeObjekta == "CloseDuggme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtoka.LegalSupportDijalog();
			
		} else if (imeObjekta == "WebDugme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			Application.OpenURL ("https://www.taldevo.example/");
			
		} else if (imeObjekta == "PlayStoreDugme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije ("MoreGames", false);
			}
			
		} else if (imeObjekta == "AppStoreDugme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			Application.OpenURL ("https://itunes.apple.com/us/developer/taldevo/id000000000");
		
		} else if (imeObjekta == "WindowsStoreDugme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			Application.OpenURL ("https://www.microsoft.com/en-us/store/search/games?q=taldevo");
			
		} else if (imeObjekta == "AmazonDugme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			Application.OpenURL ("https://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=Taldevo%20D.O.O.&node=2350149011");
			
		} else if (imeObjekta == "MailDugme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije ("ContactUs", false);
			}
			
		} else if (imeObjekta == "FacebookDugme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije ("CallFBLikePage", false);
			}
			
		} else if (imeObjekta == "TwitterDugme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije ("CallFollowOnTwitter", false);
			}
			
		} else if (imeObjekta == "LinkedInDugme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			Application.OpenURL ("https://www.linkedin.com/company-beta/0000000/");
			
		} else if (imeObjekta == "InstagramDugme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			// A stored ImaInstagram key selects the app's URL scheme; without it the web profile
			// opens instead.
			if (!PlayerPrefs.HasKey("ImaInstagram")){
				Application.OpenURL ("https://www.instagram.com/taldevo/");
			} else {
				Application.OpenURL ("instagram://user?username=taldevo");
			}
			
		} else if (imeObjekta == "YoutubeDugme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije ("CallSubscribeYoutube", false);
			}
			
		} else if (imeObjekta == "GooglePlusDugme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			Application.OpenURL ("https://plus.google.com/+Taldevo");
			
		} else if (imeObjekta == "BehanceDugme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			Application.OpenURL ("https://www.behance.net/taldevo");
			
		} else if (imeObjekta == "RateUsDugme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije ("RateUS", false);
			}
			
		} else if (imeObjekta == "MoreGamesDugme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije ("MoreGames", false);
			}
			
		} else if (imeObjekta == "ShareDugme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije ("DefaultShareSlikeIzShopa", false);
			}
			
		} else if (imeObjekta == "UpdateDugme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			// The overlay is active when no update helper was found or no update is required, so
			// this button only acts when CheckUpdateRequired was true at the last enable. The
			// sound still plays before this early return.
			if (updateDugmeNeDostupno.activeInHierarchy){
				return;
			}
			// Sends the same RateUS command as RateUsDugme, then logs the event name
			// rate_us_about_developer through a second, separate lookup.
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije ("RateUS", false);
			}
			if (GameObject.Find ("Komunikacija") != null) { 
				GameObject.Find ("Komunikacija").SendMessage("LogujFlurryDogadjaj", "rate_us_about_developer");
			}
		}
	}
	
	/// <summary>
	/// Only OnEnable calls this, so changes to the stored keys or update state show up the next
	/// time the panel opens.
	/// </summary>
	void PodesiDugmice (){
		// Once the Rejtovao key exists, whatever its value, the rate button stays hidden.
		if(PlayerPrefs.HasKey("Rejtovao")) {
			rateUsDugme.SetActive(false);
		} else {
			rateUsDugme.SetActive(true);
		}
		// No helper turns the overlay on, a helper reporting an update turns it off, and one
		// reporting none turns it on. CheckUpdateRequired runs twice, once for the log and once
		// for the decision.
		if (update == null){
			updateDugmeNeDostupno.SetActive(true);
		} else {
			Debug.Log ("Proveravam da li ima update: " + update.CheckUpdateRequired());
			if (update.CheckUpdateRequired()){
				updateDugmeNeDostupno.SetActive(false);
			} else {
				updateDugmeNeDostupno.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Name of the last pressed object, shared between the press and release calls of
	/// AnimacijaDugmeta.
	/// </summary>
	string pom = string.Empty;
	/// <summary>
	/// With on 0 it records arg and sets the Animator bool dugmePritisnuto to true. Any other value
	/// ignores arg and clears the bool on the object recorded at press. Objects not found by name,
	/// or without an Animator, are skipped.
	/// </summary>
	void AnimacijaDugmeta (string arg, int on){
		if (on == 0) {		
			pom = arg;
			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator>() != null) {
					GameObject.Find (pom).GetComponent<Animator>().SetBool ("dugmePritisnuto", true);
				}
			}
		} else {
			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator>() != null) {
					GameObject.Find (pom).GetComponent<Animator>().SetBool ("dugmePritisnuto", false);
				}
			}
		}
	}
	
	/// <summary>
	/// Casts from the HUD camera through the screen point, with 4.71 added to its z, for at most 30
	/// units using 3D physics, so buttons need 3D colliders. Returns the hit transform's name, or
	/// an empty string on a miss.
	/// </summary>
	string RaycastFunct2DCamera (Vector3 tach){
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if(Physics.Raycast(ray,out hit, 30)){
			return hit.transform.name;
		}
		return "";
	}
}
