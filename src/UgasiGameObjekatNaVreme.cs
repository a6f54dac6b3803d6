/*
 * Sets Konstante.aktivanBubble on enable, then after vreme seconds clears it and deactivates the
 * object; an earlier disable also clears it.
 */
using UnityEngine;
using System.Collections;

public class UgasiGameObjekatNaVreme : MonoBehaviour {

	public float vreme=1;
	void OnEnable () {
		Konstante.aktivanBubble = true;
		StartCoroutine ("Ugasi");
	}
	
	IEnumerator  Ugasi()
	{
		yield return new WaitForSeconds(vreme);

		Konstante.aktivanBubble = false;
		this.gameObject.SetActive(false);
	}

	void OnDisable()
	{
		Konstante.aktivanBubble = false;
	}
}
