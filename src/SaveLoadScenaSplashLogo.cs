/*
 * On each enable, loads the splash sprite named by Konstante.randomSplash and a logo chosen by the
 * stored "jezik" language, defaulting to the English logo. It then unloads assets no longer
 * referenced.
 */
using UnityEngine;

public class SaveLoadScenaSplashLogo : MonoBehaviour 
{

public SpriteRenderer splash;
public SpriteRenderer logo;


void OnEnable()
	{
		splash.sprite = Resources.Load<Sprite>("Splash/"+Konstante.randomSplash);
		
		
	string pom = PlayerPrefs.GetString("jezik","Engleski");
	if(pom == "Portugalski")
		logo.sprite = Resources.Load<Sprite> ("Logo/Logo-portug");
	else if(pom == "Ruski")
		logo.sprite = Resources.Load<Sprite> ("Logo/Logo-rus");
	else
		logo.sprite = Resources.Load<Sprite> ("Logo/Logo-eng");

		Resources.UnloadUnusedAssets();
	}
}
