/*
 * Counts particle hits on a foam object. From the tenth hit on, it plays the reverse foam
 * animation and destroys the object 0.1 seconds later.
 */
using UnityEngine;
using System.Collections;

public class proveraKolizijePena : MonoBehaviour {

	private int brojKolizija;

	// Use this for initialization
	void Start () {
	
	}

	void OnParticleCollision(GameObject other) 
	{
		brojKolizija++;

		if(brojKolizija >= 10)
		{
			gameObject.GetComponent<Animation>().Play("PenaReverse");
				
			StartCoroutine("UnistiObjekat");
		}

	}

	IEnumerator UnistiObjekat()
	{
		yield return new WaitForSeconds (0.1f);
		Destroy(gameObject);
	}

}
