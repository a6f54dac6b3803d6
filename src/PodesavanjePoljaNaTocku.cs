/*
 * Holds one wheel field's prize and how it looks: each setter changes just one thing, the coin or
 * diamond text, the stored amount, or whether a face is shown, so keeping the flags, amount and
 * faces in step is up to callers.
 */
using UnityEngine;
using UnityEngine.UI;

// Jedno polje tocka srece: sta donosi (novcice ili dijamante), koliko, i lice koje to prikazuje.
public class PodesavanjePoljaNaTocku : MonoBehaviour {

	/// <summary>
	/// Both flags are plain fields, so nothing here stops both or neither from being set.
	/// </summary>
	public bool DobijaNovcice;
	public bool DobijaDijamante;
	public int dobitakZaPolje;

	public GameObject coinPolje;
	public GameObject diamondPolje;
	public Text coinText;
	public Text diamondText;

	public void PodesiVrednostCoin(int vrednost)
	{
		coinText.text = vrednost.ToString();
	}

	public void PodesiVrednostDiamond(int vrednost)
	{
		diamondText.text = vrednost.ToString();
	}

	public void PodesiDobitakZapolje(int dobitak)
	{
		dobitakZaPolje = dobitak;
	}

	public void PodesiStanjeCoinPolja(bool stanje)
	{
		coinPolje.SetActive(stanje);
	}

	public void PodesiStanjeDiamondPolja(bool stanje)
	{
		diamondPolje.SetActive(stanje);
	}
}
