/*
 * One tile of the mini-games grid. MiniGamesScreenController calls its setters to fill the icon,
 * name and install text. They also switch the tile between the Play/Download pair and the
 * native-ad set of Install plus two ad-choice objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class PoljeMiniGames : MonoBehaviour {//15052016
	#region Public Exposed -> These Fields Set from Editor
	public Image ikonica;
	public Text gameNameTXT;

	public GameObject dugmeHolder;
	public GameObject dugmePlay;
	public GameObject dugmeDownload;
	public GameObject dugmeInstal;
	public GameObject adChoice;
	public GameObject adChoice2;
	public Text installText;

	public Font fontZaNativeAd;
	#endregion

	public void PodesiIkonicu(string arg){
		// Loads a sprite from the Resources folder MiniIgreIkonice by name.
		ikonica.overrideSprite = Resources.Load<Sprite>("MiniIgreIkonice/" + arg);
	}

	public void PodesiSlikuZaNativeAd(string arg){
		byte[] fileData;
		string filePath = arg;
		// A missing file leaves the icon unchanged. LoadImage resizes the 128x128 texture to the
		// image's real size, and the sprite covers the whole texture with a centered pivot.
		if (System.IO.File.Exists (filePath)) {
			fileData = System.IO.File.ReadAllBytes (filePath);
			Texture2D tex2D = new Texture2D (128, 128);
			tex2D.LoadImage (fileData);
			ikonica.sprite = Sprite.Create (tex2D, new Rect (0, 0, tex2D.width, tex2D.height), new Vector2 (0.5f, 0.5f));
		}
	}

	public void PodesiImeIgre(string arg, bool nativeAd){
		if(nativeAd){
			gameNameTXT.font = fontZaNativeAd;
		}
		gameNameTXT.text = arg;
	}

	public void PodesiImeDugmeta(string arg){
		dugmeHolder.name = arg;
	}

	/// <summary>
	/// Exactly one of Play and Download is visible, and all native-ad controls are hidden.
	/// </summary>
	public void PodesiPlayDowloadDugme(bool playUpaljeno){
		dugmePlay.SetActive (playUpaljeno);
		dugmeDownload.SetActive (!playUpaljeno);
		dugmeInstal.SetActive (false);
		adChoice.SetActive (false);
		adChoice2.SetActive (false);
	}

	public void UpaliDugmeZaNativeAd(){
		dugmePlay.SetActive (false);
		dugmeDownload.SetActive (false);
		dugmeInstal.SetActive (true);
		adChoice.SetActive (true);
		adChoice2.SetActive (true);
	}

	public void PodesiTekstZaNativeInstall(string arg){
		installText.font = fontZaNativeAd; 
		installText.text = arg;
	}
}
