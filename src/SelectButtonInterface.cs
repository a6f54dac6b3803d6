using UnityEngine;
using UnityEngine.UI;

// Zajednicko dugme za izbor/kupovinu predmeta u Decor i DressUp ekranima:
// pali lice za stanje predmeta, gasi ostala, i upisuje nivo otkljucavanja ili cenu.
public class SelectButtonInterface : MonoBehaviour {

	public enum SelectButtonType
	{
		Selected,
		LockedUntilLevel,
		Timer,
		Select,
		PremiumChestCode,
		PremiumChest7Days,
		InstallGame,
		Premium,
		Buy,
		Diamonds,
		Video
	}

	// Po jedno lice za svako stanje, redom kao u SelectButtonType
	public GameObject[] lica;
	public Text unlockAtLevelText;
	public Text buyPriceText;

	public void Activate(SelectButtonType type)
	{
		// prvo gasi ostala lica, pa pali izabrano: OnEnable lica (tajmer) moze opet da pozove Activate
		for (int i = 0; i < lica.Length; i++)
		{
			if (i != (int)type) lica[i].SetActive(false);
		}
		lica[(int)type].SetActive(true);
	}

	public void SetUnlockAtLevelText(int level)
	{
		unlockAtLevelText.text = level.ToString();
	}

	public void SetBuyPriceText(int price)
	{
		buyPriceText.text = price.ToString();
	}
}
