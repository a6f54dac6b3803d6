/*
 * Shows one magazine cover from Resources/Magazini inside one of several frame objects, grows the
 * frame from a thumbnail slot to full size, and handles taps on its buttons through raycasts from
 * HudCamera. A caller picks the frame and texture with PodesiRam and starts the animation with
 * PodesiPoziciju; Update then eases the frame and reads input every frame. The save and share
 * buttons run coroutines that crop the cover, write it as a JPG under persistentDataPath and pass
 * the path in destination to the Komunikacija object. Closing calls sviMagazini and
 * kontrolaProtoka to return to the magazine list.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.IO;

public class PrikazMagazinaDijalog : MonoBehaviour {

	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public SviMagaziniDijalog sviMagazini;
	public Camera HudCamera;
	string rez2dKamera;
	/// <summary>
	/// Only one frame is active at a time; PodesiRam chooses it by index.
	/// </summary>
	public GameObject[] ramovi;
	public RawImage magazinImage;
	public RectTransform[] holderZaPozicije;
	public RectTransform ramHolder;
	public RectTransform originalPoz;
	bool animirajRam;
	string pathToResourcesMagazines = "Magazini/";
	string putanjaZaSerovanje = string.Empty;
	string destination;
	/// <summary>
	/// True while ShareScreenshot runs, so save and share taps are ignored until it finishes.
	/// </summary>
	bool isProcessing;
	/// <summary>
	/// The scale the frame grows to, starting from the scale of 1 that PodesiPoziciju sets.
	/// </summary>
	float defaultSkale = 3.27f;
	public float brzinaKretanja = 2.0f;

	void OnEnable () {

		// The flag stays set while this dialog is enabled and is cleared in OnDisable.
		Konstante.dialogOverDialogActive = true;
	}

	void OnDisable () {
		Konstante.dialogOverDialogActive = false;
		magazinImage.texture = null;
	}

	/// <summary>
	/// Puts the frame on thumbnail slot indeks at scale 1, so that Update can then grow it into
	/// place.
	/// </summary>
	public void PodesiPoziciju(int indeks) {

		ramHolder.anchoredPosition = holderZaPozicije[indeks].anchoredPosition;
		ramHolder.localScale = Vector3.one;
		animirajRam = true;
	}

	/// <summary>
	/// Hides every frame, then shows frame ram; the texture becomes null when no resource of that
	/// name exists, because the as cast of a null result is null.
	/// </summary>
	public void PodesiRam(int ram,string textureName) {

		for (int i=0; i<ramovi.Length; i++)
		{
			ramovi[i].SetActive(false);
		}

		ramovi[ram].SetActive(true);
		magazinImage.texture = Resources.Load(pathToResourcesMagazines + textureName) as Texture2D;

		putanjaZaSerovanje = pathToResourcesMagazines + textureName;


	}

	// Update is called once per frame
	void Update () {
		if (animirajRam)
		{
			// Lerp with Time.deltaTime*brzinaKretanja closes a share of the remaining gap each
			// frame. At 60 fps with speed 2 that share is about 0.033, so the motion slows as the
			// frame nears originalPoz.
			Vector2 pomPos = Vector2.Lerp(ramHolder.anchoredPosition,originalPoz.anchoredPosition,Time.deltaTime*brzinaKretanja);
			ramHolder.anchoredPosition = pomPos;

			Vector3 scale = Vector3.Lerp(ramHolder.localScale,new Vector3(defaultSkale,defaultSkale,defaultSkale),Time.deltaTime*brzinaKretanja);
			ramHolder.localScale = scale;
			// Only the position ends the animation: once the frame is within 0.1 units it stops,
			// and the scale keeps whatever value it has reached by then.
			if(Vector3.Distance(ramHolder.anchoredPosition,originalPoz.anchoredPosition) < 0.1f) {animirajRam = false;}
		}


		// On the back key, when Konstante.Chartboost is set the dialog only messages the
		// Komunikacija object; otherwise it closes the same way as the X button.
		if (Input.GetKeyUp(KeyCode.Escape))
		{

			if(Konstante.Chartboost) {
				if (GameObject.Find("Komunikacija") != null) {GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");}
			} else {
				sviMagazini.KadSeUgasiPrikazJednogMagazina();
				kontrolaProtoka.UpaliMagazineDijalog();
			}
		}

		            if (Input.GetMouseButtonDown( 0 ))
			        {
			        	// The name hit on press is kept in rez2dKamera. A release counts as a
			        	// click only when it hits an object of the same name, so sliding off a
			        	// button cancels the tap.
			        	rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
						AnimacijaDugmeta(rez2dKamera,0);
			        }    
			        else if ( Input.GetMouseButtonUp( 0 ) )
			        {
			        	string rez2dKamera2 = RaycastFunct2DCamera (Input.mousePosition);
			        	if(rez2dKamera == rez2dKamera2) {
			        		KlikNa2DObjekat(rez2dKamera2);
			        	}
						// A release always ends the press animation of the object remembered on
						// press, whatever the release hit.
						AnimacijaDugmeta(rez2dKamera,1);		
			        }
	}

	private void KlikNa2DObjekat(string imeObjekta) {

		if(!string.IsNullOrEmpty(imeObjekta)) {
			// Any tap that hits a named object plays interface sound 0, even when that object has
			// no action below.
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
		}

		if(imeObjekta == "xDugmePrikazMagazina" ||  imeObjekta == "blokadaJedanMagazin") {
			sviMagazini.KadSeUgasiPrikazJednogMagazina();
			kontrolaProtoka.UpaliMagazineDijalog();
		}else if(imeObjekta == "SaveImageDugme" && !isProcessing) {

			// Coroutines are started by their name string, so each string must match a method name
			// below exactly.
			StartCoroutine("SaveImageToGallery");

		} else if(imeObjekta== "InstagramDugme" && !isProcessing) {
			StartCoroutine("ShareScreenshot", "instagram");

		} else if(imeObjekta== "TwitterDugme" && !isProcessing) {

			StartCoroutine("ShareScreenshot", "twitter");

		} else if(imeObjekta== "FaceDugme" && !isProcessing ) {
			
			StartCoroutine("ShareScreenshot", "facebook");
		
		} else if(imeObjekta== "DefaultDugme" && !isProcessing) {

			StartCoroutine("ShareScreenshot", "default");
		}

	}


	IEnumerator SaveImageToGallery() {

		// Waits until the file is written, then passes destination on to the Komunikacija object.
		yield return StartCoroutine("SacuvajSlikuZaShare");

		if (GameObject.Find("Komunikacija") != null) {GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OsveziGaleriju(destination);}
	}

	IEnumerator SacuvajSlikuZaShare() {
		
		// wait for graphics to render
		yield return new WaitForEndOfFrame();
		
		// create a texture to pass to encoding
		Texture2D savedTexture = magazinImage.texture as Texture2D;
		
		// put buffer into texture
		Texture2D texture = new Texture2D(371, savedTexture.height, TextureFormat.RGB24, false);
		// Copies a strip 371 pixels wide, starting at x 70, over the full height, so the cover
		// texture must be readable and at least 441 (70 + 371) pixels wide.
		texture.SetPixels(0, 0, 371, savedTexture.height, savedTexture.GetPixels(70,0,371, savedTexture.height));
		texture.Apply();

		byte[] dataToSave = texture.EncodeToJPG();
		Destroy(texture);
		// split the process up-create a new directory
		if (!Directory.Exists(Application.persistentDataPath + "/MyTalkingKimmy/Magazines"))
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/MyTalkingKimmy/Magazines");
		}
		
		// save the image
		destination = Application.persistentDataPath + "/MyTalkingKimmy/Magazines/" + System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".jpg";
		// The file name is the current time to the second, so two saves in the same second share a
		// name and the later one overwrites the earlier. destination is left set for the calling
		// coroutine.
		File.WriteAllBytes(destination, dataToSave);

		Debug.Log("Sacuvao Novu sliku na putanji : " + destination);
	}

	public IEnumerator ShareScreenshot(string paket) {
		
		isProcessing = true;
		
		yield return StartCoroutine("SacuvajSlikuZaShare");
		
		// In the editor the file is still written, but it is not handed on for sharing.
		if (!Application.isEditor)
		{
			// block to open the file and share it ------------START
			if(paket == "facebook") {
				if (GameObject.Find("Komunikacija") != null) {GameObject.Find("Komunikacija").GetComponent<Komunikacija>().FaceShareSlike(destination);}
			} else if (paket == "twitter") {
				if (GameObject.Find("Komunikacija") != null) {GameObject.Find("Komunikacija").GetComponent<Komunikacija>().TwitterShareSlike(destination);}
			} else if (paket == "instagram") {
				if (GameObject.Find("Komunikacija") != null) {GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InstagramShareSlike(destination);}
			}  else {
				// Any paket other than facebook, twitter or instagram, including default, uses the
				// default share call.
				if (GameObject.Find("Komunikacija") != null) {GameObject.Find("Komunikacija").GetComponent<Komunikacija>().DefaultShareSlike(destination);}
			}
			
			// block to open the file and share it .........END
		}
		
		isProcessing = false;
		
	}

	void AnimacijaDugmeta( string arg,int on) {
		// on 0 is a press and stores the name in pom; any other value is a release, which ignores
		// arg and uses pom.
		if(on == 0) {
			pom = arg;
			if(GameObject.Find(pom)!= null && GameObject.Find(pom).GetComponent<Animator>()!= null ) {
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}  else {
			if(GameObject.Find(pom)!= null && GameObject.Find(pom).GetComponent<Animator>()!= null ) {
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
		
	}


	string pom = string.Empty;
/// <summary>
/// Returns the name of the first collider hit within 30 units along the ray from HudCamera, or an
/// empty string, which KlikNa2DObjekat treats as no tap.
/// </summary>
private string RaycastFunct2DCamera( Vector3 tach ) 
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay( tach + Vector3.forward * 4.71f);
		if ( Physics.Raycast( ray, out hit, 30 ) )
		{
			return hit.transform.name;
		}
		return string.Empty;
	}


}
