/*
 * Shows one friend's profile, chosen by Konstante.idPrikazanogPrijatelja, and lets the player like
 * or dislike it and collect a coin reward from it. Each action is allowed at most once per 24
 * hours per friend. When enabled, it reads two per-friend timestamps from PlayerPrefs to decide
 * whether voting (ugasiKlik) and coin collecting (ugasiNovice) are locked, then fills the level
 * and vote counts from Konstante.listaSkorova. Clicks use press-and-release raycast matching, and
 * a vote changes only the in-memory list and the labels. Leaving returns to the dress-up room or
 * to the previous room, depending on where the screen was opened from.
 */
using UnityEngine;
using Firebase;
using Firebase.Database;
using Firebase.Unity.Editor;
using UnityEngine.UI;
using System;
using System.Linq;
using ArabicSupport;

public class FacebookEkranPrikazPrijatelja : MonoBehaviour {

	public Camera HudCamera;
	
	
	private string rez2dKamera;
	
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public CoinsKontroler kontrolaNovcica;
	
	public GameObject novciciZaSakupljanje; // iws animacija za novcice
	
	/// <summary>
	/// True while liking and disliking are locked; the player sees this as the neaktivniDugmiciPoz
	/// overlay.
	/// </summary>
	bool ugasiKlik;
	/// <summary>
	/// True while the coin reward is locked; when set at enable time, novciciZaSakupljanje is
	/// hidden.
	/// </summary>
	bool ugasiNovice;
	
	public Text brojLajkovaText,brojDislajkovaText;
	public GameObject neaktivniDugmiciPoz;
	
	public GameObject slikaPrikazanog;
	public Text levelPrikazanog,imePrikazanog;
	
	
	string pom=string.Empty; /// za aktivacije niza dugmica

	void OnEnable () {
		Konstante.biouFacebookSobu=true;
		
		// With no friend selected, both actions stay locked.
		if(Konstante.idPrikazanogPrijatelja==string.Empty)
		{
			ugasiKlik=true;
			ugasiNovice=true;
		}
		else
		{
			 // A friend with no saved vote time has never been voted on, so voting is open.
			 if (!PlayerPrefs.HasKey("vremeZadnjeLajka" + Konstante.idPrikazanogPrijatelja.ToString()))
        {
            ugasiKlik = false;

        } else
        {
            DateTime currentDateTime = System.DateTime.Now;

            // The time is stored as the string form of DateTime.ToBinary. The default value is
            // never used, because HasKey was checked first.
            long temp = Convert.ToInt64(PlayerPrefs.GetString("vremeZadnjeLajka" + Konstante.idPrikazanogPrijatelja.ToString(), System.DateTime.Now.ToBinary().ToString()));
            DateTime oldDate = DateTime.FromBinary(temp);

            TimeSpan difference = currentDateTime.Subtract(oldDate);

            // The cast drops partial hours, so the lock lifts only after 24 full hours: 23 h 59
            // min gives 23 and stays locked, while 24 h 00 min gives 24 and opens.
            int sati = (int)difference.TotalHours;
            int stvarnoSati = 23;

            if (sati > stvarnoSati)
            {
                ugasiKlik = false;
            }
            else
            {
                ugasiKlik = true;
            }
        }

        // The coin timer uses its own key and the same 24-hour rule, separate from voting.
        if (!PlayerPrefs.HasKey("vremeZadnjegUzimanjaNovcica" + Konstante.idPrikazanogPrijatelja.ToString()))
        {
            ugasiNovice = false;

        }
        else
        {
            DateTime currentDateTime = System.DateTime.Now;

            long temp = Convert.ToInt64(PlayerPrefs.GetString("vremeZadnjegUzimanjaNovcica" + Konstante.idPrikazanogPrijatelja.ToString(), System.DateTime.Now.ToBinary().ToString()));
            DateTime oldDate = DateTime.FromBinary(temp);

            TimeSpan difference = currentDateTime.Subtract(oldDate);

            int sati = (int)difference.TotalHours;
            int stvarnoSati = 23;

            if (sati > stvarnoSati)
            {
                ugasiNovice = false;
            }
            else
            {
                ugasiNovice = true;
            }
        }
		}
		

		if(ugasiNovice) { novciciZaSakupljanje.SetActive(false); }
        else { novciciZaSakupljanje.SetActive(true); }
		
		
		PodesiDugmice();
		PodesiSlikuiLevel();
	}

	void Exit()
    {
		// A screen opened from the dress-up room returns there and clears the flag, so a later
		// visit opened from elsewhere goes back to the previous room.
		if(Konstante.facebookEkranIzDressUp){
			Konstante.facebookEkranIzDressUp=false;
			kontrolaProtoka.UpaliDressUpSobu();
		}else
		kontrolaProtoka.UpaliPrethodnuSobu();
    }
	
	void Update ()
	 {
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

		
		if(Input.GetMouseButtonDown(0))
		{
		    rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
		     AnimacijaDugmeta(rez2dKamera,0);
		}
		else if(Input.GetMouseButtonUp(0))
         {
            String rez2dKameraKraj = RaycastFunct2DCamera(Input.mousePosition);
           
				if(rez2dKamera==rez2dKameraKraj)
				{
					KlikNa2DObjekat(rez2dKameraKraj);

				}
                AnimacijaDugmeta(rez2dKamera, 1);
		}
}



