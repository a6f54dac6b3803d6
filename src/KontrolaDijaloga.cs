using UnityEngine;

//Skripta sluzi za kontrolu dijaloga, UGASI sve i paljenje jednog po ID-ju.
public class KontrolaDijaloga : MonoBehaviour {

    public KontrolaAnimacija animacije;
    public GameObject[] dijaloziSvi;
    public GameObject sve3D;

    //******* PALJENJE DIJALOGA *******
    public void PrikaziDijalog(int dijalog)
    {
        for (int i = 0; i < dijaloziSvi.Length; i++)
        {
            if (dijaloziSvi[i] != null)
            {
                dijaloziSvi[i].SetActive(false);
            }
        }
        
        if (dijaloziSvi[dijalog] != null)
        {
            dijaloziSvi[dijalog].SetActive(true);
        }
    }

    public void PrikaziDijalogPrekoDijaloga(int dijalog)
    {
        if (dijaloziSvi[dijalog] != null)
        {
            dijaloziSvi[dijalog].SetActive(true);
        }
        else
        {
            Debug.Log("***** NIJE PREVUCEN DIJALOG ******");
        }
        

    }
    //******* UGASI SVE DIJALOGE *******
    public void UgasiDijaloge()
    {
        for (int i = 0; i < dijaloziSvi.Length; i++)
        {
            if (dijaloziSvi[i] != null)
            {
                dijaloziSvi[i].SetActive(false);
            }         
        }

		Time.timeScale = 1f;

		// Ako je 3D model soba aktivan, pusti idle animaciju
		// ili loop spavanja ako avatar spava
		if(sve3D.activeInHierarchy)
		{
            if (!Konstante.spavaAvatar)
            {
                animacije.PustiIdle("gasenjeDijaloga");
            }
            else
            {
                // AKO JE SPIC - PUSTI SPAVAJ!!!
                KontrolaZvuka.kontrolaZvuka.PustiLoop(98);              //BR-MA LOOP SLEEP
            }
		}
    }

    //BEZ PUSTANJA ANIMACIJA - KORISNIK I DALJE PRICA SA ARISOM

    public void UgasiDijalogeBezPustanjaAnimacije()
    {
        for (int i = 0; i < dijaloziSvi.Length; i++)
        {
            if (dijaloziSvi[i] != null)
            {
                dijaloziSvi[i].SetActive(false);
            }
        }
    }
    //****** PROVERA DA LI JE DIJALOG ID-JA AKTIVAN
    public bool ProveriDaliJeDijalogAktivan(int arg)
    {
        if (dijaloziSvi[arg] != null)
        {
            if (dijaloziSvi[arg].activeInHierarchy)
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
    //**** UGASI DIJALOG ID-a
    public void UgasiDijalog(int arg)
    {
        if (dijaloziSvi[arg] != null)
        {
            dijaloziSvi[arg].SetActive(false);
        }
    }
}
