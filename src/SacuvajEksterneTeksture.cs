/*
 * Keeps four editable textures persistent across runs by saving them as PNG files under
 * persistentDataPath. On the first Start it writes each texture's starting state as an
 * *Original.png and sets key "SacuvaoOriginale". On later Starts it loads the last saved state and
 * falls back to the original. OnDisable writes the current state back, and SkiniSminkuSkroz resets
 * the two makeup textures from their originals.
 */
using UnityEngine;
using System.IO;

public class SacuvajEksterneTeksture : MonoBehaviour
{
	/// <summary>
	/// A null texture field is skipped by the load and save methods.
	/// </summary>
	public Texture2D teksturaZaSminku; //Tekztura sminka TreatCake-a i dirovi u cake-u
    public Texture2D teksturaZaSminkuGlitter; //Tekztura glittera TreatCake-a
	public Texture2D tekturaZaNokti;//Tekstura noktiju Manikira
    public Texture2D tekturaMaskaZaGlitter; // Tekstura maske za glitter u voku i kakao u miksu

	// Use this for initialization
	void Start ()
	{

        // Start restores the files once per component lifetime, while OnDisable saves on every
        // disable.
        UcitajSlikeIzMemorije ();

    }

    void OnEnable()
    {
        

    }

    /// <summary>
    /// OnDisable also runs when the object is destroyed or its scene unloads, so leaving the screen
    /// saves the textures.
    /// </summary>
    void OnDisable()
    {
        
        SacuvajTrenutneSlike ();
    }

	//Ucitava slike iz igre na njihovom originalnom mestu
	void UcitajSlikeIzMemorije ()
	{
		// Both folders must exist before the File.WriteAllBytes calls below, which throw on a
		// missing directory.
		if (!Directory.Exists (Application.persistentDataPath + "/OriginalSlikeSminka")) {
			Directory.CreateDirectory (Application.persistentDataPath + "/OriginalSlikeSminka");
		}
		if (!Directory.Exists (Application.persistentDataPath + "/OriginalSlikeManikir")) {
			Directory.CreateDirectory (Application.persistentDataPath + "/OriginalSlikeManikir");
		}

		// While the key is absent the originals are written and nothing is loaded. The key is set
		// at the end of SacuvajOriginalSliku, so each later start loads instead.
		if (!PlayerPrefs.HasKey ("SacuvaoOriginale")) {
			//upisi original u originalni memorijski prostor
			SacuvajOriginalSliku ();
		} else {
			UcitajTrenutneSlike ();
		}
	}

	//Load teksture
	void UcitajTrenutneSlike ()
	{
		// Each texture follows the same rule: use the current-state file if present, otherwise the
		// *Original.png, otherwise leave the texture as it is. For example, if OnDisable has not
		// yet written anything, only teksturaZaSminkuOriginal.png exists, so that file is loaded.
		string path;
		string newpath;
		byte[] bytes;
		path = Application.persistentDataPath + "/OriginalSlikeSminka/teksturaZaSminku.png";
		newpath = Application.persistentDataPath + "/OriginalSlikeSminka/teksturaZaSminkuOriginal.png";
		string putanja = string.Empty;
		if (File.Exists (path)) {
			putanja = path;
		} else if (File.Exists (newpath)) {
			putanja = newpath;
		} else {
		}
		// An empty putanja means neither file exists.
		if (teksturaZaSminku != null && putanja != string.Empty) {
			bytes = File.ReadAllBytes (putanja);
			// LoadImage replaces the texture's size and pixels with the decoded PNG.
			teksturaZaSminku.LoadImage(bytes);
		}

        string pathGlitter;
        string newpathGlitter;
        byte[] bytesGlitter;
        pathGlitter = Application.persistentDataPath + "/OriginalSlikeSminka/teksturaZaSminkuGlitter.png";
        newpathGlitter = Application.persistentDataPath + "/OriginalSlikeSminka/teksturaZaSminkuGlitterOriginal.png";
        string putanjaGlitter = string.Empty;
        if (File.Exists(pathGlitter))
        {
            putanjaGlitter = pathGlitter;
        }
        else if (File.Exists(newpathGlitter))
        {
            putanjaGlitter = newpathGlitter;
        }
        else
        {
        }
        if (teksturaZaSminkuGlitter != null && putanjaGlitter != string.Empty)
        {
            bytesGlitter = File.ReadAllBytes(putanjaGlitter);
            teksturaZaSminkuGlitter.LoadImage(bytesGlitter);
        }

        string pathManikirNokti;
        string newpathManikirNokti;
        byte[] bytesManikirNokti;
        pathManikirNokti = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaZaNokti.png";
        newpathManikirNokti = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaZaNoktiOriginal.png";
        string putanjaManikir = string.Empty;
        if (File.Exists(pathManikirNokti))
        {
            putanjaManikir = pathManikirNokti;
        }
        else if (File.Exists(newpathManikirNokti))
        {
            putanjaManikir = newpathManikirNokti;
        }
        else
        {
        }
        if (tekturaZaNokti != null && putanjaManikir != string.Empty)
        {
            bytesManikirNokti = File.ReadAllBytes(putanjaManikir);
            tekturaZaNokti.LoadImage(bytesManikirNokti);
        }

        string pathManikirMaskaGlitter;
        string newpathManikirMaskaGlitter;
        byte[] bytesManikirMaskaGlitter;
        pathManikirMaskaGlitter = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaMaskaZaGlitter.png";
        newpathManikirMaskaGlitter = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaMaskaZaGlitterOriginal.png";
        string putanjaManikirGlitter = string.Empty;
        if (File.Exists(pathManikirMaskaGlitter))
        {
            putanjaManikirGlitter = pathManikirMaskaGlitter;
        }
        else if (File.Exists(newpathManikirMaskaGlitter))
        {
            putanjaManikirGlitter = newpathManikirMaskaGlitter;
        }
        else
        {
        }
        if (tekturaMaskaZaGlitter != null && putanjaManikirGlitter != string.Empty)
        {
            bytesManikirMaskaGlitter = File.ReadAllBytes(putanjaManikirGlitter);
            tekturaMaskaZaGlitter.LoadImage(bytesManikirMaskaGlitter);
        }
    }

