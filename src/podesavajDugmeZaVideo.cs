using UnityEngine;
using System.Collections;

public class podesavajDugmeZaVideo : MonoBehaviour {

public GameObject videoDugme;

public bool spavacaSoba;


	/// <summary>
	/// Shows the video-ad button while Konstante.imaVideoReklame is true, polling for about 7
	/// seconds after enable. Komunikacija is asked to check for video ads at 0, 3 and 6 seconds,
	/// and the flag is reread at 0, 1, 4 and 7 seconds. With spavacaSoba set, checking starts only
	/// through AktivirajProveru. StavljenDaSpava stops the coroutine and hides the button.
	/// </summary>
	void OnEnable () {

		if(!spavacaSoba)
		{
		StartCoroutine("ProveriZaKovceg");
		}
	}
	
public void StavljenDaSpava()
{
	// The coroutine was started by name, so stopping it by the same name works.
	StopCoroutine("ProveriZaKovceg"); 
	videoDugme.SetActive(false);  
}

public void AktivirajProveru()
{
	StartCoroutine("ProveriZaKovceg"); 
}

IEnumerator ProveriZaKovceg(){

		if (Konstante.imaVideoReklame)
			videoDugme.SetActive (true);
		else
			videoDugme.SetActive (false);

   if(GameObject.Find("Komunikacija") != null)   
  	GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriVideoReklame("ostalo");

	 
	yield return new WaitForSeconds(1f);
	if (Konstante.imaVideoReklame)
			videoDugme.SetActive (true);
		else
			videoDugme.SetActive (false);

	yield return new WaitForSeconds(2f);
		if(GameObject.Find("Komunikacija") != null)   
  	GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriVideoReklame("ostalo");
	
	yield return new WaitForSeconds(1f);
	if (Konstante.imaVideoReklame)
			videoDugme.SetActive (true);
		else
			videoDugme.SetActive (false);

	yield return new WaitForSeconds(2f);
		if(GameObject.Find("Komunikacija") != null)   
  	GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriVideoReklame("ostalo");


	
	yield return new WaitForSeconds(1f);
	if (Konstante.imaVideoReklame)
			videoDugme.SetActive (true);
		else
			videoDugme.SetActive (false);
}



}
