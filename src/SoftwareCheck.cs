/*
 * Slides an update dialog down whenever the component is enabled and handles taps on its two
 * buttons. The close button and the update button both slide the dialog back up, and one second
 * later all dialogs are closed through kontrolaProtoka. The update button first calls
 * RazneFunkcije with "RateUS" on the Komunikacija object, if that object exists. A pressed button
 * holds a pressed animation state until release.
 */
using UnityEngine;
using System.Collections;

public class SoftwareCheck : MonoBehaviour {

	public static bool proverioSad = false;

	public Camera HudCamera;
	private string rez2dKamera;

	public Animator dijalogSlideAnim;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;


	string pom = string.Empty;
	
	private void OnEnable()
	{
		ImaUpdate();
	}

	private void ImaUpdate()
	{
		dijalogSlideAnim.SetBool("DijalogSpusten", true);
	}

	void Update () 
	{
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

			AnimacijaDugmeta(rez2dKamera, 0); //animcija dugmeta
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string temp = RaycastFunct2DCamera(Input.mousePosition);
			
			// The click fires only when the release hits the same object name as the press. An
			// empty name matches neither button in KlikNa2DObjekat.
			if (rez2dKamera == temp)
				KlikNa2DObjekat(temp);

			AnimacijaDugmeta(rez2dKamera, 1); //animcija dugmeta
		}
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta == "xDugmeUpdate")
		{
			dijalogSlideAnim.SetBool("DijalogSpusten", false);
			
			StartCoroutine("UgasiDijalog");

			return;
		}

		if(imeObjekta == "DugmeUpdateGame")
		{
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("RateUS", false);
			}

			dijalogSlideAnim.SetBool("DijalogSpusten", false);
			
			StartCoroutine("UgasiDijalog");
			
			return;
		}
	}

	IEnumerator UgasiDijalog()
	{
		yield return new WaitForSeconds(1);

		kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
	}
	
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			// pom remembers the pressed object, so the release clears the pressed state on that
			// same button even if the pointer has moved off it.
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
		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out Hit, 30))
		{
			return Hit.transform.name;
		}
		return string.Empty;
	}
}
