/*
 * Second doubled-coins offer. It shows twice the round's coins, sends a video request on Yes, and
 * goes back to the end screen on No, x or back. Taps use the same raycast and press/release
 * matching as the other menus.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoubleCoins2Tower : MonoBehaviour {

	public Text brojKoinaBonus;

	public AudioSource KlikZvuk;
	private string rez;
	public GameObject loader;
	public GameObject krajEkran;
	
	public Camera hudCamera;
	private string pom = string.Empty; //potrebna deklaracija i dodela empty stringa za animaciju dugmeta
	
	// Use this for initialization
	void Start () {
		// Set once in Start, so a coinsScore of 15 shows "+30". Later changes to coinsScore are
		// not reflected when the screen is enabled again.
		brojKoinaBonus.text = "+" + (TowerHolder._instanca.coinsScore * 2).ToString();
	}
	
	// Update is called once per frame
	void Update () {
		//touch na back dugme
		if (Input.GetKeyUp(KeyCode.Escape)) { 
			// When the static flag is on, back is only forwarded. Otherwise it acts like No.
			if (Konstante.Chartboost) {
			
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			
			} else {
				krajEkran.SetActive (true);
				gameObject.SetActive(false);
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
							// Yes only requests the video through Komunikacija. This screen stays
							// open, and no coins change here.
							GameObject.Find ("Komunikacija").SendMessage ("PustiVideoReklame", "minigames");
						}
						
					}else if( rez == "NoDugme"){
					
						KlikZvuk.Play();
						// The end screen is enabled before this object disables itself, because
						// Update stops running once the object is inactive.
						krajEkran.SetActive (true);
						gameObject.SetActive(false);
					
					}else if(rez == "xDugme"){	
						KlikZvuk.Play();
						krajEkran.SetActive (true);
						gameObject.SetActive(false);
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
		Ray ray = hudCamera.ScreenPointToRay( tach + Vector3.forward * 4.71f );
		if(Physics.Raycast(ray, out hit, 30f)){
			return hit.transform.name;
		}
		
		return string.Empty; //ovo je oznaka da nije nista tacnulo
	}
}
