#define GndUI

using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

#if GndUI
public class CodeShareIngZakljucan : MonoBehaviour
{
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	
	public KontrolaAnimacija kontrolaAnimacija;
	
	public GameObject enterCodeDugme;
	
	public Camera HudCamera;
	
	private string rez2dKamera;
	
	private string pom = string.Empty; //za UI animacije


	void OnEnable()
	{
		Konstante.dialogActive = true;

		if(PlayerPrefs.HasKey("PokupioNagradaZaChestCode"))
		{
			enterCodeDugme.SetActive(false);
		}
		else
		{
			enterCodeDugme.SetActive(true);
		}
	}
	
	void OnDisable()
	{
		Konstante.dialogActive = false;
	}

	#region Logic

	private void Exit()
	{
		if(Konstante.kodSistemDijalogIzDressUp)
		{
			Konstante.kodSistemDijalogIzDressUp = false;
			
			gameObject.SetActive(false);			
			
			kontrolaAnimacija.PustiIdleDressUpIzSobe();			
		}
		else if(PlayerPrefs.HasKey("PokupioNagradaZaChestCode"))
		{
			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
			kontrolaProtoka.UpaliSettings();
		}
		else
		{
			kontrolaProtoka.UgasiSveDijaloge();
		}
		
	}
	
	#endregion
	
	#region InputManager

	void Update() 
	{		
		if(Input.GetKeyUp(KeyCode.Escape))
		{			
			if(Konstante.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
				
			}
			else{ Exit();}			
		}
		
		if(Input.GetMouseButtonDown(0))
		{			
			//Raycast na 2d prikaz
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			
			//Animacija dugmeta na 2d Kamera Prikazu
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			//Raycast na 2d prikaz
			string rez2dKameraUp = RaycastFunct2DCamera(Input.mousePosition);
			
			if(rez2dKamera == rez2dKameraUp)
			{
				KlikNa2DObjekat(rez2dKameraUp);
			}
			
			AnimacijaDugmeta(rez2dKamera, 1);
		}
		
	}
	
	void KlikNa2DObjekat(string imeObjekta) //Preuzme string imena nad kojim je nalazi u Hud canvas-u
	{
		if(imeObjekta == "xDugme")
		{			
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			Exit();
			
		}
		else if(imeObjekta == "EnterCode_Dugme")
		{			
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtoka.UpaliUnesiKodDijalog();
		}
		else if(imeObjekta == "SeeMyCode_Dugme")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtoka.UpaliMojKodDijalog();
		}		
	}
	
	//Dodavanje animacije za kad je dugme pritisnuto
	void AnimacijaDugmeta(string arg , int on)
	{
		if(on == 0)
		{
			pom = arg;
			
			if(GameObject.Find(pom) != null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
				}
				
			}
		}
		else
		{
			if(GameObject.Find(pom) != null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
				}
				
			}
		}
	}
	
	//za 2d objekte
	string RaycastFunct2DCamera( Vector3 tach)
	{
		RaycastHit hitInfo;
		
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		
		if(Physics.Raycast(ray, out hitInfo , 30))
		{
			return hitInfo.transform.name;
		}
		
		return string.Empty;
	}
	
	#endregion
}
#endif
