/*
 * The share screen of the scenes outside the main one (ShareSlikeEkranDrugeScene, the photo browser):
 * UgasiShareEkran closes it. The photos it shows are the ones ScreenShotKontroler took in the main scene.
 */
using UnityEngine;

public class ScreenShotKontrolerDrugeScene : MonoBehaviour
{
	public GameObject shareEkran;

	public void UgasiShareEkran(string arg)
	{
		shareEkran.SetActive(false);
	}
}
