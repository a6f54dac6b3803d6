using UnityEngine;

//Skripta sluzi za kontrolu svih HUD soba, za uzimanje ID-ja trenutne sobe i UGASI sve HUD sobe.

public class KontrolaEkranaHUD : MonoBehaviour {

    public GameObject[] sobe2D;

    //******* PALJENJE JEDNE SOBE *******
    private void UkljuciSobu(int soba)
    {
        UgasiSveSobe();
        sobe2D[soba].SetActive(true);
    }
    //******* PALJENJE JEDNE SOBE *******
    public void PromeniSobu(int soba)
    {
        UkljuciSobu(soba);
    }

    //******* UGASI SVE SOBE *******
    private void UgasiSveSobe()
    {
        for (int i = 0; i < sobe2D.Length; i++)
        {
            if (sobe2D[i] != null)
            {
                sobe2D[i].SetActive(false);
            }
            
        }
    }

    //******* UGASI SVE HUD SOBE *******
    public void UgasiSve()
    {

        UgasiSveSobe();
    }

}
