using UnityEngine;

//Skripta sluzi za kontrolu svih full screen ekrana, paljenje jednog po ID-ju i UGASI sve ekrane.

public class KontrolaFullScreenEkrana : MonoBehaviour {

    public GameObject[] ekraniFullScreen;

    void Start () {

    }

    public void UkljuciEkran(int ekran)
    {
        ekraniFullScreen[ekran].SetActive(true);

        for(int i=0; i<ekraniFullScreen.Length; i++)
        {
            if(i!=ekran)
            {
                if(ekraniFullScreen[i]!=null)
                {
                     ekraniFullScreen[i].SetActive(false);
                }
            }
        }
    }

    public void UgasiSveEkrane()
    {
        for(int i=0; i<ekraniFullScreen.Length; i++)
        {

            if(ekraniFullScreen[i]!=null)
            {
                ekraniFullScreen[i].SetActive(false);
            }

        }
    }

}
