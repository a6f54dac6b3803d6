/*
 * Handles input in the toothbrushing step. A press is ignored while MakeupDialog1 or MakeupDialog2
 * exists; otherwise the HUD camera's ray, reaching 50 units, picks the object. On release, names
 * containing "Dugme" are buttons: CloseDugme returns to the bathroom and SkipDugme skips the
 * tutorial. Mouth and colour-named hits trigger the bite animation. Escape and CloseDugme both
 * cancel effects, stop all sounds and call UpaliSobuKupatiloDrugiPut.
 */
using UnityEngine;

public class PranjeZubaSobaTut : MonoBehaviour {
	public Camera HudCamera;
	public KontrolaAnimacija animacijePranjeZuba;


	public KontrolaProtokaKrozEkraneTut kontrolaProtoka;

	private string rez2dKamera;
	private string pom = string.Empty;
	void OnEnable() {
		
	}

	void OnDisable() {
		
	}

	void Update() {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Konstante.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			} else {
				UpaliKupatiloSobu ();
			}
		}
		if (Input.GetMouseButtonDown (0)) {
			// Cleared first so that a press blocked by a dialog never pairs with the following
			// release: null never equals a raycast result.
			rez2dKamera = null;
			if (GameObject.Find ("MakeupDialog1") != null) {
				return;
			} else if (GameObject.Find ("MakeupDialog2") != null) {
				return;
			}
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);

			AnimacijaDugmeta (rez2dKamera, 0);
		} else if (Input.GetMouseButtonUp (0)) {
			string pom = RaycastFunct2DCamera (Input.mousePosition);
			// Names containing "Dugme" are buttons. Everything else, including the empty string a
			// miss returns, goes to the 3D handler, which ignores names it doesn't match.
			if (pom.Contains ("Dugme")) {
				if (rez2dKamera == pom) {
					KlikNa2DObjekat (pom);
				}
			} else {
				if (rez2dKamera == pom) {
					KlikNa3DObjekat (pom);
				}
			}
			// The argument is ignored on release; the name stored at press time is the one
			// un-pressed.
			AnimacijaDugmeta (rez2dKamera, 1);
		}
	}

	/// <summary>
	/// Klikovi na 2D objekte.
	/// </summary>
	/// <param name="imeObjekta">Ime objekta.</param>
	private void KlikNa2DObjekat(string imeObjekta) {
		if (imeObjekta == "CloseDugme") {
			KontrolaZvuka.kontrolaZvuka.PustiZvuk (0);
			UpaliKupatiloSobu ();
		} else if (imeObjekta == "SkipDugme") {
			kontrolaProtoka.PreskociTutorijal ();
		}
	}


	/// <summary>
	/// Klikovi na 3D objekte.
	/// </summary>
	private void KlikNa3DObjekat(string imeObjekta) {
		// GlavaKol is matched before the substring checks, so a head hit never triggers the bite
		// animation.
		if (imeObjekta == "GlavaKol") {
		} else if (imeObjekta.Contains("UstaKol")  || imeObjekta.Contains("Crveni") || imeObjekta.Contains("Plavi") || imeObjekta.Contains("Zeleni") || imeObjekta.Contains("Zuti")) {
			animacijePranjeZuba.KadTeGricnePranjeZuba();
		} 
	}

	private void UpaliKupatiloSobu() {
		// Effects and every sound are stopped before control goes back to the flow controller.
		animacijePranjeZuba.OtkaziSpecEfekte ();
		KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke ();
		kontrolaProtoka.UpaliSobuKupatiloDrugiPut ();
	}

	/// <summary>
	/// Animira dugmice posto rade skaliranje pa da bi izgledalo kao da je proradilo.
	/// </summary>
	/// <param name="arg">Arg.</param>
	/// <param name="on">If set to <c>true</c> on.</param>
	private void AnimacijaDugmeta(string arg, int on) {
		if (on == 0) {
			pom = arg;
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}
		} else {
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
			}
		}

	}


	/// <summary>
	/// Raycast funkcija kamera koja meri udarac o 2D objekte
	/// </summary>
	/// <returns>The 2D camera.</returns>
	/// <param name="tach">Tach.</param>
	private string RaycastFunct2DCamera(Vector3 tach) {
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		// Works like the other rooms' HUD raycast but reaches 50 units instead of 30.
		if (Physics.Raycast (ray, out hit, 50f)) {
			return hit.transform.name;
		} else {
			return string.Empty;
		}
	}

}
