/*
 * On start, picks a head texture name from imenaTekstura using the saved characterActive1 index.
 * It loads that texture from Avatar/Skinovi/Glava/ into both makeup head materials, skipping any
 * that are unassigned. The materials are assets, so the change is shared by everything that uses
 * them.
 */
using UnityEngine;

public class PodesiMaterijalePranjeZuba : MonoBehaviour
{

    public Material headMatSminkanje;
    public Material headMatSminkanjeGlitter;

    string pathToResourcesFurs = "Avatar/Skinovi/Glava/";

    string[] imenaTekstura = new string[]{"Glava05Volcano", "Glava00Default", "Glava03Roze", "Glava10Flame", "Glava07Bela", "Glava02Braon", "Glava08Safir", "Glava09Caribbean", "Glava01Crna", "Glava08Safir", "Glava04Biscuit" };

    

    void Start()
    {
        int Brojka = PlayerPrefs.GetInt("characterActive1",0);

        Debug.Log("brojka: " + Brojka);

        // An index outside 0 to 10 throws here.
        string imeTeksture = imenaTekstura[Brojka];

        Debug.Log("imeTeksture: " + imeTeksture);

        if (headMatSminkanje != null)
        {
            headMatSminkanje.mainTexture = Resources.Load(pathToResourcesFurs + imeTeksture) as Texture2D;
        }

        if (headMatSminkanjeGlitter != null)
        {
            headMatSminkanjeGlitter.SetTexture("_MainTex", Resources.Load(pathToResourcesFurs + imeTeksture) as Texture2D);
        }

    }

}
