/*
 * Restores the saved look each time the object is enabled. A nonzero saved costume index shows
 * that costume and its optional accessory and leaves hair untouched; zero shows the saved
 * hairstyle instead. Textures are loaded from Resources by name and assigned to the renderer's
 * shared material, so every object using that material changes too.
 */
using UnityEngine;

public class PodesiKoseiliKostime : MonoBehaviour 
{
	public GameObject[] kose;
	public string[] koseTeksture;

    public GameObject[] kostimi;
    public string[] kostimiTeksture;

    public GameObject[] dodaciKostimi;
    public string[] dodaciKostimiTeksture;

    private int brojkaKose;

    private int brojkaKostimi;

    string path = "Avatar/Frizure/";

    string pathKostimi = "Avatar/Kostimi/";

    void OnEnable()
    {
        // Both saved values index the arrays directly, so a value outside an array's range throws.
        // kose, kostimi, dodaciKostimi and their texture-name arrays must line up index for index.
        brojkaKose = PlayerPrefs.GetInt("characterActive5",0);
        brojkaKostimi = PlayerPrefs.GetInt("characterActive2", 0);

        if(brojkaKostimi != 0)
        {
            for(int i=0;i<kostimi.Length;i++)
            {
                kostimi[i].SetActive(false);
            }

            Debug.Log("brojkaKostimi: " + brojkaKostimi);
            kostimi[brojkaKostimi].SetActive(true);

            // Accessory entries may be null for costumes that have none.
            if (dodaciKostimi[brojkaKostimi] != null)
            {
                dodaciKostimi[brojkaKostimi].SetActive(true);
            }

            Debug.Log("Palim kosu iz kostima : " + kostimiTeksture[brojkaKostimi]);
                       
            if (kostimi[brojkaKostimi].GetComponent<MeshRenderer>() != null)
            {
                // The costume texture is loaded under path, the same prefix used for hair, while
                // accessory textures use pathKostimi. Resources.Load returns null for a missing
                // name, which clears the texture.
                kostimi[brojkaKostimi].GetComponent<MeshRenderer>().sharedMaterial.mainTexture = Resources.Load(path+ kostimiTeksture[brojkaKostimi]) as Texture2D;

                
                if(dodaciKostimi[brojkaKostimi] != null)
                {

                    if(!string.IsNullOrEmpty(dodaciKostimiTeksture[brojkaKostimi]))
                    {
                        dodaciKostimi[brojkaKostimi].GetComponent<MeshRenderer>().sharedMaterial.mainTexture = Resources.Load(pathKostimi + dodaciKostimiTeksture[brojkaKostimi]) as Texture2D;
                    }
                   
                }
  
            }
                          
            else if (kostimi[brojkaKostimi].GetComponent<SkinnedMeshRenderer>())
            {

                kostimi[brojkaKostimi].GetComponent<SkinnedMeshRenderer>().sharedMaterial.mainTexture = Resources.Load(path + kostimiTeksture[brojkaKostimi]) as Texture2D;

                // The accessory must carry the same renderer type as its costume, because this
                // branch reads a SkinnedMeshRenderer from it.
                if (dodaciKostimi[brojkaKostimi] != null && !string.IsNullOrEmpty(dodaciKostimiTeksture[brojkaKostimi]))
                {
                    dodaciKostimi[brojkaKostimi].GetComponent<SkinnedMeshRenderer>().sharedMaterial.mainTexture = Resources.Load(pathKostimi+ dodaciKostimiTeksture[brojkaKostimi]) as Texture2D;
                }
            } 
            return;
        }

        for (int i = 0; i < kose.Length; i++)
        {
            kose[i].SetActive(false);
        }

        // This point is reached only when the costume index is zero. Every hairstyle is hidden
        // first, so exactly one stays visible.
        kose[brojkaKose].SetActive(true);

        Debug.Log("Palim kosu : " + koseTeksture[brojkaKose]);
        if (kose[brojkaKose].GetComponent<MeshRenderer>() != null)
        {
   
            kose[brojkaKose].GetComponent<MeshRenderer>().sharedMaterial.mainTexture = Resources.Load(path + koseTeksture[brojkaKose]) as Texture2D;
        }

        else if (kose[brojkaKose].GetComponent<SkinnedMeshRenderer>())
        {

            kose[brojkaKose].GetComponent<SkinnedMeshRenderer>().sharedMaterial.mainTexture = Resources.Load(path + koseTeksture[brojkaKose]) as Texture2D;
        }  
    }
}
