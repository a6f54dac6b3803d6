/*
 * First doubled-coins offer. Yes sends a video request. No or back moves on, chosen by the parity
 * of the mini-game counter: to the second offer screen when the count is even, or to the end
 * screen when it is odd.
 */
using UnityEngine;

public class DoubleCoinsScriptTower : MonoBehaviour {
	public Camera hudKamera;
	
	public AudioSource KlikZvuk;
	private string rez;
	public GameObject drugiEkranZaVideo;
	public GameObject loader;
	public GameObject krajEkran;
	
	private string pom = string.Empty; //potrebna deklaracija i dodela empty stringa za animaciju dugmeta
	
	// Use this for initialization
	void Start () {
	}
	
	void OnEnable(){
	}
	
	// Update is called once per frame
	void Update () {
		//touch na back dugme
		if (Input.GetKeyUp(KeyCode.Escape)) { 
			if (Konstante.Chartboost) {
			
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			
			} else {
				// The counter is raised in KrajIgriceTower.Start. A count of 4 opens
				// drugiEkranZaVideo, while 5 opens krajEkran.
				if (Konstante.brojacPartijaMiniGames % 2 == 0) {
					drugiEkranZaVideo.SetActive (true);
					gameObject.SetActive(false);
				} else {
					krajEkran.SetActive (true);
					gameObject.SetActive(false);
				}
				
			}
		}
		
		//touch input
		if(Input.GetMouseButtonDown(0)){
			rez = RaycastFunct(Input.mousePosition);
			if(rez != string.Empty){ AnimacijaDugmeta(rez,0); }
		}else if(Input.GetMouseButtonUp(0)){
			if(rez != string.Empty){
				if( rez == RaycastFunct(Input.mousePosition) ){ // ovim onemogucavam da ukoliko odklikne van dugmeta da nece nista da se desi
				
					if(rez == "YesDugme"){
						KlikZvuk.Play();
						
						
						if (GameObject.Find ("Komunikacija") != null) {
							// Only sends the request. This screen stays active, and no coins
							// change here.
							GameObject.Find ("Komunikacija").SendMessage ("PustiVideoReklame", "minigames");
						}
						
					}else if( rez == "NoDugme"){
						KlikZvuk.Play();
						// Same branch rule as the back key, so both exits always lead to the same
						// screen.
						if (Konstante.brojacPartijaMiniGames % 2 == 0) {
							drugiEkranZaVideo.SetActive (true);
							gameObject.SetActive(false);
						} else {
							krajEkran.SetActive (true);
							gameObject.SetActive(false);
						}
					}
				}
			}
			AnimacijaDugmeta(rez,1);
		}
		
		//touch kraj
	}
	
	private void AnimacijaDugmeta(string arg, int on){
		if (on == 0) {
			pom = arg;
			if( GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null ){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		} else {
			if( GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null ){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	
	private string RaycastFunct(Vector3 tach){
		RaycastHit hit;
		// Uses the same z shift of 4.71 and ray range of 30 as the other menus.
		Ray ray = hudKamera.ScreenPointToRay( tach + Vector3.forward * 4.71f );
		if(Physics.Raycast(ray, out hit, 30f)){
			return hit.transform.name;
		}
		
		return string.Empty; //ovo je oznaka da nije nista tacnulo
	}
}
