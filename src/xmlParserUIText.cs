using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using ArabicSupport;

// Tekstovi interfejsa na ovom objektu: kad se upali i na PromeniJezik() ucitava
// Lokalizacija/Interfejs/<jezik> i u svaki Text sa liste upisuje tekst sa njegovim xmlIndex-om,
// sa fontom za taj jezik; arapski se sredjuje ArabicFixer-om.
public class xmlParserUIText : MonoBehaviour {

	public Font specijalniFont;
	public Font StandardFont;
	public Font thaiFont;

	[System.Serializable]
	public class Texts
	{
		public Transform textTransform;
		public int xmlIndex;
	}

	public Texts[] texts = new Texts[0];

	void OnEnable()
	{
		PromeniJezik();
	}

	public void PromeniJezik()
	{
		string trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
		TextAsset aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/" + trenutniJezik);

		XmlDocument xmldoc = new XmlDocument();
		xmldoc.LoadXml(aset.ToString());
		XmlNode xmlnode = xmldoc.FirstChild;

		Font font = specijalniFont;
		if (trenutniJezik == "Tajlandski")
		{
			font = thaiFont;
		}
		else if (trenutniJezik == "Arapski" || trenutniJezik == "Japanski" || trenutniJezik == "Kineski" || trenutniJezik == "Koreanski" || trenutniJezik == "Ruski" || trenutniJezik == "Vijetnamski")
		{
			font = StandardFont;
		}

		for (int i = 0; i < texts.Length; i++)
		{
			Text tekst = texts[i].textTransform.GetComponent<Text>();
			tekst.font = font;
			tekst.text = xmlnode.ChildNodes[texts[i].xmlIndex].InnerText;
			if (trenutniJezik == "Arapski")
			{
				tekst.text = ArabicFixer.Fix(tekst.text);
			}
		}
	}
}
