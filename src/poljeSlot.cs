using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Displays one save slot: it switches between the filled and empty panels and shows
/// caller-supplied text in its five fields.
/// </summary>
public class poljeSlot : MonoBehaviour
{
	public GameObject punPolje;
    public GameObject praznoPolje;

	public  Text deviceName;
	public  Text levelTxt;
	public  Text coinsTxt;
	public  Text diamondsTxt;
	public  Text dateTxt;
	
	public void PodesiStanjeSlota( bool punSlot)
	{
    // The two panels are always set opposite to each other, so exactly one shows.
    punPolje.SetActive(punSlot);
    praznoPolje.SetActive(!punSlot);

	}
	public void DeviceName(string arg)
	{
	deviceName.text=arg;
	}

	public void LevelText(string arg)
	{
	levelTxt.text=arg;
	}

	public void CoinsText(string arg)
	{
	coinsTxt.text=arg;
	}

	public void DiamondsText(string arg)
	{
	diamondsTxt.text=arg;
	}

	public void DateText(string arg)
	{
	dateTxt.text=arg;
	}


}
