/*
 * Runs the tutorial living room: each left press is raycast through the HUD camera and the main
 * camera, and the release decides between a HUD button click, a 3D object click, or the end of
 * petting. A press on the collider named "StomakKol" or "GlavaKol" starts petting, and the next
 * release ends it. The press-time hit names stay in fields so the release can check that press and
 * release landed on the same object. Escape either messages the object named Komunikacija or skips
 * the tutorial, depending on flags in Konstante.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DnevnaSobaTut : MonoBehaviour {
	public PodesavanjeModela podModela;
	public Camera HudCamera;
	public Camera MainCamera;
	public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;
	public KontrolaEnergijaTut energije;
	public KontrolaAnimacija animacije;
	public GameObject AktivnoDugmeZaSobu;
	/// <summary>
	/// Gates both the press and the release handling; OnEnable clears it each time the room is
	/// shown.
	/// </summary>
	bool OnemoguciKlik = false;
	bool drziPristisnuto = false;
	/// <summary>
	/// Set once petting starts, so the release ends petting instead of being treated as a click.
	/// </summary>
	bool PoceoStomak = false;
	bool PoceoSwipePrazno = false;
	public PodesiStanjeNotifikacijeTut porukaMaziMe;
	public GameObject rukaMazenje;

	bool pratiGlavom = false;

	Vector3 PozicijaMisPocetna;
	Vector3 PozicijaMisKrajnja;
	string rez2dKamera;
	string rez3dKamera;
	string pom = "";
	float Sirina;
	float poceoGolicanje;
	float zavrsioGolicanje;
	void Start() {
		Sirina = Screen.width;
		animacije.PustiIdle("dnevnaTut");
	}

	/// <summary>
	/// Reapplies the model and lighting, shows this room's button and the petting prompt every time
	/// the room becomes active.
	/// </summary>
	void OnEnable() {
		PodesiModel();
		OnemoguciKlik = false;
		RenderSettings.ambientLight = Color.white;
		AktivnoDugmeZaSobu.SetActive(true);
		animacije.PustiIdle("promenaSobe");
		porukaMaziMe.PodesiTekst(85);
		porukaMaziMe.StanjeAnimacijeDole();
	}
	void PodesiModel() {
		podModela.PodesiModelDnevna();
		RenderSettings.ambientLight = Color.white;
	}
	void OnDisable() {

		// The null check lets disabling go ahead even when the button reference is missing or
		// already destroyed.
		if (AktivnoDugmeZaSobu != null && AktivnoDugmeZaSobu.activeInHierarchy) {

			AktivnoDugmeZaSobu.SetActive(false);
		}
	}
	void Update() {
		if (Input.GetKeyUp(KeyCode.Escape)) {
			if (Konstante.Chartboost == true) {
				if (GameObject.Find("Komunikacija") != null) {
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else if (Konstante.dialogActive == false) {
				kontrolaProtokaKrozEkrane.PreskociTutorijal();
			}
		}
		if (Input.GetMouseButtonDown(0) && OnemoguciKlik == false) {
			PozicijaMisPocetna = Input.mousePosition;
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			// An empty HUD result means no HUD element was hit, so the press goes to the 3D scene;
			// both head and belly start the same petting.
			if (rez2dKamera == "") {
				if (rez3dKamera == "StomakKol") {
					PoceoStomakGolicanje();
				}
				else if (rez3dKamera == "GlavaKol") {
					PoceoStomakGolicanje();
				}
			}
			else {
				// Passing 0 presses the button animation and remembers the button's name for the
				// release.
				AnimacijaDugmeta(rez2dKamera, 0);
			}
		}
		else if (Input.GetMouseButtonUp(0) && OnemoguciKlik == false) {
			PozicijaMisKrajnja = Input.mousePosition;
			string rez2dKameraPosle = RaycastFunct2DCamera(Input.mousePosition);
			string rez3dKameraPosle = RaycastFunct3DCamera(Input.mousePosition);
			drziPristisnuto = false;
			// Branches on the press-time HUD result, so a press that began on a button always
			// releases that button's animation, even when the pointer is released elsewhere.
			if (rez2dKamera == "") {
				if (PoceoStomak) {
					ZavrsiStomakGolicanje();
				}
				else if (rez3dKamera == rez3dKameraPosle) {
					KlikNa3DObjekat(rez3dKameraPosle);
				}
			}
			else {
				// Same rule for buttons: a press dragged off the button plays no sound and
				// triggers nothing.
				if (rez2dKamera == rez2dKameraPosle) {
					KlikNa2DObjekat(rez2dKameraPosle);
				}
				AnimacijaDugmeta(rez2dKamera, 1);
			}
		}
	}
	/// <summary>
	/// Samples the pointer 0.3 s later; a swipe does nothing, otherwise petting starts only if
	/// drziPristisnuto is still set.
	/// </summary>
	IEnumerator ProveriSwipeStomaka() {
		yield return new WaitForSeconds(0.3f);
		PozicijaMisKrajnja = Input.mousePosition;
		bool rez = IspitivanjeSvajpa();
		if (rez == true) {
		}
		else if (drziPristisnuto == true) {
			PoceoStomakGolicanje();
		}
	}
	IEnumerator ProveriSwipeGlave() {
		yield return new WaitForSeconds(0.2f);
		PozicijaMisKrajnja = Input.mousePosition;
		bool rez = IspitivanjeSvajpa();
		if (rez == true) {
		}
		else if (drziPristisnuto == true) {
			PoceoStomakGolicanje();
		}
	}
	void PoceoStomakGolicanje() {
		// Petting starts only while the living-room energy is below 100; otherwise PoceoStomak
		// stays false and the release takes the 3D click path instead.
		if (energije.VratiEnergijuDnevna() < 100f) {
			kontrolaProtokaKrozEkrane.StopirajKorutinuMazenjeDnevna();
			Debug.Log("Poceo stomak ili glava mazenje");
			PoceoStomak = true;
			animacije.PoceoMazenje();
			energije.Mazenje();
			rukaMazenje.SetActive(false);
			porukaMaziMe.StanjeAnimacijeGore();
		}
	}
	void ZavrsiStomakGolicanje() {
		Debug.Log("Zavrshio stomak ili glava mazenje");
		PoceoStomak = false;
		energije.PrekinioMazenje();
		animacije.PustiIdle("galdanjeTUT");
	}
	void KlikNa3DObjekat(string imeObjekta) {
		if (Konstante.zabranaKlika == false) {

			switch (imeObjekta) {
				case ("StomakKol"):
					break;
				default:
					break;
			}
		}
	}
	void KlikNa2DObjekat(string imeObjekta) {
		// The click sound plays for any matched HUD hit, even a name the switch ignores.
		KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
		switch (imeObjekta) {
			case ("KuhinjaSobaDugme"):
				kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();
				break;
			case ("SkipDugme"):
				kontrolaProtokaKrozEkrane.PreskociTutorijal();
				break;
			default:
				break;
		}
	}
	/// <summary>
	/// The threshold is a fifth of the screen width read in Start, on both axes; at width 1000 a
	/// drag of more than 200 px in any direction counts.
	/// </summary>
	bool IspitivanjeSvajpa() {
		if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina/ 5) {
			return true;
		}
		else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina/5) {
			return true;
		}
		else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina/5) {
			return true;
		}
		else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina/5) {
			return true;
		}
		return false;
	}
	/// <summary>
	/// 0 presses and records the name in pom; any other value releases whatever pom last held, so a
	/// release must follow its own press.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on) {
		if (on == 0) {
			pom = arg;
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else {
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	/// <summary>
	/// Returns the name of the first collider hit within 30 units, or "" when nothing is hit, which
	/// callers treat as no object.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach) {
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30)) {
			return hit.transform.name;
		}
		return "";
	}
	string RaycastFunct3DCamera(Vector3 tach) {
		RaycastHit hit;
		Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30)) {
			return hit.transform.name;
		}
		return "";
	}
}
