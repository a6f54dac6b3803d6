/*
 * Shows the cards of a bought chest one at a time. OnEnable picks the chest from the static
 * purchase flags, checked in the order 1, 2, 3 so the first true one wins. It unlocks that chest's
 * items, shows only its card holder and chest object, sets the card count to 6, 16 or 35 and shows
 * the first card. Each later mouse release swaps in the next card through a coroutine that blocks
 * clicks. Once no cards remain, a release closes the screen and opens the premium shop.
 */
using UnityEngine;
using System.Collections;

public class KovceziSoba : MonoBehaviour {
	
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public ItemsControllScript itemsControl;
	public Camera HudCamera;
	string rez2dKamera;
	
	//animator karte
	public Animator kartaAnim;
	
	public Animator kovceg1Anim;
	public Animator kovceg2Anim;
	public Animator kovceg3Anim;
	/// <summary>
	/// Animator of the chest OnEnable picked; it is assigned only inside the three purchase
	/// branches, so one flag must be true before this object is enabled.
	/// </summary>
	Animator stvarniKovcegAnim;
	
	/// <summary>
	/// False until the first card of this opening is shown; it chooses between the first-open
	/// animation and the replay trigger, and OnDisable resets it.
	/// </summary>
	bool otvorioKovceg;
	bool kartaPrikazana;
	//BOOLEANI CUVANJA
	public static bool kupioKovceg1 = false;
	public static bool kupioKovceg2;
	public static bool kupioKovceg3;
	/// <summary>
	/// Cards not yet shown; OnEnable overwrites both counts, and their difference is the index of
	/// the next card image.
	/// </summary>
	int ostaloKarata = 20;
	int ukupanBrojKarata = 20;
	
	public TextMesh ostaloKarataText1;
	public TextMesh ostaloKarataText2;
	public TextMesh ostaloKarataText3;
	
	public Transform holderSlika1;
	public Transform holderSlika2;
	public Transform holderSlika3;

	public GameObject kovceg1;
	public GameObject kovceg2;
	public GameObject kovceg3;

	/// <summary>
	/// False while SkloniIPrikaziNovu runs, so Update ignores clicks during the card swap.
	/// </summary>
	bool mozeKlik = true;

	
	void OnEnable () {
		if (kupioKovceg1) {
			itemsControl.UnlockBoughtItems(Konstante.DayType.Chest1);
			holderSlika1.gameObject.SetActive(true);
			holderSlika2.gameObject.SetActive(false);
			holderSlika3.gameObject.SetActive(false);
			
			kovceg1.SetActive(true);
			kovceg2.SetActive(false);
			kovceg3.SetActive(false);
			
			stvarniKovcegAnim = kovceg1Anim;
			ostaloKarata = 6;
			ukupanBrojKarata = 6;
		}
		else if(kupioKovceg2){
			itemsControl.UnlockBoughtItems(Konstante.DayType.Chest2);
			holderSlika1.gameObject.SetActive(false);
			holderSlika2.gameObject.SetActive(true);
			holderSlika3.gameObject.SetActive(false);
			
			kovceg1.SetActive(false);
			kovceg2.SetActive(true);
			kovceg3.SetActive(false);
			
			stvarniKovcegAnim = kovceg2Anim;
			ostaloKarata = 16;
			ukupanBrojKarata = 16;
		}
		else if(kupioKovceg3){
			itemsControl.UnlockBoughtItems(Konstante.DayType.Chest3);
			holderSlika1.gameObject.SetActive(false);
			holderSlika2.gameObject.SetActive(false);
			holderSlika3.gameObject.SetActive(true);
			
			kovceg1.SetActive(false);
			kovceg2.SetActive(false);
			kovceg3.SetActive(true);
			
			stvarniKovcegAnim = kovceg3Anim;
			ostaloKarata = 35;
			ukupanBrojKarata = 35;
		}
		
		stvarniKovcegAnim.transform.parent.gameObject.SetActive(true);
		PrikaziJednuKartuKovceg();
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(120);
	}
	
	void OnDisable () {
		otvorioKovceg = false;
		mozeKlik = true;
		KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(120);
	}
	
