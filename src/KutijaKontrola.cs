/*
 * Drives the box Animator through a timed loop on the integer parameter BrojAnimacijeKutija. The
 * loop runs 1, then idle 0 after 1.33 s, then a random shake value two seconds later, then idle
 * again, and repeats while enabled. A click sets 5 and rejoins the loop at idle.
 */
using UnityEngine;

public class KutijaKontrola : MonoBehaviour {//14112017

	void OnEnable(){
		PoklonPaoNaZemlju ();
	}

	void OnDisable(){
		CancelInvoke ();
	}

	public void PoklonPaoNaZemlju(){
		GetComponent<Animator>().SetInteger("BrojAnimacijeKutija", 1);
		Invoke ("VratiSeUIdle", 1.33f);
	}

	public void VratiSeUIdle(){//ovo je ista kao vracanje u idle prepravljeno da izvuce malo poklon
		GetComponent<Animator>().SetInteger("BrojAnimacijeKutija", 0);
		Invoke ("Shake", 2f);
	}
	
	public void Shake(){
		// Random.Range with int bounds excludes the maximum, so the value is 2, 3 or 4.
		int random = Random.Range (2, 5);
		GetComponent<Animator>().SetInteger("BrojAnimacijeKutija", random);
		Invoke ("VratiSeUIdle", 1.33f);
	}

	public void KliknuoNaKutiju(){
		GetComponent<Animator>().SetInteger("BrojAnimacijeKutija", 5);
		// Cancels every pending Shake or VratiSeUIdle call first, so only one timer chain
		// continues after the click.
		CancelInvoke ();
		Invoke ("VratiSeUIdle", 1.33f);
	}
}
