/*
 * Shows the video-reward box models only while Konstante.imaVideoReklame is true, polling ad
 * availability through Komunikacija after each enable. A click on the "Box_animacija" collider
 * plays the box click animation and then requests a video. The click must start and end on that
 * collider, with no dialog open, no full-screen list (set by MiniGamesScreenController) and no
 * level-up running.
 */
using System.Collections;
using UnityEngine;

public class NoveVideoReklame : MonoBehaviour {
    #region Public Exposed -> These Fields Set from Editor
    public Camera mainCam;
    public GameObject kovcegModel;
    public GameObject dugmeModel;
    public KutijaKontrola kutija;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    #endregion
    /// <summary>
    /// Set when a click is accepted and cleared once PustiVideo finishes waiting, so taps during
    /// those 1.2 s are ignored; OnEnable resets it.
    /// </summary>
    private bool blokirajKlik;
    string rez3dKamera = string.Empty;

	void Start () {
	
	}

	void OnEnable(){
		blokirajKlik = false;
		ProveriVideoZaKovceg ();
	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);	
		}else if(Input.GetMouseButtonUp(0)){
			string rez3d = RaycastFunct3DCamera(Input.mousePosition);
			if(rez3dKamera == rez3d && rez3dKamera == "Box_animacija" && !blokirajKlik && !Konstante.dialogActive && !Konstante.fullScreenActive && !Konstante.poceoLevelUp){
				blokirajKlik = true;
				KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(9, 0.3f);
				StartCoroutine("PustiVideo");
			}	
		}
	}
	
	string RaycastFunct3DCamera(Vector3 tach){
		RaycastHit objekat;
		Ray raj = mainCam.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if(Physics.Raycast(raj,out objekat, 30)){
			return objekat.transform.name;
		}
		return string.Empty;
	}
	
	/// <summary>
	/// The 1.2 s wait lets the box click animation (state 5) play before the video request goes
	/// out.
	/// </summary>
	IEnumerator PustiVideo(){
		kutija.KliknuoNaKutiju ();
		yield return new WaitForSeconds (1.2f);
		Konstante.pustenVideoNaKutiju = true;
		blokirajKlik = false;
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().PustiVideoReklame ("kutija");
		}
	}
	
	void ProveriVideoZaKovceg(){
		StartCoroutine ("ProveriZaKovceg");
	}
	
	/// <summary>
	/// Visibility is applied at 0, 1, 4 and 7 seconds, with availability requests at 0, 3 and 6
	/// seconds, so each update follows a request by one second. Unity stops the coroutine when the
	/// object is deactivated.
	/// </summary>
	IEnumerator ProveriZaKovceg(){
		if (Konstante.imaVideoReklame) {
			dugmeModel.SetActive(true);
			kovcegModel.SetActive(true);
		} else {
			kovcegModel.SetActive(false);
			dugmeModel.SetActive(false);
		}
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().ProveriVideoReklame ("ostalo");
		}
		
		yield return new WaitForSeconds(1.0f);
		
		if (Konstante.imaVideoReklame) {
			dugmeModel.SetActive(true);
			kovcegModel.SetActive(true);
		} else {
			kovcegModel.SetActive(false);
			dugmeModel.SetActive(false);
		}
		yield return new WaitForSeconds(2.0f);
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().ProveriVideoReklame ("ostalo");
		}
		
		yield return new WaitForSeconds(1.0f);
		
		if (Konstante.imaVideoReklame) {
			dugmeModel.SetActive(true);
			kovcegModel.SetActive(true);
		} else {
			kovcegModel.SetActive(false);
			dugmeModel.SetActive(false);
		}

		yield return new WaitForSeconds(2.0f);
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().ProveriVideoReklame ("ostalo");
		}
		
		yield return new WaitForSeconds(1.0f);
		
		if (Konstante.imaVideoReklame) {
			dugmeModel.SetActive(true);
			kovcegModel.SetActive(true);
		} else {
			kovcegModel.SetActive(false);
			dugmeModel.SetActive(false);
		}
	}
}
