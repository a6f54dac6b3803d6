/*
 * The manicure scene's menu. Each StanjaManikir has its menu in meniji; PodesiExterno shows that
 * one and hides the rest. The sticker panel (KontrolaStikera, a child of this object) reports
 * UpalioStikere when it opens. The tutorial runs on the first manicure, until its stickers are
 * done ("tutorijalManikir").
 */
using UnityEngine;

public class MainMenuManikir : MonoBehaviour
{
	public static bool tutorijalManikirAktivan;

	public GameObject[] meniji;

	void Awake()
	{
		tutorijalManikirAktivan = !PlayerPrefs.HasKey("tutorijalManikir");
	}

	public void UpalioStikere()
	{
		PodesiExterno(StanjaManikir.Stikeri);
	}

	public void PodesiExterno(StanjaManikir stanje)
	{
		for (int i = 0; i < meniji.Length; i++)
		{
			meniji[i].SetActive(i == (int)stanje);
		}
		if (stanje == StanjaManikir.StikeriOdaljeno && tutorijalManikirAktivan)
		{
			tutorijalManikirAktivan = false;
			PlayerPrefs.SetString("tutorijalManikir", "sss");
		}
	}
}
