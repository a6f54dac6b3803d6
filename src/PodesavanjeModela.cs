/*
 * Places the character model for a room or activity by copying a position, scale and rotation from
 * Konstante onto three transforms. The room methods pass index 0 for Dnevna, 1 for Kuhinja, 2 for
 * Kupatilo and 3 for Spavaca through the three setters. The activity methods assign their three
 * Konstante values directly.
 */
using UnityEngine;

public class PodesavanjeModela : MonoBehaviour {

	/// <summary>
	/// Position, scale and rotation each go to their own transform, which may be different nodes,
	/// so each setter changes only its own one.
	/// </summary>
	public Transform pozicijaModela;
	public Transform rotacijaModela;
	public Transform velicinaModela;

	public int velModela = 1;

	void Awake () {
	
	}

	public void PodesiModelDnevna(){
		PodesiPozicijuModela(0,velModela);
		PodesiVelicinuModela(0,velModela);
		PodesiRotacijuModela(0,velModela);
	}

	public void PodesiModelKuhinja(){
		PodesiPozicijuModela(1,velModela);
		PodesiVelicinuModela(1,velModela);
		PodesiRotacijuModela(1,velModela);
	}

	public void PodesiModelKupatilo(){
		PodesiPozicijuModela(2,velModela);
		PodesiVelicinuModela(2,velModela);
		PodesiRotacijuModela(2,velModela);
	}

	public void PodesiModelSpavaca(){
		PodesiPozicijuModela (3, velModela);
		PodesiVelicinuModela(3,velModela);
		PodesiRotacijuModela(3,velModela);
	}

	/// <summary>
	/// A room index outside 0 to 3 leaves the transform as it was; the same holds for the other two
	/// setters.
	/// </summary>
	void PodesiPozicijuModela(int soba,int vel){
		if (soba == 0) {
			pozicijaModela.localPosition=Konstante.pozModela1;
		} else if (soba == 1) {
			pozicijaModela.localPosition=Konstante.pozModelaKuh1;
		}else if (soba == 2) {
			pozicijaModela.localPosition=Konstante.pozModelaKup1;
		}else if (soba == 3) {
			pozicijaModela.localPosition=Konstante.pozModelaSpav1;
		}
	}

	void PodesiVelicinuModela(int soba,int vel){
		if (soba == 0) {
			velicinaModela.localScale=Konstante.velModela1;
		} else if (soba == 1) {
			velicinaModela.localScale=Konstante.velModelaKuh1;
		}else if (soba == 2) {
			velicinaModela.localScale=Konstante.velModelaKup1;
		}else if (soba == 3) {
			velicinaModela.localScale=Konstante.velModelaSpav1;
		}
	}

	/// <summary>
	/// This sets the world rotation, unlike the local position and scale, so a rotated parent does
	/// not add to it.
	/// </summary>
	void PodesiRotacijuModela(int soba,int vel){
		if (soba == 0) {
			rotacijaModela.eulerAngles=Konstante.rotModela1;
		} else if (soba == 1) {
			rotacijaModela.eulerAngles=Konstante.rotModelaKuh1;
		}else if (soba == 2) {
			rotacijaModela.eulerAngles=Konstante.rotModelaKup1;
		}else if (soba == 3) {
			rotacijaModela.eulerAngles=Konstante.rotModelaSpav1;
		}
	}

	/// <summary>
	/// The activity poses skip the room index and set all three values at once, in the same order
	/// as the room methods.
	/// </summary>
	public void PodesiModelZaDressUp(){
		pozicijaModela.localPosition=Konstante.pozModelauDressUp;
		velicinaModela.localScale=Konstante.velModelaDressUp;
		rotacijaModela.eulerAngles=Konstante.rotModelaDressUp;
	}
	
	public void PodesiModelTusiranje(){
		pozicijaModela.localPosition=Konstante.pozModelaTusiranje1;
		velicinaModela.localScale=Konstante.velModelaTusiranje1;
		rotacijaModela.eulerAngles=Konstante.rotModelaTusiranje1;
	}
	
	public void PodesiModelPranjeZuba(){
		pozicijaModela.localPosition=Konstante.pozModelaPranjeZuba1;
		velicinaModela.localScale=Konstante.velModelaPranjeZuba1;
		rotacijaModela.eulerAngles=Konstante.rotModelaPranjeZuba1;
	}

	public void PodesiModelPhotoSesion(){
		pozicijaModela.localPosition=Konstante.pozModelauPhoto;
		velicinaModela.localScale=Konstante.velModelaPhoto;
		rotacijaModela.eulerAngles=Konstante.rotModelaPhoto;
	}

	public void PodesiModelPhotoSesionUdaljena(){
		pozicijaModela.localPosition=Konstante.pozModelauPhotoUdaljena;
		velicinaModela.localScale=Konstante.velModelaPhotoUdaljena;
		rotacijaModela.eulerAngles=Konstante.rotModelaPhotoUdaljena;
	}
	
}
