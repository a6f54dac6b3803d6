/*
 * Loads the interface text file for the language saved under "jezik" from
 * Resources/Lokalizacija/Interfejs/ and writes each entry into the inspector-listed Text
 * components, using each row's xmlIndex as the position among the children of the XML's first
 * node. Beyond choosing a font and reshaping Arabic, it also sets each listed object's scale by
 * language. Start does the first load. OnEnable reloads only after Start has run and the saved
 * language differs from the one last applied. The public lookup methods reload and parse the file
 * on each call.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using ArabicSupport;
using Malee;

public class xmlParserUITextSamoZaLogInFace : MonoBehaviour {

	public Font specijalniFont;
	public Font StandardFont;
	public Font thaiFont;

	int brojPom;
	TextAsset aset;
	bool prviPut;
	/// <summary>
	/// File names of the languages; only entry 0 is used, as the default when nothing is saved.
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
	/// An inspector row that pairs the object holding a Text component with the position of its
	/// string in the XML file; description is not read here.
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
	/// Set only when ProveriLokalizaciju finds a file for the saved language; while it is false, no
	/// text is ever loaded or refreshed.
	/// </summary>
	bool proveriLokalizaciju= false;
	static string pathToLocalizationFile = "Lokalizacija/Interfejs/";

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
	/// Unity calls OnEnable before the first Start, and prviPut is false then, so only Start does
	/// the first load. Later re-enables compare trenutniJezik with the saved language and reload
	/// only when they differ.
	/// </summary>
	void OnEnable () {
		
		if ( proveriLokalizaciju && trenutniJezik != PlayerPrefs.GetString("jezik",ImenaLok[0])  && prviPut) {
			PromeniJezik();
			trenutniJezik = PlayerPrefs.GetString("jezik",ImenaLok[0]);
		}
		
	}
	
	
	/// <summary>
	/// Returns false for Arapski, Japanski, Kineski, Koreanski, Ruski and Vijetnamski, which get
	/// StandardFont; any other language except Tajlandski gets specijalniFont.
	/// </summary>
	bool ProveriJezikZaFont(string trenutni) {
		
		if(trenutni == "Arapski" || trenutni == "Japanski" || trenutni == "Kineski" || trenutni ==  "Koreanski" || trenutni == "Ruski" || trenutni == "Vijetnamski" ) {
			
			return false;
			
		} else return true;
	}
	
	public void PromeniJezik() {
		
		string trenutniJezik = PlayerPrefs.GetString("jezik",ImenaLok[0]);
		
		
		Debug.Log("*************************** Jezik je *************************** " + trenutniJezik);
		aset = (TextAsset) Resources.Load(pathToLocalizationFile+trenutniJezik);
		
		
		
		XmlDocument xmldoc = new XmlDocument();
		xmldoc.LoadXml(((TextAsset)aset).ToString());
		XmlNode xmlnode = xmldoc.FirstChild;
		
		// The array holds every child's text in document order, so an xmlIndex of 0 is the first
		// child and an index past the end throws.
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
			
			
			// The scale is set on every pass for every language: 0.52 for Ruski, Arapski,
			// Vijetnamski, Kineski and Koreanski, 0.42 for Japanski, and 0.2556866 otherwise.
			// Switching back to Engleski therefore restores the smaller scale instead of keeping
			// the last one.
			if(trenutniJezik == "Ruski" || trenutniJezik == "Arapski" || trenutniJezik == "Vijetnamski" || trenutniJezik ==  "Kineski" || trenutniJezik == "Koreanski" ) {
				texts[i].textTransform.localScale = new Vector3(0.52f,0.52f,1f);
			} else if ( trenutniJezik ==  "Japanski" ) {
				texts[i].textTransform.localScale = new Vector3(0.42f,0.42f,1f);
			} else texts[i].textTransform.localScale = new Vector3(0.2556866f,0.2556866f,1f);
		}
		
		// Runs after all strings are placed, so the reshaping works on each component's current
		// text once per language change.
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
	/// Parses the first attribute of entry arg as a float and returns it; the entry text is only
	/// logged, and the file is read again on each call.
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
	/// Returns entry arg for the saved language, passed through ArabicFixer when that language is
	/// Arapski, without touching any component.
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
	/// Performs the same lookup and Arabic handling as VratiMiTekst.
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
