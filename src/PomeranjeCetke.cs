/*
 * Lets the player drag a brush whose name contains CetkaSenka across the face. A press counts only
 * if it hits such a brush through the main camera and hits nothing on the HUD. On a hit, the
 * painter is told which brush was taken and a TexturePainter flag chosen by the brush number is
 * set. While the brush is held it follows the pointer, tilts, steers the head animator and loops a
 * sound. A tap that hits no 3D object and lands on the same HUD arrow on press and release cycles
 * the brushes instead.
 */
using UnityEngine;

public class PomeranjeCetke : MonoBehaviour
{
    public Camera hudKamera;
    public Animator zechicaAnimator;

    private Transform cetkaTransform;

    string rez3dKamera, rez2dKamera;
    Vector3 PozicijaMisPocetna, PozicijaMisKrajnja;
    bool poceoCetka = false;

    Vector3 pocetnaPozCetka;

    Transform cetkaJedna;

    public TexturePainter painter;

    bool jednomPusti = false;
    public PodesiCetke podesiCetke;

    private bool prethodnoLevo = true;
	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (Input.GetMouseButtonDown(0))
        {
            PozicijaMisPocetna = Input.mousePosition;
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition); 
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);


            // A HUD hit takes priority, so a brush behind an arrow button is not picked up.
            if(rez3dKamera.Contains("CetkaSenka") && rez2dKamera == string.Empty)
            {
                painter.UzetaCetka(rez3dKamera);
                

                PoceoJeSaCetkom();

                poceoCetka = true;


                if(PozicijaMisPocetna.x<0)
                {
                    prethodnoLevo=false;
                }

                else
                {
                    prethodnoLevo = true;
                }

            }

            
        }


        if (poceoCetka == true)
        {
            Vector3 pos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 2.41f));
            cetkaJedna.position = pos;


            // x saturates quickly: pos.x 0.004 gives 0.6, and anything past about 0.0067 gives 1.
            // y maps pos.y -0.17 to -1, -0.15 to 0 and -0.13 to 1.
            float xPomocnaSenka = Mathf.Clamp( pos.x * 150f, -1, 1);
            float yPomocnaSenka = Mathf.Clamp(pos.y * 50f + 7.5f , -1, 1);
            

            zechicaAnimator.SetFloat("pozicijaXSenka", xPomocnaSenka);
            zechicaAnimator.SetFloat("pozicijaYSenka", yPomocnaSenka);

            // pos.x 0.1 gives 40 degrees, and the tilt is capped at 90 from pos.x 0.225.
            float rotCetke = Mathf.Clamp(pos.x * 400f, -90, 90);
            cetkaJedna.transform.rotation = Quaternion.Euler(0f, 0f, rotCetke);


            // jednomPusti makes the loop start once when the brush rises above y -0.08 and fade
            // once when it drops back, instead of every frame.
            if (cetkaJedna.position.y > -0.08f)
            {
               if(jednomPusti==false)
               {
                   
                   jednomPusti=true;
                   PustiZvukJednom();
               }
            }
            
            else
            {
               
               if(jednomPusti == true)
               {
                   jednomPusti=false;
                   ZaustaviZvukJednom();
                   
               }
            }

            if(prethodnoLevo == true)
            {
                if (pos.x < 0)
                {
                    prethodnoLevo = false;
                }
            }

            else
            {
                if(pos.x >= 0)
                {
                    prethodnoLevo = true;
                }
            }


        }

        
        if (Input.GetMouseButtonUp(0))
        {
            PozicijaMisKrajnja = Input.mousePosition;
            string rez3dKamera2 = RaycastFunct3DCamera(Input.mousePosition);
            string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);

            // A release during a drag always ends the drag and is never also treated as a click.
            if (poceoCetka == true)
            {
                poceoCetka = false;
                ZavrshioJeSaCetkom();
            }
            
            else if (rez3dKamera2 == string.Empty)
            {
                if(rez2dKamera == rez2dKamera2)
                {
                    KlikNa2DObjekat(rez2dKamera2);
               }
            }
            
        }

    }

    void PustiZvukJednom()
    {
        KontrolaZvuka.kontrolaZvuka.PustiLoop(13);
    }

    void ZaustaviZvukJednom()
    {
        KontrolaZvuka.kontrolaZvuka.FadeOutZvuk(13);
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        if(imeObjekta == "StrelicaSenkaDesno")
        {
            podesiCetke.PomeriSveDesno();
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(4);

        }

        else if(imeObjekta == "StrelicaSenkaLevo")
        {
            podesiCetke.PomeriSveLevo();
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(4);

        }
    }

    void PoceoJeSaCetkom()
    {
        // GameObject.Find returns the first active object with the hit name, so brush names must
        // be unique.
        cetkaJedna = GameObject.Find(rez3dKamera).transform;
        pocetnaPozCetka = cetkaJedna.position;
        // With the collider off, raycasts no longer hit the held brush; ZavrshioJeSaCetkom turns
        // it back on.
        cetkaJedna.GetComponent<BoxCollider>().enabled = false;

        // The brush number is the suffix after the ten characters of CetkaSenka. For example,
        // CetkaSenka7 gives 7 and sets farbanjeAktivno, while 19 and above set tribalAktivno. A
        // name without a numeric suffix makes int.Parse throw.
        int brojCetke = int.Parse(rez3dKamera.Substring(10));        
       

        if (brojCetke < 19)
        {
            TexturePainter.farbanjeAktivno = true; 
        }
        else
        {
            TexturePainter.tribalAktivno = true; 
        }

    }

    void ZavrshioJeSaCetkom()
    {
        jednomPusti = false;
        KontrolaZvuka.kontrolaZvuka.FadeOutZvuk(13);
        TexturePainter.tribalAktivno = false;
        TexturePainter.farbanjeAktivno = false;

        // The brush returns to where it was grabbed with a fixed rest tilt. The head animator goes
        // back to 0 and -1, the bottom of the y range.
        cetkaJedna.position = pocetnaPozCetka;
        cetkaJedna.transform.rotation = Quaternion.Euler(0, 0, 23.4f);
        cetkaJedna.GetComponent<BoxCollider>().enabled = true;

        zechicaAnimator.SetFloat("pozicijaXSenka", 0f);
        zechicaAnimator.SetFloat("pozicijaYSenka", -1f);


    }

    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = hudKamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }

        return string.Empty;
    }

    string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hit;
     
        Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }

        return string.Empty;
    }
}
