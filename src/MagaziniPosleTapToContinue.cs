/*
 * Runs the magazines prompt shown after tap-to-continue. Enabling it activates two magazine
 * buttons, shows both through kontrolerAnimacijaDugmeta and starts the blink on the Lazno one.
 * Disabling it hides only the Lazno one, so the Pravo one stays active. OK, X and Escape close all
 * dialogs without the closing animation, and the magazines button opens the magazines dialog.
 */
using UnityEngine;

public class MagaziniPosleTapToContinue : MonoBehaviour {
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
	/// The prikaz magazina dugme.
	/// </summary>
	public GameObject prikazMagazinaDugmeLazno;
	public GameObject prikazMagazinaDugmePravo;
	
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
		// The buttons are activated before their components are called, so both are active when
		// their animators are driven.
		Konstante.dialogActive = true;
		
		prikazMagazinaDugmeLazno.SetActive (true);
		prikazMagazinaDugmePravo.SetActive (true);
		prikazMagazinaDugmeLazno.GetComponent<kontrolerAnimacijaDugmeta> ().PrikaziSkloniDugme (true);
		// Only the Lazno button gets the treperiDugme blink.
		prikazMagazinaDugmeLazno.GetComponent<Animator>().SetBool("treperiDugme",true);
		prikazMagazinaDugmePravo.GetComponent<kontrolerAnimacijaDugmeta> ().PrikaziSkloniDugme (true);
	}
	
	
	/// <summary>
	/// Raises the disable event.
	/// </summary>
	void OnDisable() {
		Konstante.dialogActive = false;
		
		prikazMagazinaDugmeLazno.SetActive (false);
	}
	
	
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update (){

		// With Konstante.Chartboost set, Escape only asks Komunikacija to hide that view.
		// Otherwise it closes the dialogs without the animation.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(Konstante.Chartboost){
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else{
				kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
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
		
		if (imeObjekta == "OkDugme") {
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (0);
			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
		} else if (imeObjekta == "xDugme") {
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (0);
			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
		} else if (imeObjekta == "PrikaziMagazineDuggme") {
			// The name checked is PrikaziMagazineDuggme, with a double g, so the scene object must
			// carry exactly that name.
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (0);
			kontrolaProtoka.UpaliMagazineDijalog();
		}
	}
	
	
	/// <summary>
	/// Animacijas the dugmeta.
	/// </summary>
	/// <param name="arg">Argument.</param>
	/// <param name="on">If set to <c>true</c> on.</param>
	private void AnimacijaDugmeta(string arg, int on){
		if (on == 0) { //ukljuci
			// pom keeps the pressed name so the release resets the same Animator.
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
	
//zbog ui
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
