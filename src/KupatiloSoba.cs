/*
 * Drives the bathroom room screen. On enable it stops sounds, sets up the model, picks one entry
 * animation from global flags and shows at most one tutorial hand. Each frame it handles Escape
 * and mouse input: a press casts rays through both the HUD and main cameras, and a HUD hit takes
 * priority. Press results are kept in fields for the release branch, which fires a click only when
 * the release ray hits the same object. Holding on empty space starts a coroutine that, after 0.3
 * s, makes the character follow the finger.
 */
using UnityEngine;
using System.Collections;

public class KupatiloSoba : MonoBehaviour {

	public PodesavanjeModela podModela;									
	public Transform pozicijaUsta;										
	public KontrolaAnimacija animacije;									
	public Camera HudCamera;											
	public Camera MainCamera;											
	public DressCharacter logicDressUp;									
	public DecorKupatilo logicKupatilo;										
	public KontrolaProtokaKrozEkrane kontrolaProtoka;			
	public ScreenShotKontroler screenShootKontroler;			
	public KontrolaEnergija energije;										
	public DugmeSoba stanjeDugmeta;										
	public GameObject Muve;												
	


	
	/// <summary>
	/// Name hit at the last press. Update writes it only on press, so the release branch compares
	/// against that press.
	/// </summary>
	private string rez2dKamera;					
	private string rez3dKamera;					
	
	
	
	/// <summary>
	/// True only while a press that began on empty space is held. Update steers the head from it
	/// each frame, and the click handlers ignore clicks while it is set.
	/// </summary>
	private bool drziPristisnuto;				
	private bool PoceoStomak;					
	private bool PoceoGlava;					
	/// <summary>
	/// Set by the coroutine after a 0.3 s hold. On release it turns the gesture into an idle
	/// animation instead of a click.
	/// </summary>
	private bool pratiGlavom;					
	/// <summary>
	/// Name of the pressed HUD button, kept so the release can reset the same button's animator.
	/// </summary>
	private string pom=string.Empty;			
	public GameObject rukaNaLavabo;
	public GameObject rukaNaKadu;

	void PodesiModel()
	{
		podModela.PodesiModelKupatilo();
	}

	/// <summary>
	/// Checks run in order and only one animation plays: outfit change, then decor change, then
	/// full bathroom energy (exactly 100), else the idle animation. Each flag is cleared so its
	/// animation plays once.
	/// </summary>
	void OnEnable()
	{	
		KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke();
		stanjeDugmeta.PodesiStanjeDugmeta(true);
		PodesiModel ();
		logicKupatilo.SetNewElementsBadgeMainInterface();
		RenderSettings.ambientLight = Color.white;
		if(Konstante.promenioOutFit)
		{
			Konstante.promenioOutFit = false;
			animacije.PromenioOutFit();
		}
		else if(Konstante.promenioDecorSobe)
		{
			Konstante.promenioDecorSobe=false;
			animacije.PromenioDekorSobe();
		}
		else if(energije.VratiEnergijuKupatilo()==100)
		{
			animacije.PromenaSobeSvePuno();
		}
		else
		{
			animacije.PustiIdle("promenaSobe");
		}
		PodesiTutorijalWC ();
	}

	/// <summary>
	/// Hides both tutorial hands before the room goes away, so they do not stay active.
	/// </summary>
	void OnDisable()
	{
		UgasiRuke ();
		stanjeDugmeta.PodesiStanjeDugmeta(false);
	}

	void Start () 
	{
		logicKupatilo.GetActiveData();
	}


	void UgasiRuke()
	{
		rukaNaLavabo.SetActive (false);
		rukaNaKadu.SetActive (false);
	}

