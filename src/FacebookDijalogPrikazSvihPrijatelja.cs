/*
 * Runs the full friends list dialog: it animates itself in when enabled, turns mouse presses and
 * releases over HUD colliders into button clicks, and sends each click to closing, scrolling or
 * opening one friend's profile. A click counts only when the raycast on release hits the same
 * object name as the raycast on press. The pressed object's Animator is set down on press and up
 * on release, using the name kept in pom. While the scroll view is being dragged, as reported
 * through AktivanSlajder, clicks are ignored. Closing first plays the hide animation and only then
 * asks the flow controller to shut all dialogs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Firebase;
using Firebase.Database;
using Firebase.Unity.Editor;
using UnityEngine.UI;
using System;
using System.Linq;
using ArabicSupport;

public class FacebookDijalogPrikazSvihPrijatelja : MonoBehaviour {

	public Camera HudCamera;
	
	private string rez2dKamera;
	
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public ScrollRect scrollRect;
	public Animator ekranAnim;
	
    bool blokirajKlik;

    // Prepoznavanje slajdera, pa ne dozvoljava da se predje preko dugmeta sve vreme
    bool aktivanSlajder = false;

	/// <summary>
	/// Holds the name of the object pressed on mouse down, so the release step lifts that same
	/// object even if the pointer has moved off it.
	/// </summary>
	string pom=string.Empty; /// za aktivacije niza dugmica

	void Start () {
	
	}
	
	void OnEnable () {
		// dialogActive stays true for as long as this component is enabled; OnDisable clears it.
		Konstante.dialogActive=true;
        AnimirajEkran(true);
        blokirajKlik = false;
	}

    void OnDisable()
    {
        Konstante.dialogActive = false;
        blokirajKlik = false;
    }

	void Update ()
	 {
        // Escape first dismisses an open Chartboost overlay through the Komunikacija object when
        // the Chartboost flag is set; only when that flag is false does it close this dialog.
        if (Input.GetKeyUp(KeyCode.Escape))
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
                Exit();
            }
        }

        // During a drag, a release only lifts the pressed button's animation and the frame ends
        // early, so lifting the finger after a scroll is never taken as a click.
        if (aktivanSlajder) { if (Input.GetMouseButtonUp(0)) { AnimacijaDugmeta(rez2dKamera, 1); } return; }

		
		if(Input.GetMouseButtonDown(0))
		{
		    rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
		    AnimacijaDugmeta(rez2dKamera,0);
		}
		else if(Input.GetMouseButtonUp(0))
         {
            String rez2dKameraKraj = RaycastFunct2DCamera(Input.mousePosition);
           
				// Press and release must hit the same name; a miss on both gives two empty
				// strings, which match but reach no branch in KlikNa2DObjekat.
				if(rez2dKamera==rez2dKameraKraj)
				{
				KlikNa2DObjekat(rez2dKameraKraj);
				}

                AnimacijaDugmeta(rez2dKamera, 1);
		}
	
}

 #region ANIMACIJA EKRANA	
	
	private void AnimirajEkran(bool stanje)
    {
        ekranAnim.SetBool("prikaziEkran", stanje);
    }

	

    #endregion

	#region Izlazak
    private void Exit()
    {
        blokirajKlik = true;
        AnimirajEkran(false);
        // Stopping the coroutine by name before restarting it keeps a second Escape or Close from
        // queuing a second shutdown timer.
        StopCoroutine("Izlaz");
        StartCoroutine("Izlaz");
    }

     IEnumerator Izlaz()
    {
        // The half-second wait lets the hide animation started by AnimirajEkran(false) play before
        // the dialogs are switched off.
        yield return new WaitForSeconds(0.5f);

            kontrolaProtoka.UgasiSveDijaloge();
    }
	#endregion

	#region Drag Scroll rect
        /// <summary>
        /// Called from the scroll view's drag events. True blocks clicks at once; false lifts the
        /// block only after 0.1 s through OdblokirajKlik, so the release that ends the drag still
        /// falls inside the blocked window.
        /// </summary>
        public void AktivanSlajder(bool arg)
    {
        if (arg)
        {
            aktivanSlajder = arg;
        }
        else
        {
            StopCoroutine("OdblokirajKlik");
            StartCoroutine("OdblokirajKlik");
        }
    }

    IEnumerator OdblokirajKlik()
    {
        yield return new WaitForSeconds(0.1f);
        aktivanSlajder = false;
    }

	    #endregion
	
	#region DETEKCIJA Klikova na 2d objekte i ANIMACIJE DUGMADI

    private void KlikNa2DObjekat(string imeObjekta)
    {
        // DUGMICI
		if(imeObjekta.Contains("Duggme")||imeObjekta.Contains("Dugme"))
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
		}
		
        if (imeObjekta == "CloseDuggme")
        {
            Exit();
        }
		else 
	if(imeObjekta=="StrelicaGoreDugme")
	{
	    // The arrows move the list content by a fixed 500 units, with no clamping here; up lowers
	    // the content's y and down raises it.
	    scrollRect.content.anchoredPosition = new Vector2(scrollRect.content.anchoredPosition.x, scrollRect.content.anchoredPosition.y- 500f);
	}	
	else 
	if(imeObjekta=="StrelicaDoleDugme")
	{
		scrollRect.content.anchoredPosition = new Vector2(scrollRect.content.anchoredPosition.x, scrollRect.content.anchoredPosition.y+500f);
	}	
		else 
	if(imeObjekta.Contains("FacebookPolje"))
	{
		// The friend's id is everything after the 13-character FacebookPolje prefix, so
		// FacebookPolje12345 gives 12345; this relies on the prefix starting the name. The id is
		// stored before the dialogs close so the profile screen can read it when it is enabled.
		string idPrijatelja=imeObjekta.Substring(13);
		
		Konstante.idPrikazanogPrijatelja=idPrijatelja;
		kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
		kontrolaProtoka.UpaliFacebookEkranPrikazModela();
	}	
		else
	if(imeObjekta=="InviteFriendsDugme")
	{
	}
	}

// anim taster za listanje
    private void AnimacijaDugmeta(string arg, int on)
    {
        // on equal to 0 is the press step; any other value is the release step.
        if (on == 0)
        {
            pom = arg;

            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

	 // 2D MOD
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hitInfo;
        Ray ray;
        // Casts up to 30 units from the HUD camera and returns the name of the first collider hit,
        // or an empty string when nothing is hit.
        ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hitInfo, 30f))
        {

            return hitInfo.transform.name;
        }

        return String.Empty;
    }

    // 3D MOD
    private string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hitInfo;
        Ray ray;
        // Same cast as RaycastFunct2DCamera, with the same camera, offset and distance.
        ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hitInfo, 30f))
        {

            return hitInfo.transform.name;
        }

        return String.Empty;
    }
	#endregion
	
}
