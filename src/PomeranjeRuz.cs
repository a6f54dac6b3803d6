/*
 * Drives the lipstick brush with the same press, drag and release cycle. A press grabs it when the
 * main camera hits an object whose name contains "CetkaRuz" and the HUD camera hits nothing. The
 * grab also swaps the original eye objects for a second pair and sets
 * TexturePainter.farbanjeAktivno. While the brush is dragged it follows the pointer, its height
 * drives "pozicijaYRuz", its x sets its tilt, the substitute eyes turn toward it, and sound 13
 * loops while it is above y = -0.12. Each release restores the original eyes; releasing a held
 * brush returns it home, while a tap on a HUD arrow shifts the brushes through PodesiCetke.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Linq;

public class PomeranjeRuz : MonoBehaviour {

	public Animator zechicaAnimator;
	private Transform cetkaTransform;
	private string rez3dKamera, rez2dKamera;

	public Camera HudCamera;
	private Vector3 PozicijaMisPocetna;
	private Vector3 PozicijaMisKrajnja;
	private bool poceoCetka = false;

	private Vector3 pocetnaPozCetka;
	private Transform cetkaJedna;
	public TexturePainter painter;

	/// <summary>
	/// These eyes turn to follow the brush and are swapped with the Original pair by PodesiOko,
	/// which checks only okoLevoOriginal, so when that is assigned the other three must be as well.
	/// </summary>
	public GameObject okoDesno;
	public GameObject okoLevo;
	public GameObject okoLevoOriginal;
	public GameObject okoDesnoOriginal;

	private bool jednomPusti = false;

	public PodesiCetke podesiCetke;

	private bool prethodnoLevo = true;

	/// <summary>
	/// Holds the name of the brush taken on the latest grab.
	/// </summary>
	private string aktivanKarmin = string.Empty;

    // Use this for initialization
    void Start()
    {
		
    }

	/// <summary>
	/// true shows the original eyes and hides the tracking pair, false does the reverse; nothing
	/// happens when okoLevoOriginal is unassigned.
	/// </summary>
	void PodesiOko(bool upali) 
	{
		if (okoLevoOriginal != null)
		{
			okoLevoOriginal.SetActive(upali);
			okoDesnoOriginal.SetActive(upali);
			okoLevo.SetActive(!upali);
			okoDesno.SetActive(!upali);
		}
	}

    // Update is called once per frame
    void Update()
    {

        //TAP ON BUTTON - BRUSH
        if (Input.GetMouseButtonDown(0))
        {
            PozicijaMisPocetna = Input.mousePosition;

            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
            if (rez3dKamera.Contains("CetkaRuz") == true && rez2dKamera == string.Empty)
            {
				PodesiOko(false);
				aktivanKarmin = rez3dKamera;
                painter.UzetaCetka(rez3dKamera);
                PoceoJeSaCetkom();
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
            Vector3 pos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 2.41f));
            cetkaJedna.position = pos;
			// Height is mapped linearly and clamped to ±2; e.g. pos.y = -0.1 gives -0.82+1.729 ≈
			// 0.91, and pos.y = 0.1 gives about 2.55, clamped to 2.
			float py = Mathf.Clamp((pos.y * 8.1967f) + 1.729f, -2, 2);
			zechicaAnimator.SetFloat("pozicijaYRuz", py);
			//menjanje rotacije
			float plusUgao = Mathf.Clamp((pos.x * 400), -90, 90);
			cetkaJedna.transform.rotation = Quaternion.Euler(0, 0, plusUgao);


			//promena zvuka
			if (cetkaJedna.position.y > -0.12f)
			{
				// The loop starts once when the brush rises above y = -0.12 and fades once when it
				// falls back below.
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

			//desno oko
			if (okoDesno != null)
			{
				// Each target keeps the eye's own x, so the look direction has no sideways part
				// and each eye follows only the brush's height and depth.
				okoDesno.transform.LookAt(new Vector3(okoDesno.transform.position.x, cetkaJedna.position.y, cetkaJedna.position.z));
				okoLevo.transform.LookAt(new Vector3(okoLevo.transform.position.x, cetkaJedna.position.y, cetkaJedna.position.z));
			}
        }

        //UNTAP ON BUTTON
        if (Input.GetMouseButtonUp(0))
        {
			// The original eyes come back on every release, also when no brush was held.
			PodesiOko(true);
            PozicijaMisKrajnja = Input.mousePosition;
            string rez3d = RaycastFunct3DCamera(Input.mousePosition);
            string rez2d = RaycastFunct2DCamera(Input.mousePosition);
            if (poceoCetka)
            {
                poceoCetka = false;
                ZavrshioJeSaCetkom();
            }
            else if (rez3d == string.Empty && rez2dKamera == rez2d)
            {
                // The tap rule matches the blush arrows: no 3D hit at release and the same HUD
                // object as at the press.
                KlikNa2DObjekat(rez2d);
            }
        }
    }

	void PustiZvukJednom() {
		KontrolaZvuka.kontrolaZvuka.PustiLoop(13);
	}

	void ZaustaviZvukJednom() {
		KontrolaZvuka.kontrolaZvuka.FadeOutZvuk(13);
	}


    void KlikNa2DObjekat(string imeObjekta)
    {
        // Here the interface sound (index 4) plays only when one of the two arrows matched.
        if (imeObjekta == "StrelicaRuzDesno")
        {
			podesiCetke.PomeriSveDesno();
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(4);//menja se prikazana sminka
        }
        else if (imeObjekta == "StrelicaRuzLevo")
        {
			podesiCetke.PomeriSveLevo();
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(4);//menja se prikazana sminka

        }
    }

    void PoceoJeSaCetkom()
    {
        // The brush is found by the hit name, and its position is stored for the return on
        // release; its collider is disabled so pointer raycasts pass it.
        cetkaJedna = GameObject.Find(rez3dKamera).transform;
        pocetnaPozCetka = cetkaJedna.position;
		cetkaJedna.GetComponent<BoxCollider>().enabled = false;
        TexturePainter.farbanjeAktivno = true;
    }

    void ZavrshioJeSaCetkom()
    {
		KontrolaZvuka.kontrolaZvuka.FadeOutZvuk(13);

        jednomPusti = false;
        TexturePainter.farbanjeAktivno = false;
        cetkaJedna.position = pocetnaPozCetka;
		// The rest pose is zero tilt, with the animator value reset to 0.
		cetkaJedna.transform.rotation = Quaternion.Euler(0, 0, 0);
		cetkaJedna.GetComponent<BoxCollider>().enabled = true;
		zechicaAnimator.SetFloat("pozicijaYRuz", 0);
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

    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Works the same way through the HUD camera, which holds the arrow buttons.
        Ray ray = HudCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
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
