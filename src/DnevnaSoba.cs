/*
 * Turns pointer input on one room screen into avatar animations, button actions and screen
 * changes, and on each activation picks one opening animation from flags in Konstante. A press is
 * raycast through HudCamera for buttons and MainCamera for 3D colliders, and a HUD hit takes
 * priority. On release, a click fires only if the same object is hit again. A press on StomakKol
 * or GlavaKol starts a repeating ProveriMazenje check that tracks petting. A press on empty space
 * starts the ProveriSwipePrazno coroutine, which can switch to head-follows-finger mode. The
 * private flags carry the gesture in progress from the press branch of Update to the release
 * branch.
 */
using UnityEngine;
using System.Collections;

public class DnevnaSoba : MonoBehaviour
{
	public Camera HudCamera;
	public Camera MainCamera;
	public Transform pozicijaUsta;
	public PodesavanjeModela podModela;
	public KontrolaEnergija energije;
	public KontrolaAnimacija animacije;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public ScreenShotKontroler screenShootKontroler;
	public CoinsKontroler kontrolaNovcica;
	public DecorDnevna logicDnevna;
	public DressCharacter logicDressUp;
	public DugmeSoba stanjeDugmeta;

	/// <summary>
	/// Names hit at press time, or string.Empty when nothing was hit; the release branch compares
	/// them with fresh raycasts to decide whether a click counts.
	/// </summary>
	private string rez2dKamera = string.Empty;
	private string rez3dKamera = string.Empty;
	/// <summary>
	/// Starts at float.MaxValue in every component, so the first DaLiMazisCupavca distance is huge
	/// and passes its 0.5 threshold.
	/// </summary>
	private Vector3 lastPos = Vector3.one * float.MaxValue; 

	/// <summary>
	/// Screen positions of the press and the release, used to measure how far a stomach or head
	/// press was dragged.
	/// </summary>
	private Vector3 PozicijaMisPocetna;
	private Vector3 PozicijaMisKrajnja;
	/// <summary>
	/// Screen size is read once in Start, so later resolution changes are not seen;
	/// IspitivanjeSvajpaGlava uses a fifth of each as its threshold.
	/// </summary>
	private float Sirina;
	private float Visina;
	/// <summary>
	/// Set only by a press on empty space and cleared by any release; while it is set, Update
	/// steers the head toward the pointer and KlikNa3DObjekat ignores body clicks.
	/// </summary>
	private bool drziPristisnuto=false;

	void Start () 
		{
		logicDnevna.GetActiveData();
		Sirina = Screen.width; 
		Visina = Screen.height;
		}

	/// <summary>
	/// Runs on every activation. The else-if chain plays exactly one reaction in priority order:
	/// outfit change, decor change, after make-up, after nail salon, full energy, then idle. Each
	/// flag is cleared so its reaction plays only once.
	/// </summary>
	void OnEnable()
	{
		KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke();

		// The flag is cleared before the data is reloaded, so the reload happens once per return.
		if (Konstante.biouFacebookSobu)
		{
			Konstante.biouFacebookSobu=false;
			logicDnevna.GetActiveData();
		}

		PodesiModel();
		
		// The button reference is optional; it is set to true here and back to false in OnDisable.
		if (stanjeDugmeta != null) 
		{
			stanjeDugmeta.PodesiStanjeDugmeta(true);
		}
		
		logicDnevna.SetNewElementsBadgeMainInterface();
		logicDressUp.SetNewElementsBadgeMainInterface();

		logicDnevna.PodesiAnimcijuZavese();

		if (Konstante.promenioOutFit) 
		{
			Konstante.dressUpSobaAktivna=false;
			Konstante.promenioOutFit = false;
			animacije.PromenioOutFit ();
		}
		else if (Konstante.promenioDecorSobe)
		{
			Konstante.promenioDecorSobe = false;
			animacije.PromenioDekorSobe();
		}
		else if (Konstante.animacijaPosleMakeUp) 
		{
			Konstante.animacijaPosleMakeUp = false;
			animacije.PustiAnimPosleMakeUp();
		}
		else if (Konstante.animacijaPosleNailSalona)
		{
			Konstante.animacijaPosleNailSalona = false;
			animacije.PustiAnimPosleNailSalona();
		}
		else if (energije.VratiEnergijuDnevna()==100)
		{
			animacije.PromenaSobeSvePuno();
		}
		else
		{
			animacije.PustiIdle("promenaSobe");
		}
		zatvoriOptionsBar ();
	}

