/*
 * Sits on the sprite of a manicure sticker. PodesiPrst tells it which finger the sticker is for;
 * once the sticker is placed in the holder, it puts itself over that finger's nail (the nail mask
 * in front, KontrolaStikera.maskeIspredZaNokte), keeping its own depth.
 */
using UnityEngine;

public class ProracunajSvojuPoziciju : MonoBehaviour
{
	private int prst;

	public void PodesiPrst(int kojiPrst)
	{
		prst = kojiPrst;
	}

	void Start()
	{
		Vector3 nokat = FindObjectOfType<KontrolaStikera>().maskeIspredZaNokte[prst].transform.position;
		transform.position = new Vector3(nokat.x, nokat.y, transform.position.z);
	}
}
