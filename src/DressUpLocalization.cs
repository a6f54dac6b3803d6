/*
 * Looks up localized item text by index. Each call reads the language from PlayerPrefs key "jezik"
 * (default "Engleski"), loads Resources/Lokalizacija/Items/<language> as XML and takes child
 * number arg under the document's first node. VratiMiTekst returns that child's inner text,
 * VratiMiTekstBezEntera also flattens its newlines, and VratiVelicinu returns its first attribute
 * as a float.
 */
using UnityEngine;
using System.Xml;

public class DressUpLocalization : MonoBehaviour
{

	private TextAsset aset;

	public string VratiMiTekst (int	 arg)
	{
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");
		aset = (TextAsset)Resources.Load ("Lokalizacija/Items/" + jezik);

		XmlDocument xmlQuery = new XmlDocument ();
		// A null resolver keeps the parser from fetching any external resources the XML refers to.
		xmlQuery.XmlResolver = null;
		xmlQuery.LoadXml (aset.ToString ());

		XmlNode lokalizacija;
		string kolekcija;


		lokalizacija = xmlQuery.FirstChild;
		kolekcija = lokalizacija.ChildNodes [arg].InnerText;
        if (jezik == "Arapski")
        {
            kolekcija = ArabicSupport.ArabicFixer.Fix(kolekcija);
        }
		return kolekcija;
	}

	public string VratiMiTekstBezEntera (int arg)
	{
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");
		aset = (TextAsset)Resources.Load ("Lokalizacija/Items/" + jezik);

		XmlDocument xmlQuery = new XmlDocument ();
		xmlQuery.XmlResolver = null;
		xmlQuery.LoadXml (aset.ToString ());

		XmlNode lokalizacija;
		string kolekcija;


		lokalizacija = xmlQuery.FirstChild;
		kolekcija = lokalizacija.ChildNodes [arg].InnerText;
        if (jezik == "Arapski")
        {
            kolekcija = ArabicSupport.ArabicFixer.Fix(kolekcija);
        }
        // Newlines are replaced after the Arabic fix, so an entry "A\nB" comes back as "A B".
        kolekcija = kolekcija.Replace("\n"," ");
		return kolekcija;
	}

	public float  VratiVelicinu (int arg)
	{
		float kolekcija = 1f;
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");
		aset = (TextAsset)Resources.Load ("Lokalizacija/Items/" + jezik);

		XmlDocument xmlQuery = new XmlDocument ();
		xmlQuery.XmlResolver = null;
		xmlQuery.LoadXml (aset.ToString ());

		XmlNode lokalizacija;

	
		lokalizacija = xmlQuery.FirstChild;
		// Invariant culture makes "1.5" parse as 1.5 even on devices whose locale uses a comma as
		// the decimal separator.
		kolekcija = float.Parse(lokalizacija.ChildNodes [arg].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
		string kolek = lokalizacija.ChildNodes [arg].InnerText;
		Debug.Log ("Tekst je " + (kolek));
		
		return kolekcija;
	}







}