	/// <summary>
	/// Only one hand can be active. The sink hand wins when prljaviZubi is set. Otherwise the bath
	/// hand follows prljavJe.
	/// </summary>
	void PodesiTutorijalWC ()
	{	
		if (Konstante.prljaviZubi) {
			rukaNaLavabo.SetActive(true);
		} 
		else 
		{
			rukaNaLavabo.SetActive(false);
			if(Konstante.prljavJe)
			{
				rukaNaKadu.SetActive(true);
			}
			else
			{
				rukaNaKadu.SetActive(false);
			}
		}
	}
	void Update()
	{
		// With the Chartboost flag set, Escape sends SkloniChartboost to the Komunikacija object.
		// Otherwise it opens the quit dialog, but only when no dialog is open.
		if(Input.GetKeyUp(KeyCode.Escape) && !Konstante.poceoLevelUp)
		{
			if(Konstante.Chartboost)
			{
				if(GameObject.Find("Komunikacija")!=null)
				{
					GameObject.Find ("Komunikacija").SendMessage("SkloniChartboost");
				}
				
			}
			else if(!Konstante.dialogActive && !Konstante.dialogOverDialogActive)
			{
				
				Debug.Log("ugasi igricu iz Kuhinje");
				kontrolaProtoka.UpaliQuitDijalog();
			}
		}
		if (Input.GetMouseButtonDown (0) && !Konstante.poceoLevelUp) {
			animacije.UgasiSlushanje();
		
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition *1);
			rez3dKamera = RaycastFunct3DCamera (Input.mousePosition *1);
			
			// An empty 2D result means the HUD ray hit nothing within 30 units. Only then are the
			// 3D colliders considered.
			if (rez2dKamera == string.Empty) {
				if (rez3dKamera == "StomakKol") {
					PoceoStomak = true;

				} else if (rez3dKamera == "GlavaKol") {
					PoceoGlava = true;

				} else if (rez3dKamera == string.Empty && !Konstante.zabranaKlika) {
					drziPristisnuto = true;
					StartCoroutine ("ProveriSwipePrazno");
				}
			}
			else
			{
				AnimacijaDugmeta(rez2dKamera,0);
			}
		} 
		else if (Input.GetMouseButtonUp(0) && !Konstante.poceoLevelUp) {

			// Casting again at release lets a drag off a button cancel its click.
			string rez2dKameraProveraZaKlikNaTaster = RaycastFunct2DCamera (Input.mousePosition *1);
			string rez3dKameraProveraZaKlikNaTaster = RaycastFunct3DCamera (Input.mousePosition *1);
			// Cleared first so the !drziPristisnuto guards in KlikNa3DObjekat let the click
			// through.
			drziPristisnuto = false;
			if(rez2dKamera==string.Empty)
			{
				// Stomach and head presses fire on release wherever the finger ends. They skip the
				// same-object check used below.
				if (PoceoStomak) {
					PoceoStomak = false;
					KlikNa3DObjekat ("StomakKol");

			
					
				} else if (PoceoGlava) {
					PoceoGlava = false;
					KlikNa3DObjekat ("GlavaKol");
			
					
				} else if (pratiGlavom) {
					pratiGlavom = false;
					StopCoroutine ("ProveriSwipePrazno");
					animacije.PustiIdle ("PratioGlavom");
				}
				else if (rez3dKamera == rez3dKameraProveraZaKlikNaTaster)
				{
					KlikNa3DObjekat (rez3dKamera);
				}
			}
			else
			{
				if(rez2dKamera==rez2dKameraProveraZaKlikNaTaster)
				{
					KlikNa2DObjekat(rez2dKamera);
				}
				AnimacijaDugmeta(rez2dKamera,1);
			}
		}
		if (drziPristisnuto) {
			Vector2 poz1 =new Vector2(pozicijaUsta.position.x,pozicijaUsta.position.y);
			// Example: with the mouth at world (0,1) and the finger at (3,-0.5), tX=3 and tY=-1.5.
			// That gives PratiPrstVod(2) and PratiPrstUsp(-1).
			Vector3 poz2 = HudCamera.ScreenToWorldPoint(Input.mousePosition* 1);
			Vector2 poz=new Vector2(poz2.x,poz2.y);
			float tX=poz.x-poz1.x;
			float tY=poz.y-poz1.y;
			
			animacije.PratiPrstVod(tX/1.5f);
			animacije.PratiPrstUsp(tY/1.5f);
		}
	}
	/// <summary>
	/// Started by name so the string form of StopCoroutine in Update can cancel it. Hunger is
	/// checked before tiredness, so a hungry and tired character gets 400.
	/// </summary>
	IEnumerator ProveriSwipePrazno()
	{
		yield return new WaitForSeconds (0.3f);
		if (drziPristisnuto) {
			pratiGlavom=true;
			animacije.ZaustaviCekanje(0);
			if(Konstante.gladanJe)
			{
				animacije.PustiAnimZaPracenjePrstom(400);

			}
			else if(Konstante.smorenJe)
			{
				animacije.PustiAnimZaPracenjePrstom(300);

			}
			else
			{
				animacije.PustiAnimZaPracenjePrstom(200);
			}						
		}
	}
	/// <summary>
	/// Every branch is ignored while clicks are forbidden or a hold is in progress. The tail branch
	/// tests the rez3dKamera field, not the parameter.
	/// </summary>
	void KlikNa3DObjekat(string imeObjekta)
	{
		if(!Konstante.zabranaKlika)
		{
			if (imeObjekta == "GlavaKol") {
				if (!drziPristisnuto) {
					animacije.KlikNaGlavu ();
				}
			} else if (imeObjekta == "StomakKol") {
				if (!drziPristisnuto) {
					animacije.KlikNaStomak ();
				}
			} else if (imeObjekta == "DesnaRukaKol") {
				if (!drziPristisnuto) {
					animacije.LevaRuka ();
				}
			} else if (imeObjekta == "LevaRukaKol") {
				if (!drziPristisnuto) {
					animacije.DesnaRuka ();
				}
			} else if (imeObjekta == "DesnaNogaKol") {
				if (!drziPristisnuto) {
					animacije.LevaNoga ();
				}
			} else if (imeObjekta == "LevaNogaKol") {
				if (!drziPristisnuto) {
					animacije.DesnaNoga ();
				}
			} 
			
			else if(rez3dKamera == "RepKol")
			{
				if(!drziPristisnuto)
				{
					animacije.Rep ();
				}
			}
			else if(imeObjekta == "Kada")
			{
				if(!drziPristisnuto)
				{
					kontrolaProtoka.UpaliKupanjeSobu();
					KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
				}
			}
			else if(imeObjekta == "Lavabo")
			{
				if(!drziPristisnuto)
				{
					kontrolaProtoka.UpaliPranjeZubaSobu();
					KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
				}
			}
		}
	}

	/// <summary>
	/// Ignored while a dialog is active. Any name containing "Dugme" plays sound 0, including
	/// SpecialOfferDugmeSoba. The screenshot button plays sound 4. Several names share a target:
	/// three open the diamond shop, and both LevelDugme and SettingsDugme open settings.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta)
	{
		if(!Konstante.dialogActive)
		{
			KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke();
			if(imeObjekta == "ScreenshotDugme")
			{
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(4);
			}
			else if(imeObjekta.Contains("Dugme"))
			{
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			}

			if(imeObjekta =="PranjeZubaDugme")
			{
				kontrolaProtoka.UpaliPranjeZubaSobu();
			}
			else if(imeObjekta =="DnevnaSobaDugme")
			{
				kontrolaProtoka.UpaliSobuDnevnu();
			}
			else if(imeObjekta =="KuhinjaSobaDugme")
			{
				kontrolaProtoka.UpaliSobuKuhinju();
			}
			else if(imeObjekta =="SpavacaSobaDugme")
			{
				kontrolaProtoka.UpaliSobuSpavacu();
			}
			else if(imeObjekta == "NovaSobaDugme")
			{
				kontrolaProtoka.UpaliPhotoSesionSobu();
			}
			else if(imeObjekta =="LevelDugme")
			{
				kontrolaProtoka.UpaliSettings();
			}
			else if(imeObjekta =="ScreenshotDugme")
			{
				Konstante.shareSlikeEkranIzSoba=true;
				screenShootKontroler.Slikaj();
			}
			else if(imeObjekta =="SlikajSeDugme")
			{
				
				kontrolaProtoka.UpaliSlikanjeKameromSobu();
			}
			else if(imeObjekta == "CoinsHolderDugme" )
			{
				kontrolaProtoka.UpaliShopZaCoins();
			}
			else if(imeObjekta == "DiamondsHolderDugme")
			{
				kontrolaProtoka.UpaliShopZaDijamante();
			}
			else if(imeObjekta=="SpecialOfferDugmeSoba")
			{
                // The flag is set before the dialog opens, so it is already true when
                // UpaliSpecialOfferDijalog runs.
                Konstante.pokreceSpecialOfferSaDugmeta = true;
				kontrolaProtoka.UpaliSpecialOfferDijalog();
			}
			else if(imeObjekta =="DiamondsDugmeSoba")
			{
				kontrolaProtoka.UpaliShopZaDijamante();
			}
			else if(imeObjekta =="ShopDugme")
			{
				kontrolaProtoka.UpaliShopZaDijamante();
			}
			else if(imeObjekta =="SettingsDugme")
			{
				kontrolaProtoka.UpaliSettings();
			}
			else if(imeObjekta =="DressUpDugme")
			{
				kontrolaProtoka.UpaliDressUpSobu();
			}
			else if(imeObjekta =="DecorDugme")
			{
				kontrolaProtoka.UpaliDecorSobuKupatilo();
			}
			else if(imeObjekta == "ShopCoinsDugme" )
			{
				kontrolaProtoka.UpaliShopZaCoins();
			}
			else if(imeObjekta == "VideoDugme" )
			{
				if(GameObject.Find("Komunikacija")!=null)
				{
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("dugme");
				}
			}
			else if(imeObjekta ==  "KupanjeDugme")
			{
				// When prljavJe is false the button only plays its click sound.
				if(Konstante.prljavJe)
				{
					kontrolaProtoka.UpaliKupanjeSobu();
				}
			}
			else if(imeObjekta == "MiniGamesDugme")
			{
				kontrolaProtoka.UpaliMiniGames();
			}
			else if(imeObjekta == "SminkanjeDugme")
			{
				kontrolaProtoka.UpaliSminkanjeScenu();
			}
			else if(imeObjekta == "ManikirDugme")
			{
				kontrolaProtoka.UpaliManikirScenu();
			}
			else if(imeObjekta == "CodeSistemDugme")
			{
				kontrolaProtoka.UpaliZakljucanKodDijalog();
			}
			else if(imeObjekta == "DressUpPromo7DanaDugme")
			{
				// Claims the reward when seven days have passed; otherwise it shows a dialog
				// instead.
				if(KontrolerSpecDugmici._instanca.DaLiJeProslo7Dana())
				{
					Debug.Log("Proslo je 7 dana pokuipi nagradu");
					KontrolerSpecDugmici._instanca.PokupioNagraduPosle7Dana();
				}
				else
				{
					Debug.Log("Nije Proslo je 7 dana pokuipi nagradu");
					kontrolaProtoka.NijeProslo7DanaDijalog();
				}
			}
			else if(imeObjekta == "LevelUpNaDugme")
			{
				if(GameObject.Find("LevelKontroler")!=null)
				{
					GameObject.Find("LevelKontroler").GetComponent<LevelKontroler>().PovecajLevelTestiranje();
				}
			}
		}
	}

	/// <summary>
	/// When on is 0 it records arg in pom and presses that button. Any other value ignores arg and
	/// releases the button named by pom, also turning off povremenoTreperi. A missing object or
	/// Animator is skipped silently.
	/// </summary>
	void AnimacijaDugmeta(string arg,int on)
	{
		if(on==0)
		{
			pom=arg;
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
		}
		else
		{
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("povremenoTreperi",false);
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		// The screen point is pushed 4.71 units along z before building the ray. A hit within 30
		// units returns the hit transform's name; otherwise it returns an empty string.
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
	string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hit;
		// Same as the HUD cast but through MainCamera. Callers tell body-part and room colliders
		// apart only by name.
		Ray ray = MainCamera.ScreenPointToRay (tach+ Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}

	
	
}
