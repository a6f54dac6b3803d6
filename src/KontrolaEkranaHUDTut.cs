/*
 * Activates only the HUD panel at the given index of sobe2D and deactivates the rest; an index
 * outside the array leaves every panel off.
 */
using UnityEngine;

public class KontrolaEkranaHUDTut : MonoBehaviour {
	public GameObject[] sobe2D;
	
	void UkljuciSobu(int soba) {
		for (int i = 0; i < sobe2D.Length; i++) {
			if (soba == i) {
				sobe2D[i].SetActive(true);
			}
			else {
				sobe2D[i].SetActive(false);
			}
		}
	}
	public void PromeniSobu(int soba) {
		UkljuciSobu(soba);
	}
	void UgasiSveSobe() {
		for (int i = 0; i < sobe2D.Length; i++) {
				sobe2D[i].SetActive(false);
		}
	}

	public void UgasiSve() {
		UgasiSveSobe();
	}
}
