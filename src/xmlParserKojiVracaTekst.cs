using UnityEngine;
using System.Xml;
using ArabicSupport;

// Vraca tekst interfejsa sa rednim brojem arg iz Lokalizacija/Interfejs/<jezik> (jezik iz PlayerPrefs "jezik"),
// sa ArabicFixer-om za arapski ili bez njega, za one koji u tekst jos nesto ubacuju pa ga posle sami srede.
public class xmlParserKojiVracaTekst : MonoBehaviour {

	TextAsset aset;

	public string VratiMiTekstInterfejs(int arg)
	{
		string tekst = VratiMiTekstInterfaceBezArabicFixera(arg);

		if (PlayerPrefs.GetString("jezik", "Engleski") == "Arapski")
		{
			tekst = PrimeniArabicFixer(tekst);
		}
		return tekst;
	}

	public string VratiMiTekstInterfaceBezArabicFixera(int arg)
	{
		aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/" + PlayerPrefs.GetString("jezik", "Engleski"));

		XmlDocument xml = new XmlDocument();
		xml.LoadXml(aset.ToString());
		XmlNode root = xml.FirstChild;

		return root.ChildNodes[arg].InnerText;
	}

	public string PrimeniArabicFixer(string tekst)
	{
		return ArabicFixer.Fix(tekst);
	}
}
