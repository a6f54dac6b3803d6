/*
 * When enabled, loads a texture named imeTeksture from a Resources folder chosen by tip and sets
 * it as the main texture of mat. When disabled, it clears that texture, so the material holds it
 * only while this object is active.
 */
using UnityEngine;

public class OcistiTekstureSaMaterijala : MonoBehaviour {

	// Tipovi
	public enum Tip
	{
		Dnevna = 0,
		Kuhinja,
		Kupatilo,
		Spavaca,
		Naocare,

	};
	public Tip tip;

	public string imeTeksture;

	public Material mat;

	string pathToResourcesDnevnaZidStoStolicaVrata = "Sobe/DnevnaSveOstalo/";
	string pathToResourcesKuhinja = "Sobe/KuhinjaSve/";
	string pathToResourcesKupatilo = "Sobe/Kupatilo/";
	string pathToResourcesSpavaca = "Sobe/Spavaca/";
	string pathToResourcesNaocare = "Avatar/Naocare/";

	void OnEnable ()
	{
		// Dnevna,zid,Sto,Stolice,Vrata
		if(tip == Tip.Dnevna)
		{
			// If nothing loads at this path, or the asset is not a Texture2D, the as cast yields
			// null and the material is left untextured.
			mat.mainTexture = Resources.Load(pathToResourcesDnevnaZidStoStolicaVrata+imeTeksture) as Texture2D;
		}
		else if(tip == Tip.Kuhinja)
		{
			mat.mainTexture = Resources.Load(pathToResourcesKuhinja+imeTeksture) as Texture2D;
		}
		else if(tip == Tip.Kupatilo)
		{
			mat.mainTexture = Resources.Load(pathToResourcesKupatilo+imeTeksture) as Texture2D;
		}
		else if(tip == Tip.Spavaca)
		{
			mat.mainTexture = Resources.Load(pathToResourcesSpavaca+imeTeksture) as Texture2D;
		}
		else if(tip == Tip.Naocare)
		{
			mat.mainTexture = Resources.Load(pathToResourcesNaocare+imeTeksture) as Texture2D;
		}
	}

	void OnDisable()
	{
		mat.mainTexture = null;
	}
}
