/*
 * Removes the main texture from this object's renderer material while the object is disabled, and
 * restores it on re-enable. OnDisable saves the texture's name and sets the texture to null.
 * OnEnable then reloads that name from path under Resources. The vratiTeksturu flag makes sure
 * only a preceding disable triggers a reload.
 */
using UnityEngine;

public class OcistiTekstureSaMaterijala2 : MonoBehaviour
{
	public string imeTeksture = string.Empty;
	string path = "Avatar/Frizure/";

	bool vratiTeksturu;

	void OnEnable ()
	{
		if(vratiTeksturu)
		{
			vratiTeksturu = false;
			if(!string.IsNullOrEmpty(imeTeksture))
			{
				if(gameObject.GetComponent<MeshRenderer>()!=null)
				{
					// This writes to sharedMaterial, so the change reaches every renderer that
					// uses this material.
					gameObject.GetComponent<MeshRenderer>().sharedMaterial.mainTexture = Resources.Load(path+imeTeksture) as Texture2D;
				}
				else if(gameObject.GetComponent<SkinnedMeshRenderer>()!=null)
				{
					gameObject.GetComponent<SkinnedMeshRenderer>().sharedMaterial.mainTexture = Resources.Load(path+imeTeksture) as Texture2D;
				}
			}
			
		}

	}
	
	void OnDisable()
	{
		if(gameObject.GetComponent<MeshRenderer>()!=null)
		{
			vratiTeksturu = true;
			// If the texture is already null, the previously saved name is kept, and that texture
			// is reloaded on the next enable.
			if(gameObject.GetComponent<MeshRenderer>().sharedMaterial.mainTexture != null)
				imeTeksture = gameObject.GetComponent<MeshRenderer>().sharedMaterial.mainTexture.name;
			gameObject.GetComponent<MeshRenderer>().sharedMaterial.mainTexture = null;
		}
		else if(gameObject.GetComponent<SkinnedMeshRenderer>()!=null)
		{
			vratiTeksturu = true;
			if(gameObject.GetComponent<SkinnedMeshRenderer>().sharedMaterial.mainTexture != null)
				imeTeksture = gameObject.GetComponent<SkinnedMeshRenderer>().sharedMaterial.mainTexture.name;
			gameObject.GetComponent<SkinnedMeshRenderer>().sharedMaterial.mainTexture = null;
		}
	}
}
