/*
 * Error notice that holds Konstante.dialogActive while enabled. Escape closes every dialog via
 * UgasiSveDijaloge, or removes the ad when the Konstante.Chartboost flag is set. xDugme and
 * OkDugme instead go back to the save/load dialog, so the two ways out lead to different screens.
 */
using UnityEngine;

public class ErrorSavingGame : MonoBehaviour {
	
	public Camera 					HudCamera;
	string 							rez2dKamera;
	public KontrolaProtokaKrozEkrane 		kontrolaProtoka;


	// Use this for initialization
	void Start () {
	}
	
	void OnEnable () {
		Konstante.dialogActive = true;
	}
	
	void OnDisable () {
		Konstante.dialogActive = false;
	}
	
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)){
			if (Konstante.Chartboost){
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			} else {
				kontrolaProtoka.UgasiSveDijaloge();
			}
		}
		
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		} else if (Input.GetMouseButtonUp (0)){
			string pom = RaycastFunct2DCamera (Input.mousePosition);
			// Both names must match and be non-empty, so a press and release that miss every
			// collider are ignored.
			if (rez2dKamera == pom && pom != string.Empty){
				KlikNa2DObjekat(pom);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}
	
	void KlikNa2DObjekat (string imeObjekta){
		// Uses PustiZvuk, not PustiZvukInterface, and it plays before the name is checked.
		KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
		if (imeObjekta == "xDugme"){
			kontrolaProtoka.UpaliSaveLoadDijalog ();
		} else if (imeObjekta == "OkDugme"){
			kontrolaProtoka.UpaliSaveLoadDijalog ();
		}
	}
	
	string pom = string.Empty;
	/// <summary>
	/// Release clears dugmePritisnuto on the object stored at press, ignoring arg.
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
	
	string RaycastFunct2DCamera (Vector3 tach){
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if(Physics.Raycast(ray,out hit, 30)){
			return hit.transform.name;
		}
		return "";
	}
}
