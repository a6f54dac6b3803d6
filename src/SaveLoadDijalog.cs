/*
 * Drives the save/load dialog. Escape either closes an ad overlay or returns to settings. Taps are
 * resolved by raycasting from HudCamera and matched by the name of the object hit. A click counts
 * only when press and release hit the same object, and the pressed object's Animator flag gives
 * visual feedback. Save and load need a network connection and go through the GooglePlay object;
 * saving first asks the player to log in if they are not. Which load button shows follows
 * Konstante.imaSaveGame.
 */
using UnityEngine;

public class SaveLoadDijalog : MonoBehaviour 
{	
	
	public Camera HudCamera;
    private string rez2dKamera;
    
  public KontrolaProtokaKrozEkrane kontrolaProtoka;
 
  public GameObject loadDugme;
  public GameObject loadDugmeNeAktivno;

	void Start () {}

	void OnEnable ()
	{ProveriGoogle(); 
		// Other code can read this flag to know a dialog is open; OnDisable clears it.
		Konstante.dialogActive = true;
	}

	void OnDisable()
	 { 
		Konstante.dialogActive = false;
	}
	void Update ()
	{
		
		
		if(Input.GetKeyUp (KeyCode.Escape))
		{
                // While the ad flag is set, Escape only asks Komunikacija to dismiss the ad and
                // the dialog stays open.
                if(Konstante.Chartboost)
                {
                    if (GameObject.Find("Komunikacija")!=null)
                            GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
                else
                {
                    kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
                    kontrolaProtoka.UpaliSettings();
                }    	
		}
		 if (Input.GetMouseButtonDown (0))
        {
            rez2dKamera= RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera,0);
        }
         else if(Input.GetMouseButtonUp (0))
        {
            string pom = RaycastFunct2DCamera(Input.mousePosition);
            // Releasing over a different object, or over nothing, which gives string.Empty,
            // cancels the click; the button animation is still reset.
            if(rez2dKamera == pom)
            KlikNa2DObjekat(pom);
            AnimacijaDugmeta(rez2dKamera,1);
        }
		
	}

    void KlikNa2DObjekat(string imeObjekta)
    {
        // Offline, save and load never reach the cloud code; only the close button works without a
        // network.
        if ((imeObjekta == "SaveDugme" || imeObjekta == "LoadDugme") && Application.internetReachability == NetworkReachability.NotReachable) { kontrolaProtoka.ProveriNetIliClaud(); return; }
        if (imeObjekta == "xDugme")
    		{
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
                kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
                kontrolaProtoka.UpaliSettings();
    		}
    		else if(imeObjekta == "SaveDugme")
    		{
                if(Konstante.prijavljenNaGoogle==true)
                {
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
	    		if(GameObject.Find("GooglePlay")!=null)
					GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>()._SaveToCloud();

                }
                else
                {		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
                            // Not logged in, a save starts login instead and saves nothing yet.
                            if(GameObject.Find("GooglePlay")!=null)
                            GameObject.Find("GooglePlay").SendMessage("LogujSe", true);
    				}
    		}
    		else if(imeObjekta == "LoadDugme")
    		{
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
    		if(GameObject.Find("GooglePlay")!=null)
				GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>()._LoadFromCloud();
			
    		}
    		
    }
	public void ImaSaveove(bool ima)
	{
		Konstante.imaSaveGame = ima;
		loadDugme.SetActive(ima);
        loadDugmeNeAktivno.SetActive(!ima);
	}
	
	void ProveriGoogle()
	{
		ImaSaveove(Konstante.imaSaveGame);
	}
	
	public void OsveziPosleSnimanja()
	{
		ImaSaveove(Konstante.imaSaveGame);
	}
	string pom=string.Empty;
		
	void AnimacijaDugmeta(string arg,int on)
{
	if(	on==0)
	{	pom = arg;
		if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null )
		GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
	}
	else
	{
		if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
		GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
	}
}
private string RaycastFunct2DCamera(Vector3 tach)
{
    // The screen point is pushed 4.71 units along z before making the ray. Hits beyond 30 units
    // are ignored, and a miss returns an empty string.
    Ray ray = (HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f));
RaycastHit hit;
if (Physics.Raycast(ray, out hit, 30))
	{
		return hit.transform.name;
	}
return string.Empty;	
}

}
