using UnityEngine;
using System;

public class SatSpavacaSoba : MonoBehaviour {

	public Transform KazaljkaSati;
	public Transform KazaljkaMinuti;
	public Transform KazaljkaSekunde;


	// Use this for initialization
	void Start () {
    	// stavi sve da se vrsi na 1 sekundu
		InvokeRepeating ("PodesiSat",0.1f,1.0f);
	
	}


	void PodesiSat()
	{
		DateTime trenutno = DateTime.Now;

		float sekunde_trenutno = trenutno.Second;
		float minuti_trenutno = trenutno.Minute;
		float sati_trenutno   = trenutno.Hour % 12 ; 
		 

		KazaljkaSati.localRotation   = Quaternion.Euler(0.0f,0.0f,(sati_trenutno*30.0f) + (((minuti_trenutno/60.0f)) * 30.0f));  // 30 deg per sat 
		KazaljkaMinuti.localRotation = Quaternion.Euler(0.0f,0.0f,minuti_trenutno*6.0f); // 6 deg for one minut
		KazaljkaSekunde.localRotation = Quaternion.Euler(0.0f,0.0f,sekunde_trenutno*6.0f); // 6 deg for one second



	}
}
