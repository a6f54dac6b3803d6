/*
 * Runs the kitchen step of the tutorial. Pressing a HUD object whose name contains "Hrana" starts
 * a drag that moves it with the pointer while the avatar's head follows it. Releasing it near the
 * mouth feeds the avatar; releasing it elsewhere puts the food back. Other taps count only when
 * press and release hit the same object, and the room buttons hand off to
 * KontrolaProtokaKrozEkraneTut. Escape either sends SkloniChartboost or, with no dialog open,
 * skips the tutorial.
 */
using UnityEngine;
using UnityEngine.UI;

public class KuhinjaSobaTut : MonoBehaviour {
	public KontrolaAnimacija animacije;
	public PodesavanjeModela podModela;
	public Camera HudCamera;
	public Camera MainCamera;
	public KontrolaEnergijaTut energije;
	public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;

	public GameObject AktivnoDugmeZaSobu;

	public PodesiStanjeNotifikacijeTut buubleKuhinja;

	private string rez2dKamera;
	private string rez3dKamera;

	private float Sirina;
	/// <summary>
	/// True from a press on food until release; while it is true, Update moves hranaJedna to the
	/// pointer every frame.
	/// </summary>
	private bool poceoHrana = false;
	/// <summary>
	/// Start position of the dragged food, restored when the food isn't eaten or when the component
	/// is disabled mid-drag.
	/// </summary>
	private Vector3 pocetnaPozHrana;
	private float razdaljinaOdUsta;
	private Transform hranaJedna;
	public Transform pozicijaUsta;
	public Animator avatarAnim;
	private bool neceDaJede = false;
	private bool prekoGranice = false;
	private float brzinaKretanja;
	private float granica = 1;

	public GameObject rukaDrag;

	void OnEnable() {
		RenderSettings.ambientLight = Color.white;
		PodesiModelIKameru ();
		AktivnoDugmeZaSobu.SetActive (true);
		buubleKuhinja.PodesiTekst (87);
		buubleKuhinja.StanjeAnimacijeDole ();
	}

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
		podModela.PodesiModelKuhinja ();
	}

	void OnDisable() {
		// Restoring the position here keeps the food from staying wherever the pointer left it
		// when the room changes during a drag.
		if (poceoHrana) {
			poceoHrana = false;
			hranaJedna.position = pocetnaPozHrana;
		}
		StopCoroutine ("ZvukNaHranu");
		StopCoroutine ("IspitajDaLiJeKlik");
		if (AktivnoDugmeZaSobu != null && AktivnoDugmeZaSobu.activeInHierarchy) {
			AktivnoDugmeZaSobu.SetActive (false);
		}
	}
	void Start() {
		Sirina = Screen.width;
	}

	/// <summary>
	/// Name of the last pressed object; on release, AnimacijaDugmeta un-presses this same object
	/// even if the pointer has moved off it.
	/// </summary>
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
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera (Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
			if (rez2dKamera == string.Empty) {
				//nista
			} else {
				// Only names containing "Hrana" start a drag; GameObject.Find returns the first
				// active object with that name.
				if (rez2dKamera.Contains ("Hrana")) {
					buubleKuhinja.StanjeAnimacijeGore ();
					hranaJedna = GameObject.Find (rez2dKamera).transform;
					pocetnaPozHrana = hranaJedna.position;
					poceoHrana = true;
					PoceoJeHranu ();
				}
			}
		}

		if (poceoHrana) {
			Vector3 pocetnaPozicijaHranePokusaj = hranaJedna.position;
			//this moves your object
			hranaJedna.position = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10f));
			Vector2 mojaGlava = new Vector2( pozicijaUsta.position.x,pozicijaUsta.position.y);
			Vector3 ruka = Input.mousePosition;
			ruka = HudCamera.ScreenToWorldPoint (ruka);
			Vector2 ruka1 = new Vector2 (ruka.x, ruka.y);

			float x = ruka1.x - mojaGlava.x;
			float y = ruka1.y - mojaGlava.y;

			razdaljinaOdUsta = Vector2.Distance (mojaGlava, ruka1);

			// The mouth-to-pointer offset divided by 1.5 turns the head, with x negated. Example:
			// a pointer 1.5 units right of and 0.75 above the mouth gives a horizontal value of -1
			// and a vertical value of 0.5.
			avatarAnim.SetFloat ("PozicijaGlaveVodoravno",x/-1.5f);
			avatarAnim.SetFloat ("PozicijaGlaveUspravno",y/1.5f);
		}

		if (Input.GetMouseButtonUp (0)) {
			// This local pom shadows the field; AnimacijaDugmeta still reads the field set at
			// press time.
			string pom = RaycastFunct2DCamera (Input.mousePosition);
			string pom1 = RaycastFunct3DCamera (Input.mousePosition);
			// Releasing a drag never counts as a button click; otherwise a click fires only if the
			// release hits the same name as the press.
			if (poceoHrana) {
				ZavrshioJeHranu ();
				poceoHrana = false;
			} else {
				if (rez2dKamera == string.Empty) {
					//nista
				} else {
					if (rez2dKamera == pom) {
						KlikNa2DObjekat (pom);
					}
				}
			}

			AnimacijaDugmeta (rez2dKamera, 1);
		}
	}

	void PoceoJeHranu() {
		// Runs at the start of a drag, after Update has already set hranaJedna and its start
		// position.
		rukaDrag.SetActive (false);
		// pauziraj sve animacije
		animacije.ZaustaviCekanje (0);
		avatarAnim.SetInteger ("BrojAnimacije",500);
		Debug.Log ("PoceoJeHranu " + GameObject.Find (rez2dKamera).gameObject.name);
		hranaJedna = GameObject.Find (rez2dKamera).transform;
		pocetnaPozHrana = hranaJedna.position;
	}

	void ZavrshioJeHranu() {
		Debug.Log ("razdaljina je: " + razdaljinaOdUsta);
		// Uses the last distance measured while dragging, in HUD world units. At 0.6 the food is
		// eaten, hidden and reported to energije; at 1.2 it goes back to its start and the hungry
		// idle plays.
		if (razdaljinaOdUsta < 0.85f) {
			if (hranaJedna.name.Contains ("Hrana")) {
				animacije.JedeKrace ();
				Debug.Log ("PojeoJeHranu generishi drugu ako ima");
				hranaJedna.gameObject.SetActive (false);
				energije.PojeoHranuTut ();
			}
		} else {
			animacije.PustiIdle ("GladanPanda");
			hranaJedna.position = pocetnaPozHrana;
			Debug.Log("NijePojeoHranu");
		}
		neceDaJede = false;
	}

	/// <summary>
	/// Klikes na 3D objekat.
	/// </summary>
	/// <param name="imeObjekta">Ime objekta.</param>
	private void KlikNa3DObjekat(string imeObjekta) {
		Debug.Log ("Kuhinja Soba klika na : " + imeObjekta);
	}

	private void KlikNa2DObjekat(string imeObjekta) {
		KontrolaZvuka.kontrolaZvuka.PustiZvuk (0);
		// Sound 0 plays for every HUD tap, before the name is checked.
		if (imeObjekta == "KupatiloSobaDugme") {
			kontrolaProtokaKrozEkrane.UpaliSobuKupatilo ();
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
		// A value of 0 means press: remember the name and set dugmePritisnuto. Any other value
		// releases the remembered object. Only objects with an Animator react.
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
		// Returns the name of the first collider within 30 units along the HUD camera's ray, or an
		// empty string on a miss; Update compares these names to pair a press with its release.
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
