/*
 * Drags the single object named CetkaPuder with the same scheme as the CetkaSenka brushes, but
 * with no HUD check and no arrow clicks. TexturePainter.puderAktivan is set while the brush is
 * held. The head animator's y value may reach 1.2 here instead of 1, and the brush returns to its
 * own rest rotation on release.
 */
using UnityEngine;

public class PomeranjePuder : MonoBehaviour
{
    public Animator zechicaAnimator;

    private Transform cetkaTransform;

    string rez3dKamera;
    Vector3 PozicijaMisPocetna, PozicijaMisKrajnja;
    bool poceoCetka = false;

    Vector3 pocetnaPozCetka;

    Transform cetkaJedna;

    public TexturePainter painter;

    bool jednomPusti = false;

    private bool prethodnoLevo = true;
    
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
        if (Input.GetMouseButtonDown(0))
        {
            
            PozicijaMisPocetna = Input.mousePosition;
            
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
            // The match is exact, so an object whose name has any suffix is not grabbed.
            if (rez3dKamera == "CetkaPuder")
            {

                painter.UzetaCetka(rez3dKamera);

                PoceoJeSaCetkom();

                poceoCetka = true;

                if (PozicijaMisPocetna.x < 0)
                {
                    prethodnoLevo = false;
                }

                else
                {
                    prethodnoLevo = true;
                }

            }


        }


        if (poceoCetka == true)
        {
            // The brush follows the pointer on a plane 2.41 units in front of the main camera.
            Vector3 pos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 2.41f));
            cetkaJedna.position = pos;

            float xPomocnaSenka = Mathf.Clamp(pos.x * 150f, -1, 1);
            // The upper clamp of 1.2 is reached at pos.y -0.126, while pos.y -0.15 still gives 0
            // and -0.17 gives -1.
            float yPomocnaSenka = Mathf.Clamp(pos.y * 50f + 7.5f, -1, 1.2f);


            zechicaAnimator.SetFloat("pozicijaXSenka", xPomocnaSenka);
            zechicaAnimator.SetFloat("pozicijaYSenka", yPomocnaSenka);

            float rotCetke = Mathf.Clamp(pos.x * 400f, -90, 90);
            cetkaJedna.transform.rotation = Quaternion.Euler(0f, 0f, rotCetke);


            // jednomPusti ensures the loop starts once on rising above y -0.08 and fades once on
            // dropping back.
            if (cetkaJedna.position.y > -0.08f)
            {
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

            if (prethodnoLevo == true)
            {
                if (pos.x < 0)
                {
                    prethodnoLevo = false;
                }
            }

            else
            {
                if (pos.x >= 0)
                {
                    prethodnoLevo = true;
                }
            }

        }


        if (Input.GetMouseButtonUp(0))
        {
            
            PozicijaMisKrajnja = Input.mousePosition;
        
            string rez3dKamera2 = RaycastFunct3DCamera(Input.mousePosition);

            // A release only ends an active drag; without a grabbed brush it does nothing.
            if (poceoCetka == true)
            {
                poceoCetka = false;
                ZavrshioJeSaCetkom();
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

    void PoceoJeSaCetkom()
    {
        cetkaJedna = GameObject.Find(rez3dKamera).transform;
        pocetnaPozCetka = cetkaJedna.position;
        // Disabling the collider keeps raycasts from hitting the held brush; it is re-enabled on
        // release.
        cetkaJedna.GetComponent<BoxCollider>().enabled = false;

        TexturePainter.puderAktivan = true;
    }

    void ZavrshioJeSaCetkom()
    {
        jednomPusti = false;
        KontrolaZvuka.kontrolaZvuka.FadeOutZvuk(13);
        TexturePainter.puderAktivan = false;

        // The brush goes back to where it was grabbed with a fixed rest rotation, and the head
        // animator returns to 0 and -1.
        cetkaJedna.position = pocetnaPozCetka;
        cetkaJedna.transform.rotation = Quaternion.Euler(54.74f, 291.17f, 0f);
        cetkaJedna.GetComponent<BoxCollider>().enabled = true;

        zechicaAnimator.SetFloat("pozicijaXSenka", 0f);
        zechicaAnimator.SetFloat("pozicijaYSenka", -1f);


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
