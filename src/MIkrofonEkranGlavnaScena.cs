/*
 * Runs the microphone notice shown in the main scene. While enabled it keeps
 * Konstante.dialogActive set. A press and release on the same HUD collider plays the interface
 * sound, and xDugme or OkDugme then closes all dialogs through the flow controller. There is no
 * Escape handling, so the back key leaves this notice open.
 */
using UnityEngine;

public class MIkrofonEkranGlavnaScena : MonoBehaviour {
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
		Konstante.dialogActive = true;
	}
	
	
	/// <summary>
	/// Raises the disable event.
	/// </summary>
	void OnDisable() {
		Konstante.dialogActive = false;
	}
	
	
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update (){
		// A click counts only when the press and release raycasts return the same name.
		if (Input.GetMouseButtonDown (0)) { //klik mis
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition); //kracunanje pogodjenog
			
			AnimacijaDugmeta(rez2dKamera,0);
		} else if (Input.GetMouseButtonUp (0)) { // klik mis puzten
			string rez2dKam1 = RaycastFunct2DCamera(Input.mousePosition);//racunanje pogodjneg
			
			if(rez2dKamera == rez2dKam1 && rez2dKam1 != string.Empty){ //ako se isti id pogodjen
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
		// The sound plays for any matching press and release on an object (two misses are no
		// click), before the name is checked.
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (0);
		
		// Both buttons have the same effect: they close every dialog.
		if (imeObjekta == "xDugme") {
			kontrolaProtoka.UgasiSveDijaloge();
		} else if (imeObjekta == "OkDugme") {
			kontrolaProtoka.UgasiSveDijaloge();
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
		// Returns the name of the 3D collider hit within 30 units of the HUD camera ray, or an
		// empty string.
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30) == true) {
			return hit.transform.name;
		} else {
			return string.Empty;
		}
	}
}
