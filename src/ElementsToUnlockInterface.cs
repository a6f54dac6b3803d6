/*
 * Shows exactly one icon from the set, chosen by index, and writes the item's name beside it.
 */
using UnityEngine;

using UnityEngine.UI;
public class ElementsToUnlockInterface : MonoBehaviour {
	public GameObject[] icons;
	public Text textt;
	public void SetElement(int iconIndex,string elementName)
	{
		
		for(int i=0;i<icons.Length;i++)
		{
			icons[i].SetActive(false);
		}
		icons[iconIndex].SetActive (true);
		textt.text = elementName;
	}
}
