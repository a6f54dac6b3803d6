/*
 * Loads the XML text file for the language saved under the "jezik" player preference from
 * Resources/Lokalizacija/MiniIgrice/ and writes its entries into the UI Text components listed in
 * the inspector. Each row's xmlIndex picks a child of the XML's first node by position. Start does
 * the first load, and OnEnable reloads only after Start has run and only when the saved language
 * has changed. Fonts are swapped per language, and Arabic text is reshaped with ArabicFixer.
 * VratiMiTekst, VratiMiTekst2 and VratiVelicinu re-read the file on their own for single lookups.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using ArabicSupport;
using Malee;

public class xmlParserUITextMiniGames : MonoBehaviour {

	public Font specijalniFont;
	public Font StandardFont;
	public Font thaiFont;

	int brojPom;
	TextAsset aset;
	bool prviPut;
	/// <summary>
	/// Language names that are also the resource file names; only entry 0 is read here, as the
	/// default when no language has been saved.
	/// </summary>
	string[] ImenaLok = new string[] {
		"Engleski",
		"Francuski",
		"Spanski",
		"Ruski",
		"Portugalski",
		"Nemacki",
		"Arapski",
		"Holandski",
		"Turski",
		"Danski",
		"Italijanski",
		"Vijetnamski",
		"Malezijski",
		"Indonezanski",
		"Tajlandski",
		"Poljski",
		"Srpski",
		"Hrvatski",
		"Kineski",
		"Norveski",
		"Svedski",
		"Japanski",
		"Ceski",
		"Koreanski",
		"Madjarski",
		"Rumunski"
	};

	/// <summary>
	/// One inspector row: the object whose Text component receives the string, and the position of
	/// that string among the XML entries. This class never reads description.
	/// </summary>
	[System.Serializable]
	public class Texts
	{
		public Transform textTransform;
		public int xmlIndex;
		public string description = string.Empty;
		public Texts() { }
	}

	[System.Serializable]
	public class TextElementList : ReorderableArray<Texts> {}
	[Reorderable]
	public TextElementList texts;
	string trenutniJezik = string.Empty;
	/// <summary>
	/// Set only in ProveriLokalizaciju, when a file exists for the saved language; while it is
	/// false, neither Start nor OnEnable loads any text.
	/// </summary>
	bool proveriLokalizaciju= false;
	static string pathToLocalizationFile = "Lokalizacija/MiniIgrice/";

	void Update () {

	}

	void ProveriLokalizaciju() {

		string nazivLokalizacije = PlayerPrefs.GetString("jezik",ImenaLok[0]);
		if(Resources.Load(pathToLocalizationFile+nazivLokalizacije) != null) {proveriLokalizaciju= true;}
	}

	void Start () {

		ProveriLokalizaciju ();

		if (proveriLokalizaciju) {
			PromeniJezik ();
			trenutniJezik = PlayerPrefs.GetString ("jezik", ImenaLok [0]);
			prviPut = true;
		}


	}


	/// <summary>
	/// On the first enable OnEnable runs before Start, so prviPut is still false and Start alone
	/// does the first load. After that, trenutniJezik makes a re-enable reload only when the
	/// language changed, for example from Engleski to Francuski.
	/// </summary>
	void OnEnable () {

		if ( proveriLokalizaciju && trenutniJezik != PlayerPrefs.GetString("jezik",ImenaLok[0])  && prviPut) {
			PromeniJezik();
			trenutniJezik = PlayerPrefs.GetString("jezik",ImenaLok[0]);
		}

	}


	/// <summary>
	/// Returns false for Arapski, Japanski, Kineski, Koreanski, Ruski and Vijetnamski, which then
	/// get StandardFont in PromeniJezik; every other language except Tajlandski gets
	/// specijalniFont.
	/// </summary>
	bool ProveriJezikZaFont(string trenutni) {

		if(trenutni == "Arapski" || trenutni == "Japanski" || trenutni == "Kineski" || trenutni ==  "Koreanski" || trenutni == "Ruski" || trenutni == "Vijetnamski" ) {

			return false;

		} else return true;
	}

	public void PromeniJezik() {

		// This local hides the field of the same name, so the field is updated only by Start and
		// OnEnable after this call returns.
		string trenutniJezik = PlayerPrefs.GetString("jezik",ImenaLok[0]);

	
		Debug.Log("*************************** Jezik je *************************** " + trenutniJezik);
		aset = (TextAsset) Resources.Load(pathToLocalizationFile+trenutniJezik);
				


		XmlDocument xmldoc = new XmlDocument();
		xmldoc.LoadXml(((TextAsset)aset).ToString());
		XmlNode xmlnode = xmldoc.FirstChild;

		// Entries are taken by position, so an xmlIndex of 3 means the fourth child node; an
		// xmlIndex past the last entry throws.
		string[] stringArray = new string[xmldoc.FirstChild.ChildNodes.Count];

		for (int i = 0; i < stringArray.Length; i++) {
			stringArray[i] = xmlnode.ChildNodes[i].InnerText;
		}	

		if(trenutniJezik == "Tajlandski") { PromeniFontZaTai();} 
		else if ( ProveriJezikZaFont(trenutniJezik) ) { VratiSpecijalniFont();} 
		else if( trenutniJezik != "Tajlandski") {
			VartiObicanFont();
		}


		for(int i = 0; i<texts.Length; i++) {
				if ( texts[i] != null ) texts[i].textTransform.GetComponent<Text>().text = stringArray[texts[i].xmlIndex];
		}
		
		// Reshaping runs last, on the text already placed in each component, so each string is
		// fixed once per call.
		if(trenutniJezik == "Arapski") SrediArapskiObicni();
	}

	void PromeniFontZaTai() {
		for(int i=0; i<texts.Length; i++) {
			if ( texts[i] != null ) texts[i].textTransform.GetComponent<Text>().font = thaiFont;
		}
	}
	
	void VartiObicanFont() {
		for(int i=0; i<texts.Length; i++) {
			if ( texts[i] != null ) texts[i].textTransform.GetComponent<Text>().font = StandardFont;
		}
	}

	
	void VratiSpecijalniFont() {

		for(int i=0; i<texts.Length; i++) {
			if ( texts[i] != null ) texts[i].textTransform.GetComponent<Text>().font = specijalniFont;
		}
	}
	
	void SrediArapskiObicni() {
		for(int i=0; i<texts.Length; i++) {
			if ( texts[i] != null ) texts[i].textTransform.GetComponent<Text>().text = ArabicFixer.Fix( texts[i].textTransform.GetComponent<Text>().text);
		}
	}


	/// <summary>
	/// Returns the first attribute of entry arg parsed as a float and only logs the entry's text.
	/// The file is loaded and parsed again on every call.
	/// </summary>
	public float VratiVelicinu(int arg) {
		float velicina = 1f;

		string trenutniJezik = PlayerPrefs.GetString("jezik",ImenaLok[0]);

		aset = (TextAsset) Resources.Load(pathToLocalizationFile+trenutniJezik);

		XmlDocument xmldoc = new XmlDocument();
		xmldoc.LoadXml(((TextAsset)aset).ToString());
		XmlNode xmlnode = xmldoc.FirstChild;

		velicina = float.Parse(xmlnode.ChildNodes[arg].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);

		string pomTekst = xmlnode.ChildNodes[arg].InnerText;
		Debug.Log("Tekst je " + pomTekst);

		return velicina;

	}

	/// <summary>
	/// Returns entry arg for the saved language, reshaped when the language is Arapski; it changes
	/// no component or font.
	/// </summary>
	public string VratiMiTekst(int arg) {

		string trenutniJezik = PlayerPrefs.GetString("jezik",ImenaLok[0]);
		
		aset = (TextAsset) Resources.Load(pathToLocalizationFile+trenutniJezik);
		
		XmlDocument xmldoc = new XmlDocument();
		xmldoc.LoadXml(((TextAsset)aset).ToString());
		XmlNode xmlnode = xmldoc.FirstChild;
		
		string pomTekst = xmlnode.ChildNodes[arg].InnerText;

		if(trenutniJezik == "Arapski") pomTekst = ArabicFixer.Fix(pomTekst);

		return pomTekst;
		
	}

	/// <summary>
	/// Does the same lookup and Arabic reshaping as VratiMiTekst.
	/// </summary>
	public string VratiMiTekst2(int arg) {

		string trenutniJezik = PlayerPrefs.GetString("jezik",ImenaLok[0]);
		
		aset = (TextAsset) Resources.Load(pathToLocalizationFile+trenutniJezik);
		
		XmlDocument xmldoc = new XmlDocument();
		xmldoc.LoadXml(((TextAsset)aset).ToString());
		XmlNode xmlnode = xmldoc.FirstChild;

		string pomTekst = xmlnode.ChildNodes[arg].InnerText;

		if(trenutniJezik == "Arapski") pomTekst = ArabicFixer.Fix(pomTekst);

		return pomTekst;
		
	}
}
