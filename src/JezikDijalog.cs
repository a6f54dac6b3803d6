/*
 * Shows the language choice as a row of flags. On open it reads the saved language, makes that
 * flag opaque, moves the marker onto it and dims the rest. Each frame it turns a press and release
 * on the same HUD collider into a click. A flag click saves the new language name, reloads the
 * interface texts and returns to settings. Escape either hides a Chartboost view through the
 * Komunikacija object or returns to settings. Konstante.dialogActive is true only while this
 * component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class JezikDijalog : MonoBehaviour {
	
	/// <summary>
	/// The kontrola protoka.
	/// </summary>
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	
	/// <summary>
	/// The hud camera na pricu i dugmici.
	/// </summary>
	public Camera HudCamera;
	
	/// <summary>
	/// The rez2d kamera.
	/// </summary>
	private string rez2dKamera;
	
	/// <summary>
	/// The obelezivac.
	/// </summary>
	public Transform Obelezivac;
	
	/// <summary>
	/// The zastave drzava.
	/// </summary>
	public Image[] zastaveDrzava;
	
	/// <summary>
	/// The ImenaLok.
	/// </summary>
	private string[] ImenaLok = {"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski","Holandski","Turski","Danski","Italijanski","Vijetnamski","Malezijski","Indonezanski","Tajlandski","Poljski","Srpski","Hrvatski","Kineski","Norveski","Svedski","Japanski","Ceski","Koreanski","Madjarski","Rumunski" };

	/// <summary>
	/// The broj jezika.
	/// </summary>
	public static int brojJezika =0;

	/// <summary>
	/// The providna.
	/// </summary>
	public Color Providna;
	
	/// <summary>
	/// The neprovidna.
	/// </summary>
	public Color Neprovidna;
	
	/// <summary>
	/// The prethodni jezik.
	/// </summary>
	private string prethodniJezik = string.Empty;
	
	/// <summary>
	/// The pom.
	/// </summary>
	private string pom = string.Empty;
	
	/// <summary>
	/// Raises the enable event.
	/// </summary>
	void OnEnable(){
		ProveriJezik ();
		Konstante.dialogActive = true;
	}

	/// <summary>
	/// Raises the disable event.
	/// </summary>
	void OnDisable(){
		Konstante.dialogActive = false;
	}

	/// <summary>
	/// Proveris the jezik.
	/// </summary>
	private void ProveriJezik(){
		// Reads the saved name, with Engleski as the default, and finds its index by comparing
		// ImenaLok entries one by one for as many entries as there are flags. If nothing matches,
		// trenutniBroj stays -1, every flag is dimmed and the marker stays where it was.
		// prethodniJezik is set here so that clicking the current flag later changes nothing.
		string trenutniJezik = PlayerPrefs.GetString ("jezik", "Engleski");
		int trenutniBroj = -1;
		for (int i=0; i<zastaveDrzava.Length; i++) {
			if(ImenaLok[i] == trenutniJezik){//pronasli zastavu koja ima isti broj
				trenutniBroj = i;
				prethodniJezik = ImenaLok[i];
			}
		}
		for (int i=0; i<zastaveDrzava.Length; i++) {
			if(i == trenutniBroj){//osmoji tu zastavu jer je zastave na ekranu
				zastaveDrzava[i].color = Neprovidna;
				// The marker is reparented under the flag and moved to the flag's position so it
				// follows that flag. localScale is reset to one because reparenting keeps the
				// world scale and can change the local scale.
				Obelezivac.transform.localScale = Vector3.one;
				Obelezivac.transform.parent = zastaveDrzava[i].transform;
				Obelezivac.position = zastaveDrzava[i].transform.position;
			}else{
				zastaveDrzava[i].color = Providna;
			}
		}
	}

	/// <summary>
	/// Promenis the jezik.
	/// </summary>
	/// <param name="jezikBroj">Jezik broj.</param>
	private void PromeniJezik(int jezikBroj){
		Debug.Log ("PromeniJezik: " + jezikBroj);
		for(int i=0;i<zastaveDrzava.Length;i++){
			if(i == jezikBroj){
				zastaveDrzava[i].color = Neprovidna;
				Obelezivac.transform.parent = zastaveDrzava[i].transform;
				Obelezivac.position = zastaveDrzava[i].transform.position;
				Obelezivac.transform.localScale = Vector3.one;
			}else{
				zastaveDrzava[i].color = Providna;
			}
		}
		// Saves the ImenaLok name, not the index. The xmlParserUIText on this object then reloads
		// the texts, and the flow controller returns to settings, so picking a language also
		// closes this dialog.
		PlayerPrefs.SetString ("jezik", ImenaLok [jezikBroj]);
		gameObject.GetComponent<xmlParserUIText> ().PromeniJezik ();
		kontrolaProtoka.UpaliSettings ();
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update(){
		// With Konstante.Chartboost set, Escape only asks Komunikacija to hide that view, and this
		// dialog stays open.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(Konstante.Chartboost){
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else{
				kontrolaProtoka.UpaliSettings();
			}
		}
		
		// A click counts only when the press and release raycasts return the same name. Two misses
		// both return an empty string, which reaches KlikNa2DObjekat and matches no branch.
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
		if (imeObjekta.Contains ("JezikDugme")) {
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			// JezikDugme is ten characters long, so the rest of the name is the index: JezikDugme3
			// gives 3 and picks ImenaLok[3]. A suffix that is not a number makes int.Parse throw.
			// The local variable shadows the static brojJezika, which stays unchanged.
			string jezikBroj = imeObjekta.Substring(10);
			int brojJezika = int.Parse(jezikBroj);
			// Clicking the language already chosen only plays the sound.
			if (ImenaLok[brojJezika] != prethodniJezik) {
				prethodniJezik = ImenaLok[brojJezika];
				PromeniJezik (brojJezika);
			}
		} else if (imeObjekta == "xDugme") {
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtoka.UpaliSettings ();
		}
	}

	/// <summary>
	/// Animacijaes the dugmeta.
	/// </summary>
	/// <param name="arg">Argument.</param>
	/// <param name="on">If set to <c>true</c> on.</param>
	private void AnimacijaDugmeta(string arg, int on){
		if (on == 0) { //ukljuci
			// pom keeps the pressed name, so the release call resets the same Animator even when
			// the finger ends elsewhere.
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
		// Casts a physics ray from the HUD camera through the touch point, up to 30 units long,
		// and returns the name of the transform it hits or an empty string. Only objects with 3D
		// colliders can be found.
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30) == true) {
			return hit.transform.name;
		} else {
			return string.Empty;
		}
	}
}
