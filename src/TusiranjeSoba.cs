/*
 * Runs the shower mini-game: the player drags a soap to put foam on the model, then drags a shower
 * head to wash it. Enabling resets the scene, puts the model in a swimsuit, records where the
 * tools start, and marks the model dirty when cleanliness energy is under 10. Disabling restores
 * the clothing, destroys all foam and puts the tools back. Update moves the held tool, routes
 * press and release to tool pickup, 3D objects or HUD buttons, and grants coins. Coroutines drive
 * the hint hands, the towel and a flashing back button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



public class TusiranjeSoba : MonoBehaviour {

    private float timeStep = 5;
	public Camera HudCamera;
	public Camera MainCamera; 						//glavna kamera zbog zalepljivanja pene

	public PodesavanjeModela podModel;				// podesavanje modela u sobi
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaAnimacija animacije;

	public KontrolaEnergija energije;
	public ScreenShotKontroler screenShootKontroler;
	public DressCharacter logicScript;


	private string rez2dKamera;
	private string rez3dKamera;						//rezultat raycasta kamere

	private bool OnemoguciKlik;						



	private bool PoceoSapun;						//ako je pocelo trljanje sapunom
	private bool PoceoTus;							//ako je pocelo tusiranje vodom

	public Transform SapunCeoTransform;				//Da bi gledao gde se nalazi trenutno
	private bool SundjerVan;						//ako je sundjer van

	private Vector3 PozicijaMisPocetna;				//pozicija misa pocetna gde je napravio klik
	private Vector3 PozicijaMisKrajnja;				//pozicija misa krajnja gde je odmakao prst sa hvatanja

	private Vector3 PozicijaKlika;					//pozicija klika misa

	private Vector3 pocetnaPozSapun;				// pocetna pozicija od sapuna

	private Vector3 pocetnaPozTus;					// pocetna pozicija od tusa

	/// <summary>
	/// Set on soap release when any foam exists, and cleared when a shower release finds no foam
	/// left. That pair of steps is what counts as a full wash.
	/// </summary>
	private bool nasapunjan = false;				// da li je posle tusa nasapunjan u telu

	/// <summary>
	/// Update picks an index from 0 to 3, so this array needs at least four prefabs.
	/// </summary>
	public GameObject[] penaPrefab;					//NIZ PENA KOJE CU UBACITI
	public GameObject vodaTus;						//Da bi na disable ugasio vodu sa tusa
	private float Sirina;							//Duzina u kojoj moze da se pomera pena
	public Transform drzacPene;						//Da bude child i da ne zauzima dosta prostora u hierarhiji

	private Quaternion pocetRot; //kompletna rotacija na pocetku

	private float brzinaKretanja = 0;

	private bool prekoGranice;

	public GameObject bubblesEffect;				// splash kod pranja

	public GameObject senkaZaSapun;					// panel koji ce traba da se sklonio kod sapuna da se ne bi dvostruko videla senka
	public GameObject senkaZaSapun2;				// panel koji ce traba da se sklonio kod sapuna da se ne bi dvostruko videla senka

	public Transform TusCeoTransform;				//Da bi gledao gde se nalazi trenutno

	/// <summary>
	/// Decided once in OnEnable; coins are granted only while this is true.
	/// </summary>
	private bool prljavJe;
	/// <summary>
	/// Counts the frames the soap spends inside the body rectangle. Foam spawns on every tenth one,
	/// and the count carries over between grabs.
	/// </summary>
	private int brojac = 0;
	/// <summary>
	/// Each coin flag lets its reward fire at most once per entry into the room; OnEnable clears
	/// both.
	/// </summary>
	private bool dodatiNovcicZaTusiranje;

	private bool pratiGlavom = false;

	public Transform pozicijaUsta;					// pozicija u kojoj se pojavljuju mehuri kad udje u sliku glave

	private bool zabraniKlikNaSampon = false;

	public GameObject mehurici;						//mehurici sampona

	public Animator samponAnim;						//animator kad se klikne na sampon

	private bool dodajNovciceZaSapun = false;		//treba samo jednom da se dodaju novcici za sapun

	public GameObject novcicEfekat;					// prefab efekat novcica

	public Animator dugmeBackAnimator;				// dugme back animator kad se opere treperi

	/// <summary>
	/// Only the first finished wash per entry plays KadSeOkupa; later washes return to the idle
	/// pose.
	/// </summary>
	private bool jednomUpaliPeskir = true;

	public CoinsKontroler kontrolaNovcica;			

	// HANDS ACTIVATION

	public GameObject Hand1;

	public GameObject Hand2;

	private string pom = string.Empty;

	/// <summary>
	/// Once true, ActivateHand shows no more hint hands until the room is entered again.
	/// </summary>
	private bool washed = false;

	private bool activateHand;	

	public bool VratiDaLiJensapunjan()
	{
		return nasapunjan;
	}

	private float granica = 0.5f;

	void PodesiModel()
	{
		podModel.PodesiModelTusiranje();
	}
	
	void OnEnable()
	{

		jednomUpaliPeskir = true;
		bubblesEffect.SetActive(false);
		Konstante.tusiranjeSobaAktivna = true;
		KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke();
		
		logicScript.DisableAllEllements();		// DISABLUJE SE SVAKA ODECA NA MODELU
		logicScript.PodesiKupaciKostim(true);	// KUPACI KOSTIM NA MODEL
		logicScript.UpaliPeskirNaGlavi(false);

		washed = false;

		// Hands are hidden first so that the hint schedule starts from a clean state.
		DeactivateHands();

		StartCoroutine("ScheduleHandActivation");

		dodatiNovcicZaTusiranje = false;

		dodajNovciceZaSapun = false;
		
		PoceoSapun = false;
		PoceoTus = false;
		vodaTus.SetActive(false);
		nasapunjan = false;
		SundjerVan = false;

		RenderSettings.ambientLight = Color.white;

		PodesiModel();
		
		novcicEfekat.SetActive(false);
		
		// These start values let OnDisable and a tool release put the soap and the shower head
		// back.
		pocetnaPozSapun = SapunCeoTransform.position; // Aktivira se i gleda gde mu se nalazi samo
		pocetRot = SapunCeoTransform.rotation;

		pocetnaPozTus = TusCeoTransform.position; // Aktivira se i gleda gde mu se nalazi samo

		animacije.IdlePozaTusiranjeSoba();

		// Example: a cleanliness of 9 makes prljavJe true and enables both coin rewards; a value
		// of 10 or more gives none.
		if(energije.VratiEnergijuCistoce() < 10)
		{
			prljavJe = true;
		}
		else
		{
			prljavJe = false;
		}

		//flurryAnalytics stuff
		
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Usao_Tusiranje");
		}
	}

	void OnDisable()
	{
		if(bubblesEffect != null)
		{
			bubblesEffect.SetActive(false);	
		}

		Konstante.tusiranjeSobaAktivna = false;

		logicScript.UpaliPeskirNaGlavi(false);
		logicScript.PodesiKupaciKostim(false);

		logicScript.GetActiveData(); //resetuje meni i uzme setovanu odecu

		animacije.OtkaziSpecEfekte();

		if(drzacPene != null)
		{
			if(drzacPene.childCount > 0)
			{
				// Destroy is deferred to the end of the frame, so childCount and the child indices
				// stay stable while this loop walks every foam child.
				for(int i=0; i<drzacPene.childCount;i++)
				{
					if (drzacPene.GetChild(i) != null)
					{
						Destroy(drzacPene.GetChild(i).gameObject);
					}
				}
			}
		}
		else
		{
			nasapunjan = false;
		}
		
		SapunCeoTransform.position = pocetnaPozSapun; // ponistava se i vraca na staru poziciju
		SapunCeoTransform.rotation = pocetRot; 
		
		TusCeoTransform.position = pocetnaPozTus; // vraca se na staru poziciju

		// Leaving sets both tutorial keys. On later visits the hint hands therefore wait 4 seconds
		// and then repeat every 11 seconds, instead of showing at once.
		if(!PlayerPrefs.HasKey("tutorijalTusiranjeSoba"))
		{
			PlayerPrefs.SetString("tutorijalTusiranjeSoba", "sss");
			PlayerPrefs.SetString("tutorijalTusiranjeSoba2", "sss");
		}

		// Stops the back-button flashing loop so it does not keep running while the room is off.
		StopCoroutine("UgasiAnimaciju");

		senkaZaSapun.SetActive(true);
		senkaZaSapun2.SetActive(true);
		SapunCeoTransform.GetChild(0).localRotation = Quaternion.Euler(0,0,0);
	}

	void Start() 
	{
		Sirina = Screen.width;
	}
	
	void Update() 
	{
		if (PoceoSapun) 
		{
			Vector3 noaPoz = SapunCeoTransform.position;
			
			// The soap follows the pointer at a depth of 0.5 in front of the main camera.
			Vector3 temp = MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.5f));

			float x = temp.x;
			float y = temp.y;
			
			SapunCeoTransform.position = temp;
			
			Quaternion rot = Quaternion.Euler(90, 45, 0);
			// Turns the soap's child a tenth of the way toward -60 degrees each frame, so it eases
			// into the rubbing angle.
			SapunCeoTransform.GetChild(0).localRotation = Quaternion.Lerp(SapunCeoTransform.GetChild(0).localRotation, Quaternion.Euler(-60,0,0), 0.1f);

			// RACUNANJE BRZINE PREMESTANJA SAPUNA

			brzinaKretanja = 0.05f * Vector3.Distance(SapunCeoTransform.position, noaPoz) / Time.deltaTime;

			// CUPANJE PENE KAD DOBIJE MINIMALNU BRZINU KRETANJA

			if(SapunCeoTransform.position.x > -0.095f && SapunCeoTransform.position.x < -0.03f &&
			   SapunCeoTransform.position.y > 0.14f && SapunCeoTransform.position.y < 0.25f)
			{
				// The soap counts as touching the body inside the world rectangle x -0.095 to
				// -0.03, y 0.14 to 0.25. Speed is 0.05 times the distance moved per second: 0.01
				// units in 0.02 s gives 0.025, and any value above zero qualifies.
				brojac++;
				
				// Foam spawns on every tenth frame in the rectangle while the soap is moving, and
				// stops once the holder has 100 pieces.
				if(brojac % 10 == 0 && brzinaKretanja > 0f && drzacPene.childCount < 100)
				{
					SundjerVan = false;

					GameObject penaNova;

					int ranNum = Random.Range(0,4);
					
					// Uses one of four prefabs at random, placed at the soap's x and y on the
					// holder's z plane, with rotation Euler(90, 45, 0).
					penaNova = (GameObject)Instantiate(penaPrefab[ranNum], new Vector3(SapunCeoTransform.position.x, SapunCeoTransform.position.y, drzacPene.position.z), rot);
					penaNova.transform.parent = drzacPene; 
					penaNova.transform.position = new Vector3(penaNova.transform.position.x, penaNova.transform.position.y, drzacPene.transform.position.z);
				
					float randomScale = Random.Range(0.9f, 1.3f);

					penaNova.transform.GetChild(0).localScale = new Vector3(randomScale, randomScale, randomScale);	
					
					// PENA I ZVUK

					KontrolaZvuka.kontrolaZvuka.PustiLoop(15);
				}
			}
			else
			{
				SundjerVan = true;
				KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(15);
			}
		}

		
		else if (PoceoTus)
		{
			Vector3 temp = MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.5283f));
			float x = temp.x;
			// Example: a pointer that maps to x = 0.1 is clamped to -0.02. The shower head stays
			// within x -0.09 to -0.02 and y 0.27 to 0.32, at depth 0.5283.
			x = Mathf.Clamp(x, -0.09f, -0.02f);
			float y = temp.y;
			y = Mathf.Clamp(y, 0.27f, 0.32f);
			
			TusCeoTransform.position = new Vector3(x, y, temp.z);
		}
		
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// Escape dismisses the Chartboost overlay when Konstante.Chartboost is set; otherwise
			// it leaves for the bathroom room.
			if(Konstante.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
			{
				UpaliKupatiloSobu();
			}
		}

		if (Input.GetMouseButtonDown(0) && !OnemoguciKlik)
		{

			// Any press hides the hint hands and stops their schedule; the release starts the
			// schedule again.
			DeactivateHandAndStopSchedule();

			animacije.UgasiSlushanje();

			PozicijaMisPocetna = Input.mousePosition;
			
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
	
			// A tool can be picked up only when no HUD object is under the pointer.
			if(rez2dKamera == string.Empty)
			{
				if(rez3dKamera == "Sapunce")
				{
					// The start position is captured again at each grab, so the release returns
					// the soap to where it was picked up.
					pocetnaPozSapun = SapunCeoTransform.position;
					pocetRot = SapunCeoTransform.rotation;
					
					
					KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke();

					PoceoSapun = true;
					PoceoSapunF();

					senkaZaSapun.SetActive(false);
					senkaZaSapun2.SetActive(false);
				}
				else if(rez3dKamera == "TUSSS")
				{
					pocetnaPozTus = TusCeoTransform.position;
					
					KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke();

					PoceoTus = true;
					PranjeKrece();
					vodaTus.SetActive(true);
					KontrolaZvuka.kontrolaZvuka.PustiLoop(16);
				}
			}
			else //2d dugmici
			{	
				AnimacijaDugmeta(rez2dKamera, 0); 
			}
		} 
		else if (Input.GetMouseButtonUp(0) && !OnemoguciKlik)
		{
			StartCoroutine("ScheduleHandActivation");

			PozicijaMisKrajnja = Input.mousePosition;
			
			string temp = RaycastFunct2DCamera(Input.mousePosition);
			string rez=  RaycastFunct3DCamera(Input.mousePosition);
	
			if(rez2dKamera == string.Empty)
			{
				if(PoceoSapun)
				{
					PoceoSapun = false;
					SapunCeoTransform.position = pocetnaPozSapun; // ponistava se i vraca na staru poziciju
					SapunCeoTransform.rotation = pocetRot; 
					SapunCeoTransform.GetChild(0).localRotation = Quaternion.Euler(0,0,0);
						
					// Any foam left after soaping marks the model as soaped, and the rinse then
					// has to clear all of it.
					if(drzacPene.childCount > 0)
					{
						nasapunjan = true;	
					}
					
					KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(15);

					CancelInvoke("ProveriSapunZa4Sek");

					animacije.IdlePozaTusiranjeSoba();

					bubblesEffect.SetActive(false);

					senkaZaSapun.SetActive(true);
					senkaZaSapun2.SetActive(true);
				}
				else if(PoceoTus)
				{
					PoceoTus = false;

					TusCeoTransform.position = pocetnaPozTus; // vraca se na staru poziciju

					vodaTus.SetActive(false);
					KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(16);

					// Releasing the shower with no foam left after soaping finishes the wash;
					// otherwise it only stops washing.
					if(drzacPene.childCount <= 0 && nasapunjan)
					{
						nasapunjan = false;
						PranjeOpran();
					}
					else
					{
						PranjeStao();
					}

					if(!PlayerPrefs.HasKey("tutorijalTusiranjeSoba"))
					{
						PlayerPrefs.SetString("tutorijalTusiranjeSoba", "sss");
						PlayerPrefs.SetString("tutorijalTusiranjeSoba2", "sss");
					}
						
				}
				else if(pratiGlavom)
				{
					pratiGlavom = false;
					animacije.IdlePozaTusiranjeSoba();
				}
				else
				{
					// A 3D tap counts only when the press and the release hit the same object
					// name.
					if (rez3dKamera == rez)
						KlikNa3DObjekat(rez);
				}
			}
			else
			{
				if (rez2dKamera == temp)
					KlikNa2DObjekat(temp);
				
				AnimacijaDugmeta(rez2dKamera, 1); //animcija dugmeta
			}	
		}

		// Coin checks run every frame while a tool is held. Rinsing pays once all foam is gone
		// after soaping, and soaping pays once more than 20 foam pieces exist.
		if (PoceoTus)
		{
			if(drzacPene.childCount <= 0 && prljavJe && nasapunjan && dodatiNovcicZaTusiranje == false)
			{
				dodatiNovcicZaTusiranje = true;

				DodajNovcice();
			}
		}
		else if(PoceoSapun)
		{
			if(drzacPene.childCount > 20 && prljavJe && dodajNovciceZaSapun == false)
			{
				dodajNovciceZaSapun = true;
				DodajNovcice();
			}	
		}
	}

	void KlikNa3DObjekat(string imeObjekta)
	{
		Debug.Log("KlikNa3DObjekat: " + imeObjekta);

		if(!Konstante.zabranaKlika)
		{


			if(imeObjekta == "GlavaKol" && drzacPene.childCount == 0)
			{

			}
			else if(imeObjekta == "sampon" && zabraniKlikNaSampon == false)
			{
				// The shampoo locks itself for 0.8 seconds, until OdblokirajKlikNaSampon resets
				// the animator flag and the lock.
				zabraniKlikNaSampon = true;

				mehurici.SetActive(true);
				
				samponAnim.SetBool("klikNaSampon", true);
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(112);

				Invoke("OdblokirajKlikNaSampon", 0.8f);
			}
		}
	}

	void OdblokirajKlikNaSampon()
	{
		samponAnim.SetBool("klikNaSampon", false);
		zabraniKlikNaSampon = false;
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta == "CloseDuggme")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			UpaliKupatiloSobu();
		}
		else if(imeObjekta == "ScreenshotDugme")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(4);
			screenShootKontroler.Slikaj();
		}
		else if(imeObjekta == "MiniGamesDugme")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

			kontrolaProtoka.UpaliMiniGames();
		}
	}

	private void PoceoSapunF()
	{
		// Soaping again cancels a towel still pending from an earlier wash.
		StopCoroutine("UpaliPeskirNaglavi");

		animacije.TrljaSapunom();

		bubblesEffect.SetActive(true);
	}

	void PranjeKrece()
	{
		animacije.UgasiSveSpecEfekte();
		
		animacije.TusiraSe();
		
		energije.KrecePranje();
	}
	
	void PranjeStao()
	{
		animacije.IdlePozaTusiranjeSoba();
		energije.StaoPranje();
	}
	
	void PranjeOpran()
	{
		if(jednomUpaliPeskir == true)
		{
			jednomUpaliPeskir = false;
			animacije.KadSeOkupa();
		}
		else
		{
			animacije.IdlePozaTusiranjeSoba();
		}
		
		
		// The towel appears 1.5 seconds later through UpaliPeskirNaglavi, unless soaping starts
		// first.
		StartCoroutine("UpaliPeskirNaglavi");
		
		washed = true;
		
		DeactivateHands();

		if(washed)
		{
			energije.Opran();
		}
		
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").GetComponent<SacuvajEksterneTeksture>().SkiniSminkuSkroz();
		}
	}

	IEnumerator UpaliPeskirNaglavi()
	{
		yield return new WaitForSeconds(1.5f);

		logicScript.UpaliPeskirNaGlavi(true);

		// The back button flashes here only while this key is absent; setting it keeps later
		// towels from doing so.
		if(!PlayerPrefs.HasKey("tutorijajKupanjeBackDugme"))
		{
			PlayerPrefs.SetString("tutorijajKupanjeBackDugme", "sss");
			AnimirajDugmeBack();
		}
	}

	void DodajNovcice()
	{
		novcicEfekat.SetActive(true);

		kontrolaNovcica.PovecajBrojKoina(10);

		AnimirajDugmeBack();

		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Zavrsio_Tusiranje_Opran");
		}
		
	}

	void AnimirajDugmeBack()
	{
		dugmeBackAnimator.SetBool("treperiDugme", true);

		StopCoroutine("UgasiAnimaciju");
		StartCoroutine("UgasiAnimaciju");
	}

	/// <summary>
	/// Loops forever: it flashes for 3 seconds, rests for 6, then restarts through
	/// AnimirajDugmeBack, a 9-second cycle.
	/// </summary>
	IEnumerator UgasiAnimaciju()
	{
		//3 sec
		yield return new WaitForSeconds(3f);
		dugmeBackAnimator.SetBool("treperiDugme", false);
		//6 sec
		yield return new WaitForSeconds(6f);

		AnimirajDugmeBack();
	}
	
	void UpaliKupatiloSobu()
	{
		animacije.OtkaziSpecEfekte();

		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PrikaziInterstitalReklamu("TusiranjeSoba");
		}
		KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke();
		kontrolaProtoka.UpaliSobuKupatilo();
	}

	void ActivateHand()
	{
		// Hand2 is chosen when the shower object is active and the model is soaped, and Hand1
		// otherwise; no hand shows after a finished wash.
		if(!washed) // if room not finished
		{
			if(TusCeoTransform.gameObject.activeInHierarchy && nasapunjan)
			{
				ActivateHand2();
			}
			else
			{
				ActivateHand1();
			}
		}
	}

	void DeactivateHands()
	{
		Hand1.SetActive(false);
		Hand2.SetActive(false);
	}
	
	void ActivateHand1()
	{
		Hand1.SetActive(true);
	}
	
	void ActivateHand2()
	{
		Hand2.SetActive(true);
	}

	/// <summary>
	/// The first wait is 4 seconds once the first tutorial key exists, and 0 before that. After it,
	/// the hands show for 4 seconds and hide for timeStep, which is 7 once the second key exists.
	/// On a first visit the hide time is 0, so the hint comes back right after each hide.
	/// </summary>
	IEnumerator ScheduleHandActivation()
	{
		//Wait
		if(PlayerPrefs.HasKey("tutorijalTusiranjeSoba"))
		{
			timeStep = 4;
		}
		else
		{
			timeStep = 0;
		}
		yield return new WaitForSeconds(timeStep);

		if (PlayerPrefs.HasKey("tutorijalTusiranjeSoba2"))
		{
			timeStep = 7;
		} 
		else 
		{
			timeStep = 0;
		}
		ActivateHand();
		while (true)
		{
			yield return new WaitForSeconds(4);
			DeactivateHands();
			yield return new WaitForSeconds(timeStep);
			ActivateHand();
		}
	}
	
	void DeactivateHandAndStopSchedule()
	{
		DeactivateHands();
		StopCoroutine("ScheduleHandActivation");
	}

	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			// pom keeps the pressed name, so the release clears the same button even if the
			// pointer has moved.
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
		}
		else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
		}
	}
	
	/// <summary>
	/// Returns the name of the first HUD collider within 30 units, or an empty string.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit Hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out Hit, 30))
		{
			return Hit.transform.name;
		}
		return string.Empty;
	}
	
	string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit Hit;
		Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out Hit))
		{
			return Hit.transform.name;
		}
		return string.Empty;
	}


}