	void OnDisable()
	{
		if (stanjeDugmeta != null) 
		{
			stanjeDugmeta.PodesiStanjeDugmeta(false);
		}
	}
	
	void PodesiModel()
	{
		podModela.PodesiModelDnevna();
		RenderSettings.ambientLight = Color.white;
	}
   
	void Update()
	{
		// Escape is ignored during level-up. When the Chartboost flag is set, Escape sends
		// SkloniChartboost to the Komunikacija object instead, and the quit dialog opens only when
		// no dialog is showing.
		if (Input.GetKeyUp(KeyCode.Escape)) 
		{
			if (!Konstante.poceoLevelUp)
			{
				if (Konstante.Chartboost)
				{
					if (GameObject.Find("Komunikacija") != null)
					{
						GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
					}
				}
				else
				{
					if(!Konstante.dialogActive && !Konstante.dialogOverDialogActive)
					{
						Debug.Log("ugasi igricu iz DnevneSobe");
						kontrolaProtoka.UpaliQuitDijalog ();
					}
				}
			}
		}
		// Press and release are joined by else-if, so if both arrive in one frame, only the press
		// is handled.
		if (Input.GetMouseButtonDown (0) && !Konstante.poceoLevelUp) 
		{
				animacije.UgasiSlushanje();
				
				PozicijaMisPocetna = Input.mousePosition;
				
				rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
				rez3dKamera = RaycastFunct3DCamera (Input.mousePosition);
				if (rez2dKamera == string.Empty) 
				{
					// ProveriMazenje first runs after 0.3 s and then every 1 s. Its first run
					// clears klikNaStomak/klikNaGlavu, so a release before 0.3 s counts as a tap
					// and a later release counts as petting.
					if (rez3dKamera == "StomakKol" && !Konstante.zabranaKlika) 
					{
						PoceoStomak = true;
						klikNaStomak=true;
						InvokeRepeating("ProveriMazenje",0.3f,1f);
					} 
					else if (rez3dKamera == "RepKol")
					{
						animacije.Rep();
					}
					else if (rez3dKamera == "GlavaKol" && !Konstante.zabranaKlika)
					{
						PoceoGlava=true;
						klikNaGlavu=true;
						InvokeRepeating("ProveriMazenje",0.3f,1f);
					}
					else if (rez3dKamera == string.Empty && !Konstante.zabranaKlika)
					{
						PoceoSwipePrazno=true;
						drziPristisnuto=true;
						StartCoroutine("ProveriSwipePrazno");
					}
				} else {
					AnimacijaDugmeta (rez2dKamera, 0);	
				}
		} else if (Input.GetMouseButtonUp (0) && !Konstante.poceoLevelUp) {
				PozicijaMisKrajnja = Input.mousePosition;
				string temp2dKamera = RaycastFunct2DCamera (Input.mousePosition);
				string temp3dKamera = RaycastFunct3DCamera (Input.mousePosition);
				
				drziPristisnuto=false;
				
				if (rez2dKamera == string.Empty) {
					
					// There are three outcomes: a quick tap is checked for drag distance, and
					// otherwise petting ends as completed or interrupted. For example, if petting
					// began at t=10 and the release comes at t=19, 9 >= 8 picks
					// ZavrshioMazenjePosle8sek.
					if (PoceoStomak) 
					{
						PoceoStomak = false;
						CancelInvoke("ProveriMazenje");
						Konstante.mazisAvatara=false;
						if(klikNaStomak)
						{
							klikNaStomak=false;
						ProveriSwipeStomakaIliGlave(true);
						}else if (Time.time - vremePocetkaMazenja >= 8)
						{
						animacije.ZavrshioMazenjePosle8sek();
						}else{
						animacije.PrekinuoMazenje();
						}
					}else if(PoceoGlava)
					{
						PoceoGlava=false;
						CancelInvoke("ProveriMazenje");
						Konstante.mazisAvatara=false;
						if(klikNaGlavu)
						{
							klikNaGlavu=false;
						ProveriSwipeStomakaIliGlave(false);
						}else if (Time.time - vremePocetkaMazenja >= 8)
						{
						animacije.ZavrshioMazenjePosle8sek();
						}else{
						animacije.PrekinuoMazenje();
						}
					}else if(PoceoSwipePrazno)
					{
						PoceoSwipePrazno=false;
						ZavrsiSwipePrazno();
					}else if(pratiGlavom)
					{
						pratiGlavom=false;
						animacije.PustiIdle("PratioGlavom");
						
					}
					else if (temp3dKamera == rez3dKamera) 
					{
						KlikNa3DObjekat (rez3dKamera);
					}
				} else {
					// The button's press animation is reset whether or not the click fired.
					if (temp2dKamera == rez2dKamera) {
						KlikNa2DObjekat (rez2dKamera);
					}
					AnimacijaDugmeta (rez2dKamera, 1);
				}
		}
		
		// The pointer offset from pozicijaUsta, in HudCamera world space, is scaled by 1/1.5 each
		// frame; for example, an offset of 3 units right gives 2 to PratiPrstVod.
		if(drziPristisnuto)
		{
			Vector2 temp2 = new Vector2(pozicijaUsta.position.x , pozicijaUsta.position.y); 
			Vector3 posMouse = HudCamera.ScreenToWorldPoint(Input.mousePosition);
			Vector2 temp =  new Vector2(posMouse.x , posMouse.y);
			float razlikaX = temp.x - temp2.x;
			float razlikaY = temp.y - temp2.y;			
			animacije.PratiPrstVod(razlikaX/1.5f);
		    animacije.PratiPrstUsp (razlikaY/1.5f);
		}
	}

