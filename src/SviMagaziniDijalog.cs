/*
 * Handles the magazine gallery dialog by casting a ray from HudCamera on each touch. A press
 * stores the name of the object hit and animates it, and a release on that same object is then
 * handled by name. Tapping an unlocked cover frame sets the Animator's zoomAnim integer, loads the
 * full texture from Resources and shows the share buttons after a short delay. The zumirano flag
 * marks the zoomed state and changes what Escape and taps do. Saving and sharing both write a
 * cropped JPEG first, then pass its path to the Komunikacija object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine.UI;

public class SviMagaziniDijalog : MonoBehaviour {

	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public MagazinesKontroler magKontroler;
	public ScrollSnapRect scrollSkripta;
	public Camera HudCamera;
	/// <summary>
	/// Name of the object hit when the touch went down; a release counts as a tap only if it hits
	/// an object with the same name.
	/// </summary>
	string rez2dKamera;

	public GameObject rukaTut;

	/// <summary>
	/// True from Zumiraj until the cover is un-zoomed; while set, taps go to the save and share
	/// buttons instead of the gallery controls.
	/// </summary>
	bool zumirano = false;
	public RawImage magazinImage;
	public GameObject dugmiciZaShare;
	string pathToResourcesMagazines="Magazini/";
	string putanjaZaSerovanje=string.Empty;

	/// <summary>
	/// Path of the most recently written JPEG, set by SacuvajSlikuZaShare and read by its callers
	/// once it has finished.
	/// </summary>
	string destination;
	/// <summary>
	/// Set for the whole of ShareScreenshot, so save and share taps made during a share fall
	/// through to the un-zoom branch.
	/// </summary>
	bool isProcessing = false;
	public Animator dugmeBackAnimator;
	/// <summary>
	/// Name of the object whose pressed animation was switched on, so the release switches off that
	/// same object.
	/// </summary>
	string pom=string.Empty;
	
	void Start () {
	
	}

	void OnEnable(){
		zumirano = false;
		// Only whether the key exists matters, so the tutorial hand shows only the first time the
		// dialog opens.
		if (!PlayerPrefs.HasKey ("TapOnMagazinCoverTut")) {
			PlayerPrefs.SetString("TapOnMagazinCoverTut","sss");
			rukaTut.SetActive(true);
		}
		Konstante.dialogActive = true;
		// OnDisable undoes this by clearing the frame textures and recolouring magazines not yet
		// seen.
		magKontroler.PodesiSlikeZaMagazine ();
		// Otvara se kolekcija prvog novog magazina, a prikazana kolekcija postaje vidjena
		scrollSkripta.IdiNaStranu (magKontroler.VratiIndeksKolekcijePrvogNovogMagazina ());
		magKontroler.SetujVidjeneMagazinePoKategoriji (scrollSkripta.ReturnPageIndex ());
	}

	void OnDisable(){
		magKontroler.OcistiTekstureSaRamova ();
		magKontroler.PrebojMagazineKojiNisuVidjeni ();
	}

	void Update(){
		if(Input.GetKeyUp (KeyCode.Escape)){
			// While Konstante.Chartboost is set, Escape only sends SkloniChartboost and leaves
			// this dialog untouched.
			if (Konstante.Chartboost) {
				if(GameObject.Find ("Komunikacija")!=null){
					GameObject.Find ("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else{
			
				// The first Escape leaves the zoom, and only a later one closes the dialog, and
				// only when no dialog is open over it.
				if(zumirano){
					zumirano=false;
					OdZumiraj();
				}else if(Konstante.dialogActive && !Konstante.dialogOverDialogActive){
					Konstante.dialogActive = false;
					kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
				}
			}
		}
		if (Input.GetMouseButtonDown(0)) {
			rez2dKamera=RaycastFunct2DCamera (Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}else if (Input.GetMouseButtonUp(0)) {
			string rezTMP=RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera==rezTMP){
				// A tap on any frame while zoomed only un-zooms and does not open that frame.
				if(rezTMP.Contains ("RamSlika")){
					//Klik na ram slika
					if(zumirano){
						zumirano=false;
						OdZumiraj();
						return;
					}
					// A second raycast is needed here because the first one returned only the
					// name.
					Transform temporary=RaycastFunct2DCameraReturnTransform(Input.mousePosition);
					KlikNaRamSlike(temporary);
				}else{
					KlikNa2DObjekat(rezTMP);
				}
			}
			//ISKLJUCENI STATE DUGMETA
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}

	void KlikNaRamSlike(Transform objekat){
		string textureName;

	
		// Child 0 holds the cover image; "null" stands in for a missing texture so that one
		// comparison below covers both cases.
		if(objekat.GetChild (0).GetComponent<RawImage>().texture!=null){
			textureName=objekat.GetChild (0).GetComponent<RawImage>().texture.name;
		}else{
			textureName="null";
		}
		int indeks=-1;
		for(int i=1;i<4;i++){
			if(objekat.GetChild (i).gameObject.activeInHierarchy){
				indeks=i;
				break;
			}
		}
		// Zooms only when a texture is set and at least one of children 1 to 3 is active;
		// otherwise it plays a different sound.
		if(indeks!=-1 && textureName!="null"){
			//Zumiraj sliku
			int indeksRama= int.Parse(objekat.name.Substring(8));
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(6);
			Zumiraj(indeksRama,textureName);
		}else{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(1);
			Debug.Log ("Nije otkljucan magazin");
		}

		rukaTut.SetActive (false);
	}

	/// <summary>
	/// Maps the frame index to a zoomAnim state from 1 to 9. Example: frame 10 gives 10 % 8 = 2, so
	/// the state is 3; frame 57 gives 57 % 11 = 2, also 3. Frames 52 to 54 and 63 to 69 have fixed
	/// states, and an index above 69 sets no state but still loads the texture and sets zumirano.
	/// </summary>
	void Zumiraj(int ram,string textureName){
		if (ram < 52) {
			int indx=ram%8;
			gameObject.GetComponent<Animator>().SetInteger("zoomAnim",indx+1);
		} else if (ram > 54 && ram <63) {
			int indx=ram % 11;
			gameObject.GetComponent<Animator>().SetInteger("zoomAnim",indx+1);
		}else if(ram==52){
			gameObject.GetComponent<Animator>().SetInteger("zoomAnim",9);
		}else if(ram==53){
			gameObject.GetComponent<Animator>().SetInteger("zoomAnim",7);
		}else if(ram==54){
			gameObject.GetComponent<Animator>().SetInteger("zoomAnim",8);
		}else if(ram==63){
			gameObject.GetComponent<Animator>().SetInteger("zoomAnim",1);
		}else if(ram==64){
			gameObject.GetComponent<Animator>().SetInteger("zoomAnim",2);
		}else if(ram==65){
			gameObject.GetComponent<Animator>().SetInteger("zoomAnim",3);
		}else if(ram==66){
			gameObject.GetComponent<Animator>().SetInteger("zoomAnim",4);
		}else if(ram==67){
			gameObject.GetComponent<Animator>().SetInteger("zoomAnim",9);
		}else if(ram==68){
			gameObject.GetComponent<Animator>().SetInteger("zoomAnim",7);
		}else if(ram==69){
			gameObject.GetComponent<Animator>().SetInteger("zoomAnim",8);
		}

		// The texture is looked up by name under Resources/Magazini; if it is not found, the
		// as-cast leaves the image empty.
		magazinImage.texture=Resources.Load(pathToResourcesMagazines+textureName)as Texture2D;
		putanjaZaSerovanje=pathToResourcesMagazines+textureName;
		zumirano = true;

		// It is started by name so that this StopCoroutine can find it; stopping first keeps
		// repeated zooms from stacking delayed timers.
		StopCoroutine ("DugmiciZaShare");
		StartCoroutine ("DugmiciZaShare");
	}

	void OdZumiraj(){
		gameObject.GetComponent<Animator>().SetInteger("zoomAnim",0);
		// Stops a pending timer so the buttons cannot appear after the cover has already been
		// un-zoomed.
		StopCoroutine ("DugmiciZaShare");
		dugmiciZaShare.SetActive (false);
	}

	IEnumerator DugmiciZaShare(){
		yield return new WaitForSeconds (0.1f);
		dugmiciZaShare.SetActive (true);
	}

	void KlikNa2DObjekat(string imeObjekta){
		if(imeObjekta.Contains ("Duggme") || imeObjekta.Contains ("Dugme")){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
		}

		rukaTut.SetActive (false);
		// While zoomed, any name other than a free save or share button, including the empty
		// string from a missed ray, un-zooms.
		if (zumirano){
			if(imeObjekta=="SaveImageDugme" && !isProcessing){
				StartCoroutine ("SaveImageToGallery");
			}else if(imeObjekta=="InstagramDugme" && !isProcessing){
				StartCoroutine(ShareScreenshot("instagram"));
			}else if(imeObjekta=="TwitterDugme" && !isProcessing){
				StartCoroutine(ShareScreenshot("twitter"));
			}else if(imeObjekta=="FaceDugme" && !isProcessing){
				StartCoroutine(ShareScreenshot("facebook"));
			}else if(imeObjekta=="DefaultDugme" && !isProcessing){
				StartCoroutine(ShareScreenshot("default"));
			}else{
				zumirano=false;
				OdZumiraj();
			}
		}else{
			// When not zoomed, these names close the dialog, turn the page, or claim the reward
			// for the page currently shown.
			if(imeObjekta=="CloseDuggme" ){
				Konstante.dialogActive = false;
				kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
			}else if(imeObjekta=="StrelicaDesnoDuggme"){
				scrollSkripta.NextScreen();
				magKontroler.SetujVidjeneMagazinePoKategoriji(scrollSkripta.ReturnPageIndex());
			}else if(imeObjekta=="StrelicaLevoDuggme"){
				scrollSkripta.PreviousScreen();
				magKontroler.SetujVidjeneMagazinePoKategoriji(scrollSkripta.ReturnPageIndex());
			}else if(imeObjekta=="Reward"){
				int indeksStrane=scrollSkripta.ReturnPageIndex();
				Debug.Log("indeksStrane"+indeksStrane);
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(103);
				magKontroler.PokupiNagraduZaKoleckiju(indeksStrane);
			}
		}
	}

	IEnumerator SaveImageToGallery(){

		// Waits for the JPEG to be written so that destination holds the new path before the
		// gallery refresh.
		yield return StartCoroutine(SacuvajSlikuZaShare());
		if(GameObject.Find ("Komunikacija")!=null ){
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().OsveziGaleriju(destination);
		}
	}

	/// <summary>
	/// Runs after the frame has rendered, then copies a strip 371 pixels wide starting at x = 70
	/// over the full height, so the source must be readable and at least 441 pixels wide. The file
	/// name uses local time to the second, so two saves in the same second write to the same path.
	/// </summary>
	IEnumerator SacuvajSlikuZaShare(){
		yield return new WaitForEndOfFrame();
		
		Texture2D savedTexture=magazinImage.texture as Texture2D;
		Texture2D newTexture=new Texture2D(371,savedTexture.height, TextureFormat.RGB24 ,false);
		
		newTexture.SetPixels(0,0,371, savedTexture.height,savedTexture.GetPixels(70,0,371,savedTexture.height) );
		newTexture.Apply ();
		byte[] dataToSave = newTexture.EncodeToJPG();
		Destroy (newTexture);
		
		if(!Directory.Exists(Application.persistentDataPath+"/MyTalkingKimmy/Magazines")){
			Directory.CreateDirectory(Application.persistentDataPath+"/MyTalkingKimmy/Magazines");
		}
		destination = Application.persistentDataPath + "/MyTalkingKimmy/Magazines/" + System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".jpg"; 
		File.WriteAllBytes(destination, dataToSave);
		Debug.Log ("Sacuvao Novu sliku na putanji : "+destination);
	}
	
	public IEnumerator ShareScreenshot(string paket) {
		isProcessing = true;
		yield return StartCoroutine(SacuvajSlikuZaShare());
		// In the editor, only the file is written; any paket other than the three named ones uses
		// the default share.
		if(!Application.isEditor){
			if(paket=="facebook"){
				if(GameObject.Find ("Komunikacija")!=null ){
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().FaceShareSlike(destination);
				}
			}else if (paket=="twitter"){
				if(GameObject.Find ("Komunikacija")!=null ){
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().TwitterShareSlike(destination);
				}
			}else if (paket=="instagram"){
				if(GameObject.Find ("Komunikacija")!=null ){
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().InstagramShareSlike(destination);
				}
			}else{  //paket==default
				if(GameObject.Find ("Komunikacija")!=null ){
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().DefaultShareSlike(destination);
				}	
			}
		}
		isProcessing = false;
	}
	
	/// <summary>
	/// Starts the back-button blink cycle only when magKontroler.notif is not active.
	/// </summary>
	public void KadSeUgasiPrikazJednogMagazina(){
		magKontroler.PrebojMagazineKojiNisuVidjeni ();
		if(!magKontroler.notif.activeInHierarchy){
			AnimirajDugmeBack();
		}
	}

	void AnimirajDugmeBack(){
		dugmeBackAnimator.SetBool("treperiDugme",true);
		StopCoroutine ("UgasiAnimaciju");
		StartCoroutine ("UgasiAnimaciju");
	}

	/// <summary>
	/// Blinks for 3 s, rests for 6 s, then starts again through AnimirajDugmeBack, repeating until
	/// the GameObject is deactivated and its coroutines stop.
	/// </summary>
	IEnumerator UgasiAnimaciju(){
		yield return new WaitForSeconds (3);
		dugmeBackAnimator.SetBool("treperiDugme",false);
		yield return new WaitForSeconds (6);
		AnimirajDugmeBack ();
	}

	/// <summary>
	/// When on is 0, stores the name and presses that object's Animator; any other value releases
	/// whichever object was stored.
	/// </summary>
	void AnimacijaDugmeta(string arg,int on){
		if(on==0){ //on
			pom=arg;
			if(GameObject.Find (pom)!=null && GameObject.Find (pom).GetComponent<Animator>()!=null){
				GameObject.Find (pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}else{ //of
			if(GameObject.Find (pom)!=null && GameObject.Find (pom).GetComponent<Animator>()!=null){
				GameObject.Find (pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}

	/// <summary>
	/// Casts up to 30 units through the touch point and returns the name of the object hit, or an
	/// empty string. This call goes through the project's Physics class, so it also returns empty
	/// while Konstante.Chartboost is set.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray=HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if(Physics.Raycast(ray,out hit,30)) {
			return hit.transform.name;
		}
		return string.Empty;
	}
	
	Transform RaycastFunct2DCameraReturnTransform(Vector3 tach){
		RaycastHit hit;
		Ray ray=HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if(Physics.Raycast(ray,out hit,30)) {
			return hit.transform;
		}
		return null;
	}
	
}
