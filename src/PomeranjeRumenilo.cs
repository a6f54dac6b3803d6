/*
 * Lets the player drag a blush brush with the mouse or a touch. A press picks the brush up when
 * the main-camera raycast hits an object whose name contains "CetkaRumenilo" and the HUD camera
 * hits nothing. The pickup tells the painter which brush was taken and sets the shared
 * TexturePainter.farbanjeAktivno flag. While the brush is held it follows the pointer, drives the
 * character animator, tilts with its horizontal position and loops sound 13 while it is high
 * enough. Release puts the brush back and clears the flag, while a press and release on the same
 * HUD arrow with no 3D hit shifts the brush set through PodesiCetke instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Linq;

public class PomeranjeRumenilo : MonoBehaviour
{

    public Animator zechicaAnimator;
    private Transform cetkaTransform;
    /// <summary>
    /// These hold the names hit by the main camera and the HUD camera at the press; rez2dKamera is
    /// compared again at release to tell a tap on a HUD arrow from a press that slid elsewhere.
    /// </summary>
    private string rez3dKamera, rez2dKamera;

    public Camera HudCamera;
    private Vector3 PozicijaMisPocetna;
    private Vector3 PozicijaMisKrajnja;
    private bool poceoCetka = false;

    private Vector3 pocetnaPozCetka;
    private Transform cetkaJedna;
    public TexturePainter painter;

    private bool jednomPusti = false;

	public PodesiCetke podesiCetke;

	private bool prethodnoLevo = true;

    // Use this for initialization
    void Start()
    {
		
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
            // Requiring an empty HUD result stops a press on a HUD element that overlaps a brush
            // from also grabbing the brush.
            if (rez3dKamera.Contains("CetkaRumenilo") == true && rez2dKamera == string.Empty)
            {
                painter.UzetaCetka(rez3dKamera);
                PoceoJeCetkom();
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
            // Depth 2.41 keeps the brush at a fixed distance in front of the main camera, so it
            // slides on a plane under the pointer.
            cetkaJedna.position = pos;
            // World x is mapped around 0.5; e.g. pos.x = 0.02 gives 0.02*20+0.5 = 0.9, and release
            // sets it back to 0.5.
            zechicaAnimator.SetFloat("pozicijaXRumenilo", (pos.x * 20) + 0.5f);

			float pom;

			if (TexturePainter.tipAktivneSminke == 1)
			{
				// Tilt is 400 degrees per world unit, clamped to ±90; pos.x = 0.1 gives 40, pos.x
				// = 0.3 gives 120, clamped to 90.
				pom = Mathf.Clamp(pos.x * 400, -90, 90);

			}
			else 
			{
				pom = Mathf.Clamp(pos.x * 400, -90, 90);
			}
			//menjanje rotacije
			cetkaJedna.transform.rotation = Quaternion.Euler(0, 0, pom);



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
                // jednomPusti starts the loop once when the brush crosses above y = -0.08 and
                // fades it once when it drops back, instead of on every frame.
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
            string rez2d = RaycastFunct2DCamera(Input.mousePosition);
            if (poceoCetka)
            {
                poceoCetka = false;
                ZavrshioJeSaCetkom();
            }
            else if (rez3d == string.Empty && rez2dKamera == rez2d)
            {
                // This is reached only when no brush was held, the release hits nothing in 3D and
                // the HUD object under the pointer is the same one hit at the press.
                KlikNa2DObjekat(rez2d);
            }
        }
    }

    void PustiZvukJednom() {
        // The loop uses sound index 13; ZaustaviZvukJednom and ZavrshioJeSaCetkom fade the same
        // index.
        KontrolaZvuka.kontrolaZvuka.PustiLoop(13);
    }

    void ZaustaviZvukJednom() {
        KontrolaZvuka.kontrolaZvuka.FadeOutZvuk(13);
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);//menja se prikazana sminka
        // Names that match neither arrow still play the interface sound but move nothing.
        if (imeObjekta == "StrelicaRumeniloDesno")
        {
			podesiCetke.PomeriSveDesno();
        }
        else if (imeObjekta == "StrelicaRumeniloLevo")
        {
			podesiCetke.PomeriSveLevo();
        }
    }

    void PoceoJeCetkom()
    {
        // The brush is looked up by the name its collider returned, and its position is stored so
        // ZavrshioJeSaCetkom can put it back.
        cetkaJedna = GameObject.Find(rez3dKamera).transform;
        pocetnaPozCetka = cetkaJedna.position;
		// Disabling the collider lets raycasts from the pointer pass the brush that now sits under
		// it; ZavrshioJeSaCetkom turns it back on.
		cetkaJedna.GetComponent<BoxCollider>().enabled = false;
        TexturePainter.farbanjeAktivno = true;
    }

    void ZavrshioJeSaCetkom()
    {
		KontrolaZvuka.kontrolaZvuka.FadeOutZvuk(13);

        // Clearing the flag lets the next grab start the loop again, even if the brush was
        // released above the threshold.
        jednomPusti = false;
        TexturePainter.farbanjeAktivno = false;
        cetkaJedna.position = pocetnaPozCetka;
		// The brush rests at a 23.4 degree tilt rather than keeping its drag rotation.
		cetkaJedna.transform.rotation = Quaternion.Euler(0, 0, 23.4f);
		cetkaJedna.GetComponent<BoxCollider>().enabled = true;

        zechicaAnimator.SetFloat("pozicijaXRumenilo", 0.5f);
    }


    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Returns the name of the first collider within 30 units along the HUD camera's ray, or an
        // empty string when nothing is hit.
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

    string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Works like RaycastFunct2DCamera, but through the main camera, which sees the brushes.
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
