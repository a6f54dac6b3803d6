/*
 * On Start, reads the language name saved under the PlayerPrefs key "jezik", falling back to
 * ImenaLok[0], and loads the XML TextAsset of that name from Resources under
 * Lokalizacija/MiniIgrice. It chooses one of three font and material pairs for the TextMesh
 * components. It then copies five nodes' text into Tekstovi and scales each mesh by a number
 * stored in that node. For ImenaLok[6], the finished strings are also passed through ArabicFixer.
 */
using UnityEngine;
using System.Xml;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Firebase;
using Firebase.Database;

public class IksOksXML : MonoBehaviour {

    public Font specijalniFont;
    public Material specijalniFontMaterijal;

    public Font ObicanFont;
    public Material ObicanFontMaterijal;

    public Font taiFont;
    public Material taiMaterijal;
	public TextMesh[] Tekstovi;
	private TextAsset aset;
	private int brojPom;
	/// <summary>
	/// Child node positions under the root; entry i fills Tekstovi[i] (for example Tekstovi[0] gets
	/// node 22), so Tekstovi needs at least five elements.
	/// </summary>
	private int[] brojkeZaTekstove = { 22,24,19,20,21 };
	
    /// <summary>
    /// Each entry is both a saved PlayerPrefs value and a resource file name, and the code picks
    /// languages by index, so reordering changes which fonts apply.
    /// </summary>
    private string[] ImenaLok = new string[] {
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
    void Update () {

	}
	void Start () {
		PromeniJezik ();



	}

    /// <summary>
    /// Returns false only for the names at indices 6, 21, 18, 23, 3 and 11; true selects the
    /// special font.
    /// </summary>
    private bool ProveriJezikZaFont(string trenutni)
    {
        if (trenutni == ImenaLok[6] || trenutni == ImenaLok[21] || trenutni == ImenaLok[18] || trenutni == ImenaLok[23] || trenutni == ImenaLok[3] || trenutni == ImenaLok[11])
        {
            return false;
        }
        else
            return true;
    }
    private void PromeniJezik(){
		string pom = PlayerPrefs.GetString("jezik", ImenaLok[0]);
		Debug.Log ("Jezik je " + pom);

        float jedan = 1.0f;
		Vector3 vektor = new Vector3 (1.0f, 1.0f, 1.0f);

		aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/" + pom);

		XmlDocument doc = new XmlDocument ();
		doc.LoadXml (aset.ToString());

		// Nodes are read by position, so the XML's child order must match brojkeZaTekstove.
		XmlNode root = doc.FirstChild;
        // ImenaLok[14] is tested first; the last branch receives the six names ProveriJezikZaFont
        // rejects.
        if(pom == ImenaLok[14])
        {
            PromeniFontZaTai();

        }
        else if (ProveriJezikZaFont(pom) == true)
        {
            VratiSpecijalniFont();

        }
        else if (pom != ImenaLok[14])
        {
            VartiObicanFont();

        }

        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].text = root.ChildNodes[brojkeZaTekstove[i]].InnerText;
            // The first attribute is parsed with the invariant culture, so "0.8" reads the same on
            // any device locale and gives a scale of (0.8, 0.8, 0.8).
            jedan = float.Parse(root.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
            vektor.x = jedan;
            vektor.y = jedan;
            vektor.z = jedan;
            Tekstovi[i].transform.localScale = vektor;

        }

        if (pom == ImenaLok[6])
        {
            SrediArapskiObicni();
        }
    }
    /// <summary>
    /// Unlike the other two font methods, this loops over every entry in Tekstovi, not just the
    /// first five.
    /// </summary>
    private void VratiSpecijalniFont()
    {
        for (int i = 0; i < Tekstovi.Length; i++)
        {
            Tekstovi[i].font = specijalniFont;
            Tekstovi[i].GetComponent<Renderer>().material = specijalniFontMaterijal;
        }
    }
    private void PromeniFontZaTai()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = taiFont;
            Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;




        }
    }
    private void VartiObicanFont()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = ObicanFont;
            Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;


        }
    }
    private void SrediArapskiObicni()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        { 
            // Runs after the texts are assigned, reshaping the strings already in each TextMesh.
            Tekstovi[i].text = ArabicSupport.ArabicFixer.Fix(Tekstovi[i].text);
        }
    }
}
