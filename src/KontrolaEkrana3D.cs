/*
 * Switches which 3D room object is active. PromeniSobu first deactivates every entry of sobe3D,
 * then turns one on by id and shows or hides the shared sve3D root to suit it. UgasiSve hides
 * every room and the root together.
 */
using UnityEngine;

//Skripta sluzi za kontrolu svih 3D soba, za uzimanje ID-ja trenutne sobe i UGASI sve 3D sobe.

public class KontrolaEkrana3D : MonoBehaviour {

    public GameObject[] sobe3D;
    public GameObject sve3D;

    void Start () {
		
	}

    //******* PALJENJE JEDNE SOBE *******
    private void UkljuciSobu(int soba)
    {
        UgasiSveSobe();

        // Ids 4 to 7 map to sobe3D[0] to sobe3D[3] with sve3D hidden, so soba 6 turns on
        // sobe3D[2]; any other id indexes sobe3D directly with sve3D shown.
        if (soba == 4)
        {
            sve3D.SetActive(false);
            if (sobe3D[0] != null)
            {
                sobe3D[0].SetActive(true);
            }
        } else if (soba == 5) {
            sve3D.SetActive(false);
            if (sobe3D[1] != null) {
                sobe3D[1].SetActive (true);
            }
        } else if (soba == 6) {
            sve3D.SetActive(false);
            if (sobe3D[2] != null) {
                sobe3D[2].SetActive (true);
            } 
        } else if (soba == 7) {
            sve3D.SetActive(false);
            if (sobe3D[3] != null) {
                sobe3D[3].SetActive (true);
            }       
        } else {
            sve3D.SetActive (true);
            if (sobe3D [soba] != null) {
                sobe3D [soba].SetActive (true);
            }
        }
           
    }
    //******* PALJENJE JEDNE SOBE *******
    public void PromeniSobu(int soba)
    {
        UkljuciSobu(soba);
    }

    //******* UGASI SVE SOBE *******
    private void UgasiSveSobe()
    {
        // Empty array slots are skipped, so only assigned rooms are deactivated.
        for (int i = 0; i < sobe3D.Length; i++)
        {
            if (sobe3D[i] != null)
            {
                sobe3D[i].SetActive(false);
            }
            
        }
    }

    //******* UGASI SVE  3D SOBE *******
    public void UgasiSve()
    {
        UgasiSveSobe(); 
        sve3D.SetActive(false);
    }
    
    public void UgasiSveSpecijal(int kojuSobu)
    {
        // sve3D is switched off and then on before the rooms are reset; kojuSobu indexes sobe3D
        // directly, without the 4 to 7 mapping.
        sve3D.SetActive(false);
        sve3D.SetActive(true);
        UgasiSveSobe();
        sobe3D[kojuSobu].SetActive(true);
    }
}