	/// <summary>
	/// Remembers the pressed button, so the release resets the same object even if the pointer has
	/// moved.
	/// </summary>
	private string pom=string.Empty;

	
	private float vremePocetkaMazenja;
	
	private bool PoceoStomak = false;
	private bool PoceoGlava = false;
	
	private bool pratiGlavom=false;
	private bool PoceoSwipePrazno=false;
	
	private bool klikNaStomak=false;
	private bool klikNaGlavu=false;
	
	/// <summary>
	/// Does nothing while zabranaKlika is set. Desna and Leva colliders are mapped to the
	/// opposite-named animation calls.
	/// </summary>
	private void KlikNa3DObjekat(string imeObjekta)
	{
		if (!Konstante.zabranaKlika) {
	
			if (imeObjekta == "GlavaKol") 
			{
				if(!drziPristisnuto)
					{
						animacije.KlikNaGlavu();
					}
			}else if (imeObjekta == "StomakKol") 
			{
					if(!drziPristisnuto)
					{
						animacije.KlikNaStomak();
					}
			}else if (imeObjekta == "DesnaRukaKol") 
			{
				if(!drziPristisnuto)
					{
						animacije.LevaRuka();
					}
			}else if (imeObjekta == "LevaRukaKol") 
			{
				if(!drziPristisnuto)
					{
						animacije.DesnaRuka();
					}
			}else if (imeObjekta == "DesnaNogaKol") 
			{
					if(!drziPristisnuto)
					{
						animacije.LevaNoga();
					}
			}else if (imeObjekta == "LevaNogaKol") 
			{
					if(!drziPristisnuto)
					{
						animacije.DesnaNoga();
					}
			}
		}
	}
	/// <summary>
	/// Ignored while a dialog is active. Screenshot plays interface sound 4 and any other name
	/// containing "Dugme" plays sound 0; then the exact name picks the action, and unknown names
	/// only get the sound.
	/// </summary>
	private void KlikNa2DObjekat(string imeObjekta)
	{
		Debug.Log ("Klika na 2D Dnevna Soba: " + imeObjekta+" : "+Konstante.dialogActive);
		if (Konstante.dialogActive)
			return;
		
		KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke();
		
		if (imeObjekta == "ScreenshotDugme") 
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(4);
			
		}
		else if (imeObjekta.Contains("Dugme"))
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
		}
		
		
		if (imeObjekta == "KuhinjaSobaDugme") {
			kontrolaProtoka.UpaliSobuKuhinju ();
		}
		else if (imeObjekta == "KupatiloSobaDugme") 
		{
			kontrolaProtoka.UpaliSobuKupatilo();
		}
		else if (imeObjekta == "SpavacaSobaDugme") 
		{
			kontrolaProtoka.UpaliSobuSpavacu();
		}
		else if (imeObjekta == "NovaSobaDugme") 
		{
			kontrolaProtoka.UpaliPhotoSesionSobu();
		}
		else if (imeObjekta == "LevelDugme") 
		{
			zatvoriOptionsBar ();
			kontrolaProtoka.UpaliSettings();
			
		}
		else if (imeObjekta == "SettingsDugme") 
		{
			zatvoriOptionsBar ();
			kontrolaProtoka.UpaliSettings();
		}
		else if (imeObjekta == "ScreenshotDugme") 
		{
			// The flag is set before Slikaj so the screenshot code can see it came from a room.
			Konstante.shareSlikeEkranIzSoba=true;
			screenShootKontroler.Slikaj();
		}
		else if (imeObjekta == "SlikajSeDugme")
		{
			kontrolaProtoka.UpaliSlikanjeKameromSobu ();
		}else if(imeObjekta == "GalleryDugme")
		{
			
		}
		else if (imeObjekta == "CoinsHolderDugme") 
		{
			kontrolaProtoka.UpaliShopZaCoins ();
		}
		else if (imeObjekta == "DiamondsHolderDugme") 
		{
			kontrolaProtoka.UpaliShopZaDijamante ();
		}
		else if (imeObjekta == "DiamondsDugmeSoba") 
		{
			kontrolaProtoka.UpaliShopZaDijamante ();
		}
		else if (imeObjekta == "SpecialOfferDugmeSoba") 
		{
			Konstante.pokreceSpecialOfferSaDugmeta = true;
			kontrolaProtoka.UpaliSpecialOfferDijalog ();
		}
		else if (imeObjekta == "ShopDugme") 
		{
			kontrolaProtoka.UpaliShopZaDijamante ();
		}
		else if (imeObjekta == "VideoDugme") 
		{
			// Looked up by name on each click; if the object is absent, nothing happens.
			if (GameObject.Find("Komunikacija")!=null)
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("dugme");
			}
		}
		else if (imeObjekta == "DressUpDugme")
		{
			kontrolaProtoka.UpaliDressUpSobu ();
		}
		else if (imeObjekta == "DecorDugme")
		{
			kontrolaProtoka.UpaliDecorSobuDnevnu ();
		}
		else if (imeObjekta == "MiniGamesDugme")
		{
			kontrolaProtoka.UpaliMiniGames();
		}
		else if (imeObjekta == "SminkanjeDugme")
		{
			kontrolaProtoka.UpaliSminkanjeScenu();
		}
		else if (imeObjekta == "ManikirDugme")
		{
			kontrolaProtoka.UpaliManikirScenu();
		}
		else if (imeObjekta == "CodeSistemDugme")
		{
			kontrolaProtoka.UpaliZakljucanKodDijalog();
		}
		else if (imeObjekta == "DressUpPromo7DanaDugme")
		{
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
		else if (imeObjekta == "VisitFriendsDugme")
		{
			kontrolaProtoka.UpaliFacebookDijalogSaPrijateljima();
		}
		else if (imeObjekta == "LevelUpNaDugme")
		{
			if(GameObject.Find("LevelKontroler")!=null)
			{
				GameObject.Find("LevelKontroler").GetComponent<LevelKontroler>().PovecajLevelTestiranje();
			}
		}
	}
	
	
	private void zatvoriOptionsBar()
	{
	}
	
	/// <summary>
	/// Called by InvokeRepeating. It clears the tap flags, then starts or stops petting only on a
	/// change of state, so PoceoMazenje and PrekinuoMazenje each fire once per transition.
	/// </summary>
	private void ProveriMazenje()
	{
		klikNaStomak=false;
		klikNaGlavu=false;
		if(DaLiMazisCupavca())
		{
			Debug.Log("Mazic Avatara "+Konstante.mazisAvatara);
			
				if(!Konstante.mazisAvatara)
					{
					vremePocetkaMazenja=Time.time;
					Konstante.mazisAvatara=true;
					animacije.PoceoMazenje();
					}
			
		}else{
			Debug.Log("Ne Mazic Avatara "+Konstante.mazisAvatara);
			
				if(Konstante.mazisAvatara)
					{
					Konstante.mazisAvatara=false;
				animacije.PrekinuoMazenje();
					}
			
		}
	}
	/// <summary>
	/// Lets outside code stop the repeating check and the petting animation when a level-up begins.
	/// </summary>
	public void PrekiniMazenjeZbogLevelUp()
	{
		CancelInvoke("ProveriMazenje");
		animacije.PrekinuoMazenjeLevelUp();
		Konstante.mazisAvatara=false;
	}
	
	/// <summary>
	/// A press is a tap if it moved less than 20 pixels: for example, (12,9) gives 15 and counts as
	/// a tap, while (30,0) does nothing; arg true means the stomach.
	/// </summary>
	private void ProveriSwipeStomakaIliGlave(bool arg)
	{
		PozicijaMisKrajnja = Input.mousePosition;
		Vector3 temp= new Vector2( PozicijaMisKrajnja.x -  PozicijaMisPocetna.x, PozicijaMisKrajnja.y - PozicijaMisPocetna.y);
		Debug.Log ("ProveriSwipeStomakaIliGlave: "+temp.magnitude);
		
		if(temp.magnitude <20)
		{
			if(arg)
			{
				KlikNa3DObjekat ("StomakKol");
			}else{
				KlikNa3DObjekat ("GlavaKol");
			}
		}
	}
	
	/// <summary>
	/// After 0.3 s it enters follow mode only if the finger is still down and that press was not
	/// already released. The value passed is 300 when gladanJe or smorenJe is set, and 200
	/// otherwise.
	/// </summary>
	IEnumerator ProveriSwipePrazno()
	{
		yield return new WaitForSeconds (0.3f);
		PozicijaMisKrajnja = Input.mousePosition;
		if (drziPristisnuto && PoceoSwipePrazno) {
			PoceoSwipePrazno = false;
			pratiGlavom = true;
			animacije.ZaustaviCekanje (0);
			if (Konstante.gladanJe) {
				animacije.PustiAnimZaPracenjePrstom (300);
			} else if (Konstante.smorenJe) {
				animacije.PustiAnimZaPracenjePrstom (300);
			} else {
				animacije.PustiAnimZaPracenjePrstom (200);
			}
		}

	}
	
	private void ZavrsiSwipePrazno()
	{
		// The coroutine was started by its string name, and stopping it also needs that name.
		StopCoroutine ("ProveriSwipePrazno");
		pratiGlavom=false;
	}
	
	/// <summary>
	/// Returns true only if the pointer moved at least 0.5 pixels since the previous call, about 1
	/// s earlier, and a MainCamera ray hits a collider whose name contains one of the listed
	/// substrings. A finger held still therefore ends petting.
	/// </summary>
	private bool DaLiMazisCupavca()
	{
		Vector3 temp= Input.mousePosition;
		float distance=Vector3.Distance(lastPos, temp);
		lastPos=temp;
		if (distance >= 0.5F)
		{
		RaycastHit rezultat;
		Ray ray = MainCamera.ScreenPointToRay(Input.mousePosition); 
		if (Physics.Raycast(ray, out rezultat))
		{
				if( rezultat.collider.name.Contains("Kol") || rezultat.collider.name.Contains("Crveni") || rezultat.collider.name.Contains("Plavi") || rezultat.collider.name.Contains("Zeleni") || rezultat.collider.name.Contains("Zuti") ) 
				{
					return true;
				}else
	 			{
					return false;
				}
		}else
			{
			return false;
			}
		}else
		{
			return false;
		}
		}
	
	/// <summary>
	/// Returns 1 for a horizontal move beyond a fifth of the width, 2 for a vertical move beyond a
	/// fifth of the height, and 1 otherwise. With a width of 1000, a dx of 250 is more than 200, so
	/// it returns 1.
	/// </summary>
	private int IspitivanjeSvajpaGlava()
	{
		if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina/5f )
		{
			return 1;
		}else if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina/5f )
		{
			return 1;
		}else if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Visina/5f )
		{
			return 2;
		}else if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Visina/5f )
		{
			return 2;
		}else{
			return 1;
		}
	}
      /// <summary>
      /// With on == 0 it stores the name and sets the pressed state; any other value resets the
      /// stored button's pressed and povremenoTreperi bools.
      /// </summary>
      void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0) 
		{
			pom = arg;
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) 
			{
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}
		} else if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) 
		{
			GameObject.Find (pom).GetComponent<Animator> ().SetBool ("povremenoTreperi", false);
			GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
		}
	}
	

	/// <summary>
	/// Returns the transform name of the first collider hit within 30 units of the HUD camera ray,
	/// or string.Empty, which the rest of the class treats as no hit.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit rezultat;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f); 
		if (Physics.Raycast(ray, out rezultat,30f))
			return rezultat.transform.name;
		else
			return string.Empty;
	}
	
	/// <summary>
	/// Works like the HUD raycast but through MainCamera, so it finds the avatar's body colliders.
	/// </summary>
	string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit rezultat;
		Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward*4.71f); 
		if (Physics.Raycast(ray, out rezultat,30f))
			return rezultat.transform.name;
		else 
			return string.Empty;
	}
}
