/*
 * Runs the exchange dialog that offers diamonds for the coins still missing on a purchase. On
 * enable it fills the message from interface text 304 with Konstante.brojKoinaKojiFaleDoCene and
 * shows Konstante.brojDijamantaZaTrade. Both values must be set before the dialog opens, because
 * they are read only there. Buy hands the purchase to whichever room is active and then closes all
 * dialogs without animation. X and Escape close without buying.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenjacnicaDijalog : MonoBehaviour {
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
	/// The trade text.
	/// </summary>
	public Text tradeText;

	/// <summary>
	/// The diamonds text.
	/// </summary>
	public Text diamondsText;

	/// <summary>
	/// The dress up soba.
	/// </summary>
	public GameObject dressUpSoba;

	/// <summary>
	/// The dnevna soba.
	/// </summary>
	public GameObject dnevnaSoba;

	/// <summary>
	/// The kuhinja soba.
	/// </summary>
	public GameObject kuhinjaSoba;

	/// <summary>
	/// The kupatilo soba.
	/// </summary>
	public GameObject kupatiloSoba;

	/// <summary>
	/// The spavaca soba.
	/// </summary>
	public GameObject spavacaSoba;

	/// <summary>
	/// The photo sesion soba.
	/// </summary>
	public GameObject photoSesionSoba;

	/// <summary>
	/// The xml parser.
	/// </summary>
	public xmlParserKojiVracaTekst xmlParser;
	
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

		// The template is reloaded on every enable, so the placeholder is replaced fresh each time
		// instead of in the text from the last opening.
		tradeText.text = this.xmlParser.VratiMiTekstInterfejs (304);

		Debug.Log ("Broj koina koji fale do cene: " + Konstante.brojKoinaKojiFaleDoCene);

		string trenutniJezik = PlayerPrefs.GetString ("jezik", "Engleski");
		// Arabic text is matched on the bare word number, every other language on {number}. With
		// 120 coins missing, "Need {number} coins" becomes "Need 120 coins". If the placeholder is
		// missing, the text is left unchanged.
		if (trenutniJezik == "Arapski") {
			tradeText.text = tradeText.text.Replace("number",Konstante.brojKoinaKojiFaleDoCene.ToString());
		} else {
			tradeText.text = tradeText.text.Replace("{number}",Konstante.brojKoinaKojiFaleDoCene.ToString());
		}

		diamondsText.text = Konstante.brojDijamantaZaTrade.ToString ();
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
		
		// Outside Chartboost, Escape also clears Konstante.shopIzFrizidera before closing the
		// dialogs.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(Konstante.Chartboost){
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else{
				Konstante.shopIzFrizidera = false;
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
		if (imeObjekta == "xDugme") {
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (0);
			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije ();
		} else if (imeObjekta == "BuyDugme") {
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (0);
			// Rooms are tested in this order and only the first active one buys, so if two are
			// active the earlier one wins. If none is active, nothing is bought but the dialog
			// still closes.
			if(dressUpSoba.activeInHierarchy){
				dressUpSoba.GetComponent<DressUpSoba>().BuyItem();
			} else if(dnevnaSoba.activeInHierarchy){
				dnevnaSoba.GetComponent<DecorDnevnaInterfejs>().BuyItem();
			} else if(kuhinjaSoba.activeInHierarchy){
				kuhinjaSoba.GetComponent<DecorKuhinjaInterfejs>().BuyItem();
			} else if(kupatiloSoba.activeInHierarchy){
				kupatiloSoba.GetComponent<DecorKupatiloInterfejs>().BuyItem();
			} else if(spavacaSoba.activeInHierarchy){
				spavacaSoba.GetComponent<DecorSpavacaInterfejs>().BuyItem();
			} else if(photoSesionSoba.activeInHierarchy){
				// The photo session room buys through its own exchange method instead of BuyItem.
				photoSesionSoba.GetComponent<PhotoSesionSoba>().KupujeItemIzMenjacnice();
			}
			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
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
