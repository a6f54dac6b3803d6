/*
 * Loads the interface XML for the language saved under "jezik" (default "Engleski") from
 * Resources, picks a font set for that language, then fills each TextMesh from a fixed child-node
 * index and scales it uniformly by that node's first attribute. Arabic text is reshaped with
 * ArabicFixer after it is assigned.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;
public class xmlParserSminkanje : MonoBehaviour {
	public Font specijalniFont;
	public Material specijalniFontMaterijal;
	public Font ObicanFont;
	public Material ObicanFontMaterijal;
	public Font taiFont;
	public Material taiMaterijal;

	TextAsset aset;
	public TextMesh[] Tekstovi;

	int[] brojkeZaTekstove = new int[] { 117, 118, 68 };
	string[] ImenaLok = { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski",
	"Holandski", "Turski", "Danski", "Italijanski",
	"Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski",
	"Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski",
	"Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski"
	};
	int brojPom;

	void Update() {
	}
	void Start() {
		PromeniJezik();
	}

	/// <summary>
	/// Listed languages return false and get ObicanFont; all others except Thai, which is handled
	/// first, get specijalniFont.
	/// </summary>
	bool ProveriJezikZaFont(string trenutni) {
		switch (trenutni) {
			case ("Arapski"):
				return false;
			case ("Japanski"):
				return false;
			case ("Kineski"):
				return false;
			case ("Koreanski"):
				return false;
			case ("Ruski"):
				return false;
			case ("Vijetnamski"):
				return false;
			default:
				break;
		}
		return true;
	}

	public void PromeniJezik() {
		string trenutni = PlayerPrefs.GetString("jezik", "Engleski");
		Debug.Log("Jezik je  " + trenutni);
		float temp = 1f;
		Vector3 temp2 = new Vector3(1f, 1f, 1f);
		aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/" + trenutni);

		XmlDocument xml = new XmlDocument();
		xml.LoadXml(aset.ToString());
		XmlNode root = xml.FirstChild;

		if (trenutni == "Tajlandski") {
			PromeniFontZaTai();
		}
		else if (ProveriJezikZaFont(trenutni)) {
			VratiSpecijalniFont();
		}
		else if (trenutni != "Tajlandski") {
			VartiObicanFont();
		}

		// Tekstovi[i] pairs with brojkeZaTekstove[i], so Tekstovi[0] takes child node 117; an
		// attribute of "0.8" scales it to (0.8, 0.8, 0.8), parsed the same in any device locale.
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi[i].text = root.ChildNodes[brojkeZaTekstove[i]].InnerText;
			temp = float.Parse(root.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
			temp2.x = temp;
			temp2.y = temp;
			temp2.z = temp;
			Tekstovi[i].transform.localScale = temp2;
		}

		// Runs after the texts are assigned; done earlier, the loop would overwrite the reshaped
		// text.
		if (trenutni == "Arapski") {
			SrediArapskiObicni();
		}
	}

	/// <summary>
	/// Covers every entry of Tekstovi, while the Thai and ObicanFont setters cover only the first
	/// three.
	/// </summary>
	void VratiSpecijalniFont() {
		for (int i = 0; i < Tekstovi.Length; i++) {
			Tekstovi[i].font = specijalniFont;
			Tekstovi[i].GetComponent<Renderer>().material = specijalniFontMaterijal;
		}
	}
	void PromeniFontZaTai() {
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi[i].font = taiFont;
			Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
		}
	}
	void VartiObicanFont() {
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi[i].font = ObicanFont;
			Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
		}
	}
	void SrediArapskiObicni() {
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
		}
	}
}
