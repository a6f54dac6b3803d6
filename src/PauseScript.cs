/*
 * Pause overlay that freezes game time while enabled and handles its buttons by raycasting from
 * Camera.main on press and release. A button acts only when both hits land on the same collider.
 * Escape resumes play by showing the HUD and disabling the overlay, or dismisses Chartboost when
 * that flag is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseScript : MonoBehaviour{

	void Start () {

	}

	void OnEnable(){
		// timeScale 0 stops scaled time while the overlay is open, and OnDisable restores 1.
		Time.timeScale = 0;
	}
	void OnDisable(){
		Time.timeScale = 1;
	}
	
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)){
            if (!Konstante.Chartboost)
            {
                HUD.SetActive(true);//primorava trenutno da nam bude vidljiv HUD
                this.gameObject.SetActive(false);
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage(("SkloniChartboost"));
                }
            }
		}
		
		if(Input.GetMouseButtonDown(0)){
			// rez survives until the release; an empty rez means the press missed, so no button
			// fires on release.
			rez = RaycastFunct(Input.mousePosition);
			if(rez != string.Empty){
				AnimacijaDugmeta(rez, 0);
			}
		}else if(Input.GetMouseButtonUp(0)){
			if(rez != string.Empty){
				string rez1 = RaycastFunct(Input.mousePosition);
				if(rez == rez1){
					if(rez1 == "RestartDugme"){
						KlikZvuk.Play();
						Application.LoadLevel(Application.loadedLevel);
					}else if(rez1 == "ExitDugme"){
						KlikZvuk.Play();
						Time.timeScale = 1;
						loader.SetActive(true);
					}else if(rez1 == "ResumeDugme"){
						KlikZvuk.Play();
						Time.timeScale = 1;
						HUD.SetActive(true);//primorava trenutno da nam bude vidljiv HUD
						this.gameObject.SetActive(false);
					}else if(rez1 == "ResumeDugme1"){
						KlikZvuk.Play();
						Time.timeScale = 1;
						HUD.SetActive(true);//primorava trenutno da nam bude vidljiv HUD
						this.gameObject.SetActive(false);
					}else if (rez1 == "HowToDugme"){
						KlikZvuk.Play();
						// Swaps sveMaster for sveMasterTut, with each object null-checked
						// separately.
						if(sveMasterTut != null){
							sveMasterTut.SetActive(true);
						}
                        if (sveMaster != null)
                        {
                            sveMaster.SetActive(false);
                        }
					}else if(rez1 == "SoundOnOffDugme"){
						// The sound toggle goes through the static button instance, and both the
						// instance and its component are null-checked.
						if(MiniGamesSoundButton.soundButtonInstance != null){
							if(MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>() != null){
								MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>().SoundButtonClicked ();
							}
						}
						KlikZvuk.Play();
					}
				}
			}
			// Runs on every release, so a stored press animation is always reset.
			AnimacijaDugmeta(rez, 1);
		}
	}
	
	public AudioSource KlikZvuk;
	private string rez;
	public GameObject HUD, sveMaster, sveMasterTut, loader;
	
	private string pom = string.Empty;

	private void AnimacijaDugmeta(string arg, int on){
		if(on == 0){
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}else{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	
	/// <summary>
	/// Returns the name of the first collider within 30 units along the main camera ray, or an
	/// empty string when nothing is hit.
	/// </summary>
	string RaycastFunct(Vector3 tach)
    {
		RaycastHit objekat;
		Ray raj = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(raj, out objekat, 30))
        {
            return objekat.transform.name; //Da izbegnemo logovanje da je tag null kad kliknemo na collider objekta koji nema tag
        }

        return string.Empty;
	}
}
