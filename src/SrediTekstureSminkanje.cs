using UnityEngine;
using System.IO;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SrediTekstureSminkanje : MonoBehaviour
{

    public Texture2D tekstura;

    public Texture2D teksturaZaSminku;

    public Texture2D teksturaZaSminkuGlitter;

    void Awake()//pocetna
    {

        // Proverava da li postoji direktorijum za memorisanje slika u memoriji, ako ne, kreira novi. 
        if (!Directory.Exists(Application.persistentDataPath + "/OriginalSlikeSminka"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/OriginalSlikeSminka");
        }
        //Ako  ih postoje u predefinisanom folderu (persistentdatapath) onda ih ucitava u odgovarajuce teksture.
        UcitajSlikeIzMemorije();
    }

    void OnDisable()
    {
        SacuvajTrenutneSlike();
    }

    void UcitajSlikeIzMemorije()
    {
        byte[] bytes;

        string pozMemorijaZaSminku = Application.persistentDataPath + "/OriginalSlikeSminka/teksturaZaSminku.png";
        //prvo proverava da li postoji vec neka sacuvana slika za sminku, jer u napdatnom framework-u nije dozvoljeno da se menjaju 
        //originalne resource teksture, vec moramo da kreiramo kopije i sacuvamo ih. Zato je pored slike za sminku potrebna i originalna slika.
        string pozMemorijaOriginalZaSminku = Application.persistentDataPath + "/OriginalSlikeSminka/teksturaZaSminkuOriginal.png";
        string putanja = string.Empty;
        if (File.Exists(pozMemorijaZaSminku))
        {
            putanja = pozMemorijaZaSminku;
        }
        else if (File.Exists(pozMemorijaOriginalZaSminku))
        {
            putanja = pozMemorijaOriginalZaSminku;
        }
        else
        {
            return;
        }
        
        bytes = File.ReadAllBytes(putanja);
        teksturaZaSminku.LoadImage(bytes);

        byte[] bytes1;

        string pozMemorijaZaSminku1 = Application.persistentDataPath + "/OriginalSlikeSminka/teksturaZaSminkuGlitter.png";
        //prvo proverava da li postoji vec neka sacuvana slika za sminku, jer u napdatnom framework-u nije dozvoljeno da se menjaju 
        //originalne resource teksture, vec moramo da kreiramo kopije i sacuvamo ih. Zato je pored slike za sminku potrebna i originalna slika.
        string pozMemorijaOriginalZaSminku1 = Application.persistentDataPath + "/OriginalSlikeSminka/teksturaZaSminkuGlitterOriginal.png";
        string putanja1 = string.Empty;
        if (File.Exists(pozMemorijaZaSminku1))
        {
            putanja1 = pozMemorijaZaSminku1;
        }
        else if (File.Exists(pozMemorijaOriginalZaSminku1))
        {
            putanja1 = pozMemorijaOriginalZaSminku1;
        }
        else
        {
            return;
        }
        bytes1 = File.ReadAllBytes(putanja1);
        teksturaZaSminkuGlitter.LoadImage(bytes1);
    }

    void SacuvajTrenutneSlike()
    {
        byte[] bytes1 = teksturaZaSminku.EncodeToPNG();
        string pozMemorijaZaSminku = Application.persistentDataPath + "/OriginalSlikeSminka/teksturaZaSminku.png";
        File.WriteAllBytes(pozMemorijaZaSminku, bytes1);

        byte[] bytes2 = teksturaZaSminkuGlitter.EncodeToPNG();
        string pozMemorijaZaSminku1 = Application.persistentDataPath + "/OriginalSlikeSminka/teksturaZaSminkuGlitter.png";
        File.WriteAllBytes(pozMemorijaZaSminku1, bytes2);
    }


    // Start is called before the first frame update
    void Start()//pocetna
    {
        //deo seminkaj
        Color[] pixels = tekstura.GetPixels();
        for (int i = 0; i < pixels.Length; i++)
        {
            if (pixels[i] != Color.white)
            {
                pixels[i] = Color.white;
                pixels[i].a = 0f;
            }
        }
        tekstura.SetPixels(pixels);
        tekstura.Apply();
    }
}
