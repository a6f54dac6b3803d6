/*
 * Lays out a dialog of adjustable height, in the editor as well, by moving its top and bottom
 * parts and stretching its middle parts when visinaDijaloga changes and pomeraj is set.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PodesiVelicinuDijaloga : MonoBehaviour {

	public Transform gore;
	public Transform dole;
	public Transform sredinaCrveno;
	public Transform sredinaOkvir;
	public float visinaDijaloga;
	float prethodnaVisina;

	public bool pomeraj;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// prethodnaVisina updates even when pomeraj is off, so turning pomeraj on later applies
		// nothing until the height changes again.
		if (visinaDijaloga != prethodnaVisina) {
			prethodnaVisina = visinaDijaloga;
			if (pomeraj) {
				PodesiVisinu(visinaDijaloga);
			}
		}
	}

	/// <summary>
	/// With height 1, the top sits at 0.511 and the bottom at -0.476, the red middle scales to 2
	/// and the frame to 2.34.
	/// </summary>
	public void PodesiVisinu(float visinaDijaloga){
		gore.localPosition = new Vector3(0, visinaDijaloga - 0.489f, 0);
		dole.localPosition = new Vector3(0, -visinaDijaloga + 0.524f, 0);
		sredinaCrveno.localScale = new Vector3(1, visinaDijaloga * 2f, 1);
		sredinaOkvir.localScale = new Vector3(1, visinaDijaloga * 1.34f + 1f, 1);
	}
}
