/*
 * Moves the removal brush. A press grabs it when the main-camera raycast hits an object named
 * exactly "CetkaSkidanje", with no HUD camera check and no arrow handling. While dragged, the
 * brush follows the pointer at depth 2.4521; its x and y drive "pozicijaXSenka" and
 * "pozicijaYSenka", its x sets its tilt, and sound 14 loops while it is above y = -0.08. Release
 * returns the brush, clears TexturePainter.farbanjeAktivno and sets the animator back to (0, -1).
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PomeranjeSkidanje : MonoBehaviour {

	public Animator zechicaAnimator;
	private Transform cetkaTransform;
	private string rez3dKamera;

	private Vector3 PozicijaMisPocetna;
	private Vector3 PozicijaMisKrajnja;
	private bool poceoCetka = false;

	private Vector3 pocetnaPozCetka;
	private Transform cetkaJedna;
	public TexturePainter painter;

	private bool jednomPusti = false;

	private bool prethodnoLevo = true;
	// Use this for initialization
    void Start()
    {
		
    }

    void Update()
    {
		//TAP ON BUTTON - BRUSH
		if (Input.GetMouseButtonDown(0))
		{
			PozicijaMisPocetna = Input.mousePosition;

			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			// The name must match exactly rather than just contain the text, so only this one name
			// grabs.
			if (rez3dKamera == "CetkaSkidanje")
			{
				painter.UzetaCetka(rez3dKamera);
				PoceoJeHranu();
				poceoCetka = true;
				if (PozicijaMisPocetna.x < 0)
				{
					prethodnoLevo = false;
				}
				else {
					prethodnoLevo = true;
				}
			}
		}

		//DRAGGING
		if (poceoCetka)
		{
			//menjanje pozicije
			Vector3 pos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 2.4521f));
			cetkaJedna.position = pos;

			// x maps to 20*x clamped to ±1, so pos.x = 0.03 gives 0.6; y maps to 50*y + 4.9
			// clamped to [-1, 3], so pos.y = -0.08 gives 0.9 and pos.y = 0 gives 4.9, clamped to
			// 3.
			float pompomx = Mathf.Clamp((pos.x * 20), -1f, 1f);
			float pompomy = Mathf.Clamp((pos.y * 50) + 7.5f - 2.6f, -1f, 3f);
			
			zechicaAnimator.SetFloat("pozicijaXSenka", pompomx);
			zechicaAnimator.SetFloat("pozicijaYSenka", pompomy);

			//menjanje rotacije
			float plusUgao = Mathf.Clamp((pos.x * 400), -90, 90);
			// Tilt is 400 degrees per unit of x, clamped to ±90.
			cetkaJedna.transform.rotation = Quaternion.Euler(0, 0, plusUgao);

			if (prethodnoLevo)
			{
				if (pos.x < 0)
				{
					prethodnoLevo = false;
				}
			}
			else {
				if (pos.x >= 0)
				{
					prethodnoLevo = true;
				}
			}

			//promena zvuka
			if (cetkaJedna.position.y > -0.08f)
			{
				// The flag makes sound 14 start once per upward crossing of y = -0.08 and fade
				// once per downward crossing.
				if (jednomPusti == false)
				{
					jednomPusti = true;
					PustiZvukJednom();
				}

			}
			else
			{
				if (jednomPusti == true)
				{
					jednomPusti = false;
					ZaustaviZvukJednom();
				}
			}
		}
			

		//UNTAP ON BUTTON
		if (Input.GetMouseButtonUp(0))
		{
			PozicijaMisKrajnja = Input.mousePosition;
			string rez3d = RaycastFunct3DCamera(Input.mousePosition);
			if (poceoCetka)
			{
				poceoCetka = false;
				ZavrshioJeHranu();
			}
		}
	}





	void PustiZvukJednom() {
		KontrolaZvuka.kontrolaZvuka.PustiLoop(14);
	}

	void ZaustaviZvukJednom() {
		KontrolaZvuka.kontrolaZvuka.FadeOutZvuk(14);
	}

    void PoceoJeHranu()
    {
        // The brush is found by its hit name, its home position is stored, and its collider is
        // disabled so pointer raycasts pass it during the drag.
        cetkaJedna = GameObject.Find(rez3dKamera).transform;
        pocetnaPozCetka = cetkaJedna.position;
		cetkaJedna.GetComponent<BoxCollider>().enabled = false;
        TexturePainter.farbanjeAktivno = true;
    }

    void ZavrshioJeHranu()
    {
		KontrolaZvuka.kontrolaZvuka.FadeOutZvuk(14);

        // Resetting the flag after the fade lets the next grab start the loop again.
        jednomPusti = false;
        TexturePainter.farbanjeAktivno = false;
        cetkaJedna.position = pocetnaPozCetka;
		cetkaJedna.transform.rotation = Quaternion.Euler(0,0,0);
		cetkaJedna.GetComponent<BoxCollider>().enabled = true;

		zechicaAnimator.SetFloat("pozicijaXSenka", 0);
		// -1 is the lower clamp bound of pozicijaYSenka during the drag.
		zechicaAnimator.SetFloat("pozicijaYSenka", -1);
    }

	string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hit;
		// Returns the name of the first collider within 30 units along the main camera's ray, or
		// an empty string.
		Ray ray = Camera.main.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
		if (Physics.Raycast(ray, out hit, 30.0f))
		{
			return hit.transform.name;
		}
		else
		{
			return string.Empty;
		}
	}
}