	void PrikaziSliku(){
		// Index of the card to show: with 6 cards and 6 left it is 0, and after one card it is 1.
		// Only that child of the active holder is turned on, so the holder needs at least
		// ukupanBrojKarata children.
		int razlika = ukupanBrojKarata - ostaloKarata;
		if (kupioKovceg1) {
			for (int i = 0; i < ukupanBrojKarata; i++) {
				if (i == razlika) {
					holderSlika1.GetChild(i).gameObject.SetActive(true);
				}
				else{
					holderSlika1.GetChild(i).gameObject.SetActive(false);
				}
			}
		}
		else if(kupioKovceg2){
			for (int i = 0; i < ukupanBrojKarata; i++) {
				if (i == razlika) {
					holderSlika2.GetChild(i).gameObject.SetActive(true);
				}
				else{
					holderSlika2.GetChild(i).gameObject.SetActive(false);
				}
			}
		}
		
		else if(kupioKovceg3){
			for (int i = 0; i < ukupanBrojKarata; i++) {
				if (i == razlika) {
					holderSlika3.GetChild(i).gameObject.SetActive(true);
				}
				else{
					holderSlika3.GetChild(i).gameObject.SetActive(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Plays the chest animation and shows the current card before decrementing the count, so
	/// PrikaziSliku sees the count from before this card was taken.
	/// </summary>
	void PrikaziJednuKartuKovceg(){
		if (!otvorioKovceg) {
			otvorioKovceg = true;
			stvarniKovcegAnim.SetBool("OtvoriKovcegPrviPut",true);
		}
		else{
			stvarniKovcegAnim.SetTrigger("PonovoPusti");
		}
		
		PrikaziSliku();
		
		kartaAnim.SetBool("show",true);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(7);
		kartaPrikazana = true;
		ostaloKarata--;
		ostaloKarataText1.text = ostaloKarata.ToString();
		ostaloKarataText2.text = ostaloKarata.ToString();
		ostaloKarataText3.text = ostaloKarata.ToString();
	}
	
	/// <summary>
	/// Hides the card, waits half a second, shows the next one, then keeps clicks blocked for
	/// another half second, about one second in total.
	/// </summary>
	IEnumerator SkloniIPrikaziNovu(){
		mozeKlik = false;
		kartaAnim.SetBool("show",false);
		yield return new WaitForSeconds(0.5f);
		PrikaziJednuKartuKovceg();
		yield return new WaitForSeconds(0.5f);
		mozeKlik = true;
	}

	// Update is called once per frame
	void Update () {

		// Escape goes to the premium shop unless Konstante.Chartboost is set; in that case the
		// message goes to the Komunikacija object and this screen stays open.
		if (Input.GetKeyUp(KeyCode.Escape)) {
			if (Konstante.Chartboost) {
				if (GameObject.Find("Komunikacija") != null) {
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else{
				kontrolaProtoka.UpaliShopZaPremium();
				gameObject.SetActive(false);
			}
		}

		if (Input.GetMouseButtonDown(0) && mozeKlik) {
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta( rez2dKamera,0);
		}
		else if (Input.GetMouseButtonUp(0) && mozeKlik) {
			string rez = RaycastFunct2DCamera(Input.mousePosition);
			
			// With no cards left, any release closes the screen, whatever was pressed.
			if (ostaloKarata == 0) {
				kontrolaProtoka.UpaliShopZaPremium();
				gameObject.SetActive(false);
			}
			else if (rez2dKamera != "CloseDuggme") {
				StartCoroutine("SkloniIPrikaziNovu");
			}
			else if( rez2dKamera == rez ){
				kontrolaProtoka.UpaliShopZaPremium();
				gameObject.SetActive(false);
			}
			AnimacijaDugmeta( rez2dKamera,1);

		}
	}
	
	/// <summary>
	/// Shows another card directly on ChestAnimDugme, without the coroutine or the click lock, and
	/// closes on CloseDuggme.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta){
		
		if (imeObjekta == "ChestAnimDugme") {
			PrikaziJednuKartuKovceg();
		}
		else if (imeObjekta == "CloseDuggme") {
			kontrolaProtoka.UpaliShopZaPremium();
			gameObject.SetActive(false);
		}
	}
	
	string pom = string.Empty;
	/// <summary>
	/// With on equal to 0, it saves the pressed object's name in pom and sets its pressed
	/// animation. Any other value clears the animation on the object saved earlier, so the release
	/// always resets whatever was pressed. Objects without an Animator are ignored.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on){
		if (on == 0) {
			pom = arg;
			if (GameObject.Find(pom) != null && GameObject.Find (pom).GetComponent<Animator>()!=null) {
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}
		else{
			if (GameObject.Find(pom) != null && GameObject.Find (pom).GetComponent<Animator>()!=null) {
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	
	/// <summary>
	/// Returns the name of the first collider hit within 30 units by a ray from the HUD camera
	/// through the screen point, or an empty string when nothing is hit.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach) {
		Ray ray = HudCamera.ScreenPointToRay (tach+Vector3.forward*4.71f);
		RaycastHit hit;
		if (Physics.Raycast (ray, out hit, 30)) {
			return hit.transform.name;
		}
		return string.Empty;
	}
}
