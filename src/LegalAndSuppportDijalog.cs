/*
 * Runs the legal and support page, which opens over another dialog. A press and release on the
 * same HUD collider picks a button by object name. Privacy, credits, FAQ and ad settings are sent
 * as command strings to Komunikacija.RazneFunkcije when that object exists, About opens the
 * developer page, and the close button or Escape go back to settings.
 * Konstante.dialogOverDialogActive is true only while this component is enabled.
 */
using UnityEngine;

public class LegalAndSuppportDijalog : MonoBehaviour {
	
	/// <summary>
	/// The Hud camera.
	/// </summary>
	public Camera HudCamera;
	
	/// <summary>
	/// The rez2d kamera.
	/// </summary>
	private string rez2dKamera;
	
	/// <summary>
	/// The kontrola protoka.
	/// </summary>
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	
	/// <summary>
	/// The disable dugme.
	/// </summary>
	public GameObject disableDugme;
	
	/// <summary>
	/// The pom.
	/// </summary>
	private string pom = string.Empty;
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start (){
		
	}
	
	
	
	/// <summary>
	/// Raises the enable event.
	/// </summary>
	void OnEnable() {
		// Sets dialogOverDialogActive, not dialogActive, so the flag that the other dialogs set is
		// left as it is.
		Konstante.dialogOverDialogActive = true;
		
	}
	
	
	/// <summary>
	/// Raises the disable event.
	/// </summary>
	void OnDisable() {
		
		Konstante.dialogOverDialogActive = false;
	}
	
	
	
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update (){
		
		// With Konstante.Chartboost set, Escape only asks Komunikacija to hide that view, and this
		// page stays open.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(Konstante.Chartboost){
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else{
				kontrolaProtoka.UpaliSettings();
			}
		}
		
		// A click counts only when press and release hit the same name. The release animation uses
		// the name stored at press time.
		if (Input.GetMouseButtonDown (0)) { //klik mis
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition); //kracunanje pogodjenog
			
			AnimacijaDugmeta(rez2dKamera,0);
		} else if (Input.GetMouseButtonUp (0)) { // klik mis puzten
			string rez2dKam1 = RaycastFunct2DCamera(Input.mousePosition);//racunanje pogodjneg
			
			if(rez2dKamera == rez2dKam1){ //ako se isti id pogodjen
				KlikNa2DObjekat(rez2dKam1);
			}
			
			AnimacijaDugmeta(rez2dKamera,1);
		}
		
		
	}
	
	
	/// <summary>
	/// Kliks the 2 dobjekat.
	/// </summary>
	/// <param name="imeObjekta">Ime objekta.</param>
	private void KlikNa2DObjekat(string imeObjekta){ //podesi kliknut objekat
		
		// Names must match exactly, so a button renamed in the scene no longer responds. Every
		// branch plays interface sound 0 before acting.
		if (imeObjekta == "xDugmeLegal") {
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (0);
			kontrolaProtoka.UpaliSettings();
		} else if (imeObjekta == "PrivacyDugme") {
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (0);
			// Each outside page is requested by a fixed command string. If the scene has no
			// Komunikacija object, only the sound plays.
			if(GameObject.Find("Komunikacija") != null){
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("PrivacyPolicy",false);
			}
		} else if (imeObjekta == "CreditsDugme") {
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (0);
			if(GameObject.Find("Komunikacija") != null){
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("Credits",false);
			}
		} else if (imeObjekta == "FAQDugme") {
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (0);
			if(GameObject.Find("Komunikacija") != null){
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("CallFAQ",false);
			}
		} else if (imeObjekta == "DisableDugme") {
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (0);
			if(GameObject.Find("Komunikacija") != null){
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("OtvoriGoogleAdsSettings",false);
			}
		} else if (imeObjekta == "AboutDugme") {
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (0);
			// About stays inside the game and goes through the flow controller instead of
			// Komunikacija.
			kontrolaProtoka.UpaliAboutDeveloper();
		}
	}
	
	
	/// <summary>
	/// Animacijas the dugmeta.
	/// </summary>
	/// <param name="arg">Argument.</param>
	/// <param name="on">If set to <c>true</c> on.</param>
	private void AnimacijaDugmeta(string arg, int on){
		if (on == 0) { //ukljuci
			// pom keeps the pressed name so the release resets the same button's Animator.
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		} else {//iskljuci
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	
	/// <summary>
	/// Raycasts the funct2 d camera.
	/// </summary>
	/// <returns>The funct2 d camera.</returns>
	/// <param name="tach">Tach.</param>
	private string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		// Returns the name of the 3D collider hit within 30 units, or an empty string on a miss.
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30) == true) {
			return hit.transform.name;
		} else {
			return string.Empty;
		}
	}
}