	#region Detekcija Klikova na 2d objekte i ANIMACIJE DUGMADI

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
	   if(imeObjekta=="LikeDugme")
		{
			// Like and Dislike both check ugasiKlik, so once either one is used, neither works
			// until the lock lifts.
			if(ugasiKlik){return;}
			
			Lajkovao();
		}
		else if(imeObjekta=="DislikeDugme")
		{
			if(ugasiKlik){return;}
			Dislajkovao();
		}
		else if(imeObjekta=="PokupiNovciceDugme")
		{
			if(ugasiNovice){return;}
			PokupiNovcice();
			
		}
	}
	
	private void PokupiNovcice(){
		// polje u kome cuva sebi da ne bi mogao 24h da skuplja novcice opet
		PlayerPrefs.SetString("vremeZadnjegUzimanjaNovcica" + Konstante.idPrikazanogPrijatelja.ToString(), System.DateTime.Now.ToBinary().ToString());
		
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(3);
		
		// Range with int bounds excludes the upper bound, so the reward is 5 to 14 coins.
		int brojNovcica=UnityEngine.Random.Range(5,15); // ovde ce se preko Inta Sendovati koliko novcica
		
		// The same random amount is shown in the reward dialog and added to the coin total.
		Konstante.coinsShop=true;
        kontrolaProtoka.PodesiRewardDijalog(brojNovcica,true);
        kontrolaNovcica.PovecajBrojKoina(brojNovcica);
		
        // Locking and hiding the coins at once stops a second collect during this visit; the saved
        // time keeps them locked on later visits.
        ugasiNovice=true;
        novciciZaSakupljanje.SetActive(false);
	}	
	private void Lajkovao()
	{
		// polje u kome cuva sebi da ne bi mogao 24h da lajkuje opet
		PlayerPrefs.SetString("vremeZadnjeLajka" + Konstante.idPrikazanogPrijatelja.ToString(), System.DateTime.Now.ToBinary().ToString());
		
		int brojLajkovaInt;
		// Counts are stored as strings in listaSkorova and the last matching entry's value is
		// parsed. A missing entry or unparsable text leaves 0, so the first like shows 1.
		int.TryParse(Konstante.listaSkorova.Where(x => x.id == Konstante.idPrikazanogPrijatelja).Select(x => x.likes).LastOrDefault(), out brojLajkovaInt);
		
		brojLajkovaInt++;
		
		brojLajkovaText.text=brojLajkovaInt.ToString();
		
		// Every entry with this id gets the new count, which keeps duplicate entries equal;
		// nothing is sent to the server here.
		for (int i = 0; i < Konstante.listaSkorova.Count; i++)
        {
            if (Konstante.listaSkorova[i].id == Konstante.idPrikazanogPrijatelja)
            {
                Konstante.listaSkorova[i].likes = brojLajkovaInt.ToString();
            }
        }
		
		ugasiKlik=true;
		PodesiDugmice();
	}
	
	
		/// <summary>
		/// Mirror of Lajkovao for the dislike count. It writes the same vremeZadnjeLajka key, so
		/// liking and disliking share one lock.
		/// </summary>
		private void Dislajkovao()
	{
		// polje u kome cuva sebi da ne bi mogao 24h da lajkuje opet
		PlayerPrefs.SetString("vremeZadnjeLajka" + Konstante.idPrikazanogPrijatelja.ToString(), System.DateTime.Now.ToBinary().ToString());
		
		int brojDislajkovaInt;
		int.TryParse(Konstante.listaSkorova.Where(x => x.id == Konstante.idPrikazanogPrijatelja).Select(x => x.dislikes).LastOrDefault(), out brojDislajkovaInt);
		
		brojDislajkovaInt++;
		
		brojDislajkovaText.text=brojDislajkovaInt.ToString();
		
		
		for (int i = 0; i < Konstante.listaSkorova.Count; i++)
        {
            if (Konstante.listaSkorova[i].id == Konstante.idPrikazanogPrijatelja)
            {
                Konstante.listaSkorova[i].dislikes = brojDislajkovaInt.ToString();
            }
        }
		ugasiKlik=true;
		PodesiDugmice();
	}
	
	private void PodesiDugmice()
	{
		// The overlay is active exactly when voting is locked.
		neaktivniDugmiciPoz.SetActive(ugasiKlik);
	}
	
	private void PodesiSlikuiLevel(){
		// Fills the level and both vote labels; if several entries share the id the last one wins,
		// and with none the labels keep their previous text.
		foreach (Konstante.PodaciSaFirebase p in Konstante.listaSkorova.Where(x => x.id == Konstante.idPrikazanogPrijatelja))
		{ levelPrikazanog.text = p.level; brojLajkovaText.text = p.likes; brojDislajkovaText.text = p.dislikes; }
	}	
    // anim taster za listanje
    private void AnimacijaDugmeta(string arg, int on)
    {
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
    private String RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hitInfo;
        Ray ray;
        ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hitInfo, 30f))
        {

            return hitInfo.transform.name;
        }

        return String.Empty;
    }

    // 3D MOD
    private String RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hitInfo;
        Ray ray;
        ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hitInfo, 30f))
        {

            return hitInfo.transform.name;
        }

        return String.Empty;
    }
	
	#endregion
	
}
