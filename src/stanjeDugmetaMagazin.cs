/*
 * Shows exactly one of the dugme objects, hiding all others, and writes a single price into every
 * valuesTxt label.
 */
using UnityEngine;
using UnityEngine.UI;
public class stanjeDugmetaMagazin : MonoBehaviour {
	public GameObject[] dugme;
	public Text[] valuesTxt;

	public void UpaliDugme(int arg){
		for(int i=0;i<dugme.Length;i++){
			dugme[i].SetActive(false);
		}
		dugme [arg].SetActive (true);
	}

	public void PodesiCene(int arg){
		for (int i = 0; i < valuesTxt.Length; i++) {
			valuesTxt[i].text=arg.ToString();
		}
	}
}
