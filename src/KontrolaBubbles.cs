using UnityEngine;
using UnityEngine.UI;

// Oblacici iznad ljubimca: bubbles su njegove potrebe, a bubblesZaSpavacu eksterni oblacici u spavacoj
// sobi (SpavacaSoba: 0-3 igre koje nisu instalirane, 4 nativna reklama). Pali se jedan po jedan.
public class KontrolaBubbles : MonoBehaviour {

	public GameObject[] bubbles;
	public GameObject[] bubblesZaSpavacu;

	[Header("NativeAd")]
	public Text titleTXT;
	public Text callToActionTXT;
	public Text descriptionTXT;

	public void UpaliBubble(int arg)
	{
		bubbles[arg].SetActive(true);
	}

	public void UgasiSveBubbles()
	{
		for (int i = 0; i < bubbles.Length; i++)
		{
			bubbles[i].SetActive(false);
		}
	}

	public void UpaliBubbleZaSpavacu(int arg)
	{
		if (arg == 4)
		{
			titleTXT.text = Konstante.adtitle;
			callToActionTXT.text = Konstante.adCalltoAction;
			descriptionTXT.text = Konstante.adDescription;
		}
		bubblesZaSpavacu[arg].SetActive(true);
		Konstante.aktivanBubble = true;
	}

	public void UgasiSveBubblesZaSpavacu()
	{
		for (int i = 0; i < bubblesZaSpavacu.Length; i++)
		{
			bubblesZaSpavacu[i].SetActive(false);
		}
		Konstante.aktivanBubble = false;
	}

	public bool AktivanNekiEksterniBubble()
	{
		for (int i = 0; i < bubblesZaSpavacu.Length; i++)
		{
			if (bubblesZaSpavacu[i].activeInHierarchy)
			{
				return true;
			}
		}
		return false;
	}
}
