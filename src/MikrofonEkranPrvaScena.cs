/*
 * Runs the microphone notice in the first scene. A press and release on OkDugme starts
 * UcitajScenu, which briefly opens and closes the first microphone, plays the button sound,
 * activates the loader object and then hides this object. Unlike the other dialogs, a release is
 * handled only when the press hit something.
 */
using UnityEngine;
using System.Collections;

public class MikrofonEkranPrvaScena : MonoBehaviour {
	public Camera hudCamera;
	public AudioSource dugme;
	public GameObject loader;

	/// <summary>
	/// rez holds the name hit on press, or an empty string when nothing was hit.
	/// </summary>
	private string rez = string.Empty;
	private string pom = string.Empty;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) { //klik mis
			rez = RaycastFunct(Input.mousePosition); //kracunanje pogodjenog
			// An empty press result skips the animation and makes the next release be ignored.
			if(rez != string.Empty){
				AnimacijaDugmeta(rez, 0);
			}
		} else if (Input.GetMouseButtonUp (0) && rez != string.Empty) { // klik mis puzten
			string meObj = RaycastFunct(Input.mousePosition);//racunanje pogodjneg
			
			if(rez == meObj){ //ako se isti id pogodjen
				if(meObj == "OkDugme"){

					StartCoroutine("UcitajScenu");

				}
			}
			
			AnimacijaDugmeta(rez,1);
		}
	}


	IEnumerator UcitajScenu(){

		yield return new WaitForSeconds(0.1f);
		
		//podesi mikrofon- zato sto hocemo na druhoj sceni da mozemo odmah da ga koristimo
		if (Microphone.devices.Length > 0) {
			string selectedDevice = Microphone.devices[0].ToString();
			// Records from the first device into a looping 10-second clip at 44100 Hz, placed on
			// this object's AudioSource.
			GetComponent<AudioSource>().clip = Microphone.Start(selectedDevice, true, 10, 44100);
			// Waits frame by frame, while the device is recording and for at most a second, until it
			// reports a sample position above zero, so playback starts only after recording has begun.
			float cekajDo = Time.realtimeSinceStartup + 1f;
			while (Microphone.IsRecording(selectedDevice) && !(Microphone.GetPosition(selectedDevice) > 0) && Time.realtimeSinceStartup < cekajDo) { yield return null; }
			GetComponent<AudioSource>().Play();
			//ukljuci i isklici mikro
			GetComponent<AudioSource>().Stop();
			Microphone.End (selectedDevice);
		}

		// This runs whether or not any microphone was found.
		dugme.Play ();
		yield return new WaitForSeconds(0.5f);
		
		//ucitaj drugu scenu
		PokreniScenu ();
		// The object is hidden only after the loader is active. An inactive object runs no Update,
		// so no more clicks are handled.
		gameObject.SetActive (false);
	}
	
	
	private void PokreniScenu(){
		Debug.Log ("***************** PALIM LOADER IZ ECLIPSA***************");
		loader.SetActive (true);
	}

	private void AnimacijaDugmeta(string arg, int on){
		if (on == 0) { //ukljuci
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
	private string RaycastFunct(Vector3 tach){
		RaycastHit hit;
		Ray ray = hudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30) == true) {
			return hit.transform.name;
		} else {
			return string.Empty;
		}
	}
}
