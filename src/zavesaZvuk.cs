/*
 * Loops sound entry 113 while enabled unless a dialog is open; stops it when disabled.
 */
using UnityEngine;

public class zavesaZvuk : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
		if ((!Konstante.dialogActive) && (!Konstante.dialogOverDialogActive)) {
		KontrolaZvuka.kontrolaZvuka.PustiLoop (113);
		}
	}

	void OnDisable()
	{
		KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk (113);
	}

}
