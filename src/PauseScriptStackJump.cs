/*
 * Pauses the stacking game: while this menu is enabled, game time is frozen, and at most one
 * cross-promotion tile is shown. Taps on the HUD become button actions. A tap is resolved by
 * casting a ray from HudCamera and reading the name of the object hit. The action fires only if
 * press and release hit the same object. AnimacijaDugmeta sets the pressed-state animator flag on
 * press and clears it on release. Resume and the back key both ask KontrolaBlokova to hide the
 * pause. OnDisable restores the time scale.
 */
using UnityEngine;

public class PauseScriptStackJump : MonoBehaviour {
	public AudioSource KlikZvuk;
	private string rez;
	public GameObject loader;
	//CrossPromo
	[Header ("CrossPromo")]
	public GameObject crossPromoCeo;
	public GameObject[] games;
	
	public Camera HudCamera;
	private string pom = string.Empty; //potrebna deklaracija i dodela empty stringa za animaciju dugmeta

	// Use this for initialization
	void Start () {
	}
	
	void OnEnable(){
		// A time scale of 0 stops physics and scaled motion, but Update still runs every frame, so
		// taps and the back key keep working while paused.
		Time.timeScale = 0;
		// Every tile is hidden first so that only the one chosen below can be visible, whatever an
		// earlier enable left on.
		for (int i = 0; i < games.Length; i++) {
			games[i].SetActive(false);
		}
		//CrossPromo
		if (!CheckExternalApps._instanca.ifAppInstalled(CheckExternalApps.appList.Emma)) {
			games[0].SetActive(true);
			crossPromoCeo.SetActive(true);
		} else if (!CheckExternalApps._instanca.ifAppInstalled(CheckExternalApps.appList.Masha)) {
			games[1].SetActive(true);
			crossPromoCeo.SetActive(true);
		} else if (!CheckExternalApps._instanca.ifAppInstalled(CheckExternalApps.appList.Oscar)) {
			games[2].SetActive(true);
			crossPromoCeo.SetActive(true);
		} else if (!CheckExternalApps._instanca.ifAppInstalled(CheckExternalApps.appList.LadyDog)) {
			games[3].SetActive(true);
			crossPromoCeo.SetActive(true);
		} else {
			crossPromoCeo.SetActive(false);
		}
	}
	
	void OnDisable(){
		Time.timeScale = 1;
	}
	
	void Update () {
		//touch na back dugme
		if (Input.GetKeyUp(KeyCode.Escape)) { 
			// When the static flag is off, back closes the pause. When it is on, the key is only
			// forwarded to the Komunikacija object and the pause stays open.
			if (!Konstante.Chartboost) {
				KontrolaBlokova._instanca.PaliGasiPauzu(false);
			} else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			}
		}
		
		//touch input
		if(Input.GetMouseButtonDown(0)){
			// The name hit on press is kept in rez until release, so the two can be compared.
			rez = RaycastFunct(Input.mousePosition);
			Debug.Log("KLIK NA " + rez);
			if(rez != string.Empty){ AnimacijaDugmeta(rez,0); }
		}else if(Input.GetMouseButtonUp(0)){
			if(rez != string.Empty){
				if( rez == RaycastFunct(Input.mousePosition) ){ // ovim onemogucavam da ukoliko odklikne van dugmeta da nece nista da se desi
				
					if(rez == "RestartDugme"){
						KlikZvuk.Play();
						// Time.timeScale is global and carries over into the reloaded scene, so it
						// is set back to 1 before reloading.
						Time.timeScale = 1;
						Application.LoadLevel(Application.loadedLevel);
					}else if( rez == "ExitDugme"){
						KlikZvuk.Play();
						Time.timeScale = 1;
						// Exit only switches on the loader object; this script does nothing else
						// to leave the game.
						loader.SetActive(true);
					
					}else if(rez == "ResumeDugme"){
						KlikZvuk.Play();
						Time.timeScale = 1;
						KontrolaBlokova._instanca.PaliGasiPauzu(false);
					}else if(rez == "ResumeDugme1"){
						KlikZvuk.Play();
						Time.timeScale = 1;
						KontrolaBlokova._instanca.PaliGasiPauzu(false);
					}else if ( rez == "SoundOnOffDugme"){
						// The toggle is skipped when no shared sound button instance or component
						// exists, but the click sound still plays.
						if (MiniGamesSoundButton.soundButtonInstance != null && MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>() != null) {
							MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>().SoundButtonClicked();
						}
						KlikZvuk.Play();
					} else if (rez == "emmaDugme") {
						// Each cross-promotion button opens the store page of its app. The button
						// names must match the tile objects in games.
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.mycatemma.virtualpet");
					} else if (rez == "oscarDugme") {
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.oscarthecat.myvirtualpet");
					} else if (rez == "mashaDugme") {
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.mashathedog.myvirtualpet");
					} else if (rez == "ladyDogDugme") {
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.mytalkingladydog.virtualpet");
					}
				}
			}
			// Runs on every release, even after a missed press. It clears the flag on pom, the
			// last name stored on a hit press, rather than on rez.
			AnimacijaDugmeta(rez,1);
		}
		
		//touch kraj
	}
	
	/// <summary>
	/// When on is 0, arg is stored in pom and the "dugmePritisnuto" flag on that object is set. Any
	/// other value clears the flag on pom and ignores arg. Objects without an Animator are skipped.
	/// </summary>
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
		// The screen point is shifted by 4.71 along z before the ray is built. Only 3D colliders
		// within 30 units are hit.
		Ray ray = HudCamera.ScreenPointToRay( tach + Vector3.forward * 4.71f );
		if(Physics.Raycast(ray, out hit, 30f)){
			// The result is the GameObject name, so buttons work only while their names match the
			// strings compared in Update.
			return hit.transform.name;
		}
		
		return string.Empty; //ovo je oznaka da nije nista tacnulo
	}
}
