#define GndUI

using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using ArabicSupport;

#if GndUI
public class CodeShareIngEnterCode : MonoBehaviour
{
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	
	public GameObject InvalidCode;
	
	public Text[] numpad;
	
	public Text[] kodText;
	
	public GameObject EnterCodeBtnEnabled;
	
	public GameObject EnterCodeBtnDisabled;
	
	public Camera HudCamera;
	
	private string rez2dKamera;
	
	private char[] sifra = new char[6];
	
	private string pom = string.Empty; //za UI animacije

	

	void OnEnable()
	{
		Konstante.dialogActive = true;

		ClearAll();
		SetNumpad();
	}

	void OnDisable()
	{
		Konstante.dialogActive = false;
	}

	#region Logic

	private void ClearAll()
	{

		for(int i = 0; i < sifra.Length; i++)
		{
			sifra[i] = ' ';
			kodText[i].text = string.Empty;
		}
		
		EnableEnterCodeBtn(false);
	}

	private void SetNumpad()
	{
		for(int i = 0; i < Konstante.numpadFigures.Length; i++)
		{
			numpad[i].text = Konstante.numpadFigures[i].ToString();
		}
	}
	
	private void EnterCode()
	{
		if(!isUserASmartass())
		{
			Debug.Log("OVDE PROVERA KODA : " + new string(sifra));

			if(CodeSystemKontroler._instanca != null)
			{
				CodeSystemKontroler._instanca.CheckCode(new string(sifra));
			}
		}
		else
		{
			IncorrectCode(string.Empty);
		}
	}

	public void IncorrectCode(string s)
	{
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(1);
		
		ClearAll();
		InvalidCode.SetActive(true);
		EnableEnterCodeBtn(false);
		
		StopCoroutine("Cekaj");
		StartCoroutine("Cekaj");
		
	}

	IEnumerator Cekaj()
	{
		yield return new WaitForSeconds(1.0f);
		
		InvalidCode.SetActive(false);
		
		if(ValidateInput())
		{
			EnableEnterCodeBtn(true);
		}
	}

	private bool isUserASmartass()
	{
		if(PlayerPrefs.HasKey("ActiveShareCodeString"))
		{
			string str = PlayerPrefs.GetString("ActiveShareCodeString", " ");
			
			if(str.Equals(new string(sifra)))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		else
		{
			return false;
		}
	}
	
	private void RequestFriedsCode()
	{
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().AskForCode("sss");
		}
	}


	private bool ValidateInput()
	{
		bool validno = true;

		for(int i = 0; i < sifra.Length; i++)
		{
			if(sifra[i].ToString() == string.Empty || sifra[i] == ' ')
			{
				validno = false;
			}
		}
		
		if(InvalidCode.activeInHierarchy)
		{
			validno = false;
		}
		
		return validno;
	}

	private void EnterCharacter(char k)
	{
		for(int i = 0; i < sifra.Length; i++)
		{
			if(sifra[i].ToString() == string.Empty || sifra[i] == ' ')
			{
				if(GetTrueCodeCharacter(k) != ' ')
				{
					sifra[i] = GetTrueCodeCharacter(k);
					kodText[i].text = k.ToString();
					
					if(ValidateInput())
					{
						EnableEnterCodeBtn(true);
					}
					
					
					return;
				}

			}
		}
	}

	private char GetTrueCodeCharacter(char k)
	{
		char ch = ' ';

		for(int i = 0; i < Konstante.numpadFigures.Length; i++)
		{
			if(k.Equals(Konstante.numpadFigures[i]))
			{
				char[] charArray = i.ToString().ToCharArray();

				ch = charArray[0];
			}
		}

		return ch;
	}

	private void BackSpace()
	{
		for(int i = 0; i < sifra.Length - 1; i++)
		{

			if(sifra[i+1].ToString() == string.Empty || sifra[i+1] == ' ')
			{
				if(sifra[i].ToString() != string.Empty && sifra[i] != ' ')
				{
					ObrisiKarakter(i);
					return;
				}

				
			}
		}

		if(ValidateInput())
		{
			ObrisiKarakter(sifra.Length - 1);
		}
	}
	
	private void ObrisiKarakter(int index)
	{
		if(index > -1 && index < sifra.Length)
		{
			sifra[index] = ' ';
			kodText[index].text = string.Empty;
			EnableEnterCodeBtn(false);
		}
		
	}
	
	private void EnableEnterCodeBtn(bool enabled)
	{
		if(enabled)
		{
			EnterCodeBtnEnabled.SetActive(true);
			EnterCodeBtnDisabled.SetActive(false);

			
		}
		else
		{
			EnterCodeBtnEnabled.SetActive(false);
			EnterCodeBtnDisabled.SetActive(true);
		}
	}
	
	private void Exit()
	{
		kontrolaProtoka.UpaliZakljucanKodDijalog();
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
		else if(imeObjekta == "Enter_Red_Dugme")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(1);
		}
		else if(imeObjekta == "Enter_Green_Dugme")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			EnterCode();
		}
		else if(imeObjekta == "RequestFriendsCode_Dugme")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			RequestFriedsCode();
		}
		else if(imeObjekta == "Numpad1")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			EnterCharacter(Konstante.numpadFigures[0]);
		}
		else if(imeObjekta == "Numpad2")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			EnterCharacter(Konstante.numpadFigures[1]);
		}
		else if(imeObjekta == "Numpad3")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			EnterCharacter(Konstante.numpadFigures[2]);
		}
		else if(imeObjekta == "Numpad4")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			EnterCharacter(Konstante.numpadFigures[3]);
		}
		else if(imeObjekta == "Numpad5")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			EnterCharacter(Konstante.numpadFigures[4]);
		}
		else if(imeObjekta == "Numpad6")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			EnterCharacter(Konstante.numpadFigures[5]);
		}
		else if(imeObjekta == "Numpad7")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			EnterCharacter(Konstante.numpadFigures[6]);
		}
		else if(imeObjekta == "Numpad8")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			EnterCharacter(Konstante.numpadFigures[7]);
		}
		else if(imeObjekta == "Numpad9")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			EnterCharacter(Konstante.numpadFigures[8]);
		}
		else if(imeObjekta == "Numpad10")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			EnterCharacter(Konstante.numpadFigures[9]);
		}
		else if(imeObjekta == "NumpadbackSpace")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			BackSpace();
		}
		else if(imeObjekta == "NumpadClear")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			ClearAll();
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
