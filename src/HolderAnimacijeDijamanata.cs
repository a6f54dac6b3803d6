/*
 * Shows each child in turn, one every 0.15 seconds, then waits another 0.5 seconds and deactivates
 * its own object.
 */
using UnityEngine;
using System.Collections;

public class HolderAnimacijeDijamanata : MonoBehaviour {

	void OnEnable ()
	{
		StartCoroutine ("PaliGasiObjekte");
	}
	
	IEnumerator PaliGasiObjekte()
	{
		for (var i = 0; i < transform.childCount; i ++)
		{
			transform.GetChild(i).gameObject.SetActive(true);
			yield return new WaitForSeconds(0.15f);
		}
		
		yield return new WaitForSeconds(0.5f);
		gameObject.SetActive(false);
	}
}
