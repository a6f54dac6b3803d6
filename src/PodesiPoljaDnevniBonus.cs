using UnityEngine;

// Jedno polje dnevnog bonusa (jedan dan u nizu): aktivnoStanje je dan ciju nagradu igrac danas uzima
// (DialyRewardEkran prepoznaje klik po imenu "AktivnoStanje"), pokupljenoStanje dan koji je vec uzet.
public class PodesiPoljaDnevniBonus : MonoBehaviour {

	public GameObject aktivnoStanje;
	public GameObject pokupljenoStanje;

	public void PodesiPolje(bool pokupljeno, bool aktivno)
	{
		pokupljenoStanje.SetActive(pokupljeno);
		aktivnoStanje.SetActive(aktivno);
	}

	public bool JesteAktivnoPolje()
	{
		return aktivnoStanje.activeSelf;
	}

	public void UpaliAnimacijuZaNagradu()
	{
		GetComponent<Animator>().SetBool("nagrada", true);
	}

	public void UgasiAnimacijuZaNagradu()
	{
		GetComponent<Animator>().SetBool("nagrada", false);
	}
}
