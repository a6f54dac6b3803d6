/*
 * Shows one 3D room at a time: switching hides every entry of sobe3D, activates the parent sve3D
 * and then the chosen index, skipping null entries; UgasiSve hides the rooms and the parent.
 */
using UnityEngine;

public class KontrolaEkrana3DTut : MonoBehaviour {
	public GameObject[] sobe3D;
	public GameObject sve3D;
	void Start() {
	}
	void UkljuciSobu(int soba) {
		UgasiSveSobe();
		sve3D.SetActive(true);
		if (sobe3D[soba] != null) {
			sobe3D[soba].SetActive(true);
		}
	}
	public void PromeniSobu(int soba) {
		UkljuciSobu(soba);
	}
	void UgasiSveSobe() {
		for (int i = 0; i < sobe3D.Length; i++) {
			if (sobe3D[i] != null) {
				sobe3D[i].SetActive(false);
			}
		}
	}
	public void UgasiSve() {
		UgasiSveSobe();
		sve3D.SetActive(false);
	}
}
