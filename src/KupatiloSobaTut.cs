/*
 * Runs the bathroom step of the tutorial. On enable it sets the model, the lighting and the room
 * button; Start shows the sink hint once. Taps are paired press-to-release: a hit on the HUD
 * camera takes priority, and otherwise the main camera's hit decides. Tapping "Lavabo" opens
 * toothbrushing a single time. HUD buttons lead to the bedroom or skip the tutorial, and Escape
 * behaves as it does in the kitchen.
 */
using UnityEngine;
using UnityEngine.UI;

public class KupatiloSobaTut : MonoBehaviour {
	public PodesavanjeModela podModela;
	public Camera HudCamera;
	public Camera MainCamera;
	public KontrolaEnergijaTut energije;
	public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;

	public GameObject AktivnoDugmeZaSobu;

	private string rez2dKamera;
	private string rez3dKamera;

	private bool OnemoguciKlik;
	private bool drziPristisnuto = false;

	public GameObject lavaboAnim;

	public PodesiStanjeNotifikacijeTut buubleKuhinja;

	private float Sirina;

	public GameObject rukaLavabo;

	/// <summary>
	/// Lets the sink tap act only once. Start resets it, but Start runs once per component, so
	/// returning to the bathroom later does not re-arm it.
	/// </summary>
	private bool jednomPisajUTutorijal = true;
	/// <summary>
	/// Podesavas 3d model i kameru i okruzenje.
	/// </summary>
	private void PodesiModelIKameru() {
		PodesiModel ();
	}

	/// <summary>
	/// Podesis 3d model koji zavisi od sobe u kojoj se nalazis.
	/// </summary>
	private void PodesiModel() {
		podModela.PodesiModelKupatilo ();
	}

	void OnEnable() {
		PodesiModelIKameru ();
		RenderSettings.ambientLight = Color.white;
		AktivnoDugmeZaSobu.SetActive (true);
	}

	void OnDisable() {
		if (AktivnoDugmeZaSobu != null && AktivnoDugmeZaSobu.activeInHierarchy) {
			AktivnoDugmeZaSobu.SetActive (false);
		}
	}

	void Start() {
		Sirina = Screen.width;
		jednomPisajUTutorijal = true;
		// Because this runs in Start, the sink hint hand and animation appear only on the first
		// activation; the sink tap hides them.
		rukaLavabo.SetActive (true);
		lavaboAnim.SetActive (true);
		buubleKuhinja.StanjeAnimacijeGore ();
	}

	private string pom = string.Empty;
	void Update() {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Konstante.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			} else {
				if (!Konstante.dialogActive) {
					kontrolaProtokaKrozEkrane.PreskociTutorijal ();
				}
			}
		}
		// A press animates a button only when the HUD ray hits something.
		if (Input.GetMouseButtonDown (0) && !OnemoguciKlik) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera (Input.mousePosition);
			if (rez2dKamera == string.Empty) {
			} else {
				AnimacijaDugmeta (rez2dKamera, 0);
			}
		} else if (Input.GetMouseButtonUp (0) && !OnemoguciKlik) {
			string pom = RaycastFunct2DCamera (Input.mousePosition);
			string pom1 = RaycastFunct3DCamera (Input.mousePosition);
			drziPristisnuto = false;
			// With no HUD hit at press time, a release on the same object seen by the main camera
			// counts as a 3D tap.
			if (rez2dKamera == string.Empty) {
				if (rez3dKamera == pom1) {
					KlikNa3DObjekat (pom1);
				}
			} else {
				if (rez2dKamera == pom) {
					KlikNa2DObjekat (pom);
				}
				// Un-pressing happens only in the HUD branch, matching where the press animation
				// was started.
				AnimacijaDugmeta (rez2dKamera, 1);
			}
		}
	}


	private void KlikNa3DObjekat(string imeObjekta) {
		Debug.Log (imeObjekta);
		// While Konstante.zabranaKlika is set, every 3D tap is ignored. A valid sink tap plays the
		// sound, hides both hints and switches to toothbrushing.
		if (!Konstante.zabranaKlika) {
			if (imeObjekta == "Lavabo" && !drziPristisnuto && jednomPisajUTutorijal) {
				jednomPisajUTutorijal = false;
				KontrolaZvuka.kontrolaZvuka.PustiZvuk (0);
				rukaLavabo.SetActive (false);
				lavaboAnim.SetActive (false);
				kontrolaProtokaKrozEkrane.UpaliSobuPranjeZubaTut ();
			} 
		}
	}


	private void KlikNa2DObjekat(string imeObjekta) {
		KontrolaZvuka.kontrolaZvuka.PustiZvuk (0);
		// Sound 0 plays for every HUD tap, before the name is checked.
		if (imeObjekta == "SpavacaSobaDugme") {
			kontrolaProtokaKrozEkrane.UpaliSobuSpavacu ();
		} else if (imeObjekta == "SkipDugme") {
			kontrolaProtokaKrozEkrane.PreskociTutorijal ();
		}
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
		if (Physics.Raycast (ray, out hit, 30f)) {
			return hit.transform.name;
		} else {
			return string.Empty;
		}
	}

	/// <summary>
	/// Raycast funkcija kamera koja meri udarac o 3D objekte
	/// </summary>
	/// <returns>The func3 d camera.</returns>
	/// <param name="tach">Tach.</param>
	private string RaycastFunct3DCamera(Vector3 tach) {
		RaycastHit hit;
		Ray ray = MainCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit, 30f)) {
			return hit.transform.name;
		} else {
			return string.Empty;
		}
	}
}
