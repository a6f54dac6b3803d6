/*
 * Passes a public call straight to KutijaKontrola.PoklonPaoNaZemlju, which restarts the box's
 * animation loop.
 */
using UnityEngine;

public class AnimacijaSanta : MonoBehaviour {//14112017
    #region Public Exposed -> These Fields Set from Editor
    public KutijaKontrola kutija;
    #endregion

    public void PaoPoklon(){
		kutija.PoklonPaoNaZemlju ();
	}
}
