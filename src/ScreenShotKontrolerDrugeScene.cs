/*
 * ScreenShotKontroler for the scenes outside the main one. Slikaj takes the photo the same way
 * (buttons hidden, the next free "Photo0<n>.png", watermark and gallery refresh through
 * Komunikacija) and then opens this scene's share screen (ShareSlikeEkranDrugeScene), which
 * UgasiShareEkran closes.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class ScreenShotKontrolerDrugeScene : MonoBehaviour
{
	public GameObject shareEkran;
	public GameObject[] DugmiciZagasenje;

	bool mozeSlika = true;

	void Start()
	{
		if (!Directory.Exists(Application.persistentDataPath + "/MyTalkingKimmy"))
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/MyTalkingKimmy");
		}
	}

	public void Slikaj()
	{
		if (mozeSlika)
		{
			mozeSlika = false;
			StartCoroutine("ScreenShot");
		}
	}

	IEnumerator ScreenShot()
	{
		yield return new WaitForEndOfFrame();
		PrikaziDugmice(false);

		int brojka = PlayerPrefs.GetInt("brojka", 0) + 1;
		while (File.Exists(Application.persistentDataPath + "/MyTalkingKimmy/Photo0" + brojka.ToString() + ".png"))
		{
			brojka++;
		}
		PlayerPrefs.SetInt("brojka", brojka);
		string put = Application.persistentDataPath + "/MyTalkingKimmy/Photo0" + brojka.ToString() + ".png";
		yield return new WaitForFixedUpdate();

		Application.CaptureScreenshot("/MyTalkingKimmy/Photo0" + brojka.ToString() + ".png", 1);
		while (!File.Exists(put))
		{
			yield return null;
		}
		yield return new WaitForSeconds(0.3f);

		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().AddWatermark(put);
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OsveziGaleriju(put);
		}

		PrikaziDugmice(true);
		mozeSlika = true;
		shareEkran.SetActive(true);
	}

	void PrikaziDugmice(bool prikazi)
	{
		for (int i = 0; i < DugmiciZagasenje.Length; i++)
		{
			if (DugmiciZagasenje[i] != null)
			{
				DugmiciZagasenje[i].SetActive(prikazi);
			}
		}
	}

	public void UgasiShareEkran(string arg)
	{
		shareEkran.SetActive(false);
	}
}