	/// <summary>
	/// Writes only the *Original.png files, from whatever the textures hold at that moment, so the
	/// originals capture the assets' state at first start.
	/// </summary>
	void SacuvajOriginalSliku ()
	{
        byte[] bytes;
        string newpath;

        //Sminka SLIKE
        if (teksturaZaSminku != null)
        {
            
            bytes = teksturaZaSminku.EncodeToPNG();
            newpath = Application.persistentDataPath + "/OriginalSlikeSminka/teksturaZaSminkuOriginal.png";
            File.WriteAllBytes(newpath, bytes);

        } 
		if (teksturaZaSminkuGlitter != null) {

            bytes = teksturaZaSminkuGlitter.EncodeToPNG ();
			newpath = Application.persistentDataPath + "/OriginalSlikeSminka/teksturaZaSminkuGlitterOriginal.png";
			File.WriteAllBytes (newpath, bytes);
		}
        


        if (tekturaZaNokti!=null)
        {
            bytes = tekturaZaNokti.EncodeToPNG();
            newpath = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaZaNoktiOriginal.png";
            File.WriteAllBytes(newpath, bytes);
        }

        if (tekturaMaskaZaGlitter != null)
        {
            bytes = tekturaMaskaZaGlitter.EncodeToPNG();
            newpath = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaMaskaZaGlitterOriginal.png";
            File.WriteAllBytes(newpath, bytes);
        }

        // Setting the key last means the writes are repeated on the next start if any write above
        // throws first.
        PlayerPrefs.SetString("SacuvaoOriginale", "sss");
    }

    //Ovde cuvamo trenutne slike u fajlovima kako bismo uvek znali koja je bila poslednja
    void SacuvajTrenutneSlike ()
	{
        byte[] bytes;
        string newpath;
        if (teksturaZaSminku != null)
        {
            bytes = teksturaZaSminku.EncodeToPNG();
            newpath = Application.persistentDataPath + "/OriginalSlikeSminka/teksturaZaSminku.png";
            File.WriteAllBytes(newpath, bytes);
        }


        if (teksturaZaSminkuGlitter != null)
        {
            bytes = teksturaZaSminkuGlitter.EncodeToPNG();
            newpath = Application.persistentDataPath + "/OriginalSlikeSminka/teksturaZaSminkuGlitter.png";
            File.WriteAllBytes(newpath, bytes);
        }
        

        if (tekturaZaNokti!=null)
        {
            bytes = tekturaZaNokti.EncodeToPNG();
            newpath = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaZaNokti.png";
            File.WriteAllBytes(newpath, bytes);
        }


        if (tekturaMaskaZaGlitter != null)
        {
            bytes = tekturaMaskaZaGlitter.EncodeToPNG();
            newpath = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaMaskaZaGlitter.png";
            File.WriteAllBytes(newpath, bytes);
        }
    }

    /// <summary>
    /// Resets only the makeup and makeup glitter textures and leaves the nail textures alone.
    /// Saving at the end makes the reset pixels the current state, so the next start loads them
    /// too.
    /// </summary>
    public void SkiniSminkuSkroz()
    {
        //Stavi false da nije primenio sminku
        PlayerPrefs.DeleteKey("stavioSminku");
        //Load i postavljanje slike
        byte[] tempBytes;
        string newpath = Application.persistentDataPath + "/OriginalSlikeSminka/teksturaZaSminkuOriginal.png";
        // If an original file is missing, that texture keeps its current pixels.
        if (File.Exists(newpath))
        {
            tempBytes = File.ReadAllBytes(newpath);
            teksturaZaSminku.LoadImage(tempBytes);
        }

        //Ocisti glitter
        string newpathGlitter = Application.persistentDataPath + "/OriginalSlikeSminka/teksturaZaSminkuGlitterOriginal.png";
        if (File.Exists(newpathGlitter))
        {
            tempBytes = File.ReadAllBytes(newpathGlitter);
            teksturaZaSminkuGlitter.LoadImage(tempBytes);
        }

        SacuvajTrenutneSlike();
    }

    public void SkiniKarmin()
    {


    }

    /// <summary>
    /// Lightens every pixel by adding 0.1 to red, green and blue while keeping alpha, so (0.5, 0.2,
    /// 0.3, 0.8) becomes (0.6, 0.3, 0.4, 0.8).
    /// </summary>
    public void ZajebiNokti()
    {
        Color[] sveBoje;
        sveBoje = tekturaZaNokti.GetPixels();

        for (int i = 0; i<sveBoje.Length; i++)
        {
            sveBoje[i] = new Color(sveBoje[i].r+0.1f, sveBoje[i].g+0.1f, sveBoje[i].b+0.1f, sveBoje[i].a);
            

        }

        // SetPixels writes the whole array back at once and needs the same number of pixels that
        // GetPixels returned.
        tekturaZaNokti.SetPixels(sveBoje);

        // Apply all SetPixel calls
        tekturaZaNokti.Apply();

    }


}
