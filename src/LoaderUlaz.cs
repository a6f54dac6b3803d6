/*
 * OnEnable sets the logo by language the same way LoaderMiniIgre does. Start chooses which scene
 * MedjuScenaLoader should load next, then loads build index 1 asynchronously.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class LoaderUlaz : MonoBehaviour
{

    public GameObject Ugasi;
    public SpriteRenderer logo;
    AsyncOperation async;

    void OnEnable()
    {
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");

        if (jezik == "Portugalski")
        {
            logo.sprite = Resources.Load<Sprite>("Logo/Logo-portug");
        }
        else if (jezik == "Ruski")
        {
            logo.sprite = Resources.Load<Sprite>("Logo/Logo-rus");
        }
        else
        {
            logo.sprite = Resources.Load<Sprite>("Logo/Logo-eng");
        }

    }

    IEnumerator Start()
	{
        if (Ugasi != null)
        {
            Ugasi.SetActive(false);
        }

        // Only the presence of "introScena" matters and its value is never read, so the first run
        // sends MedjuScenaLoader to scene 5 and every later run to scene 2.
        if (!PlayerPrefs.HasKey("introScena"))
        {
            //Ovaj deo se pali samo prvi put posle instalacije
            PlayerPrefs.SetString("introScena", "sss");
            MedjuScenaLoader.sceneForLoadMedjuscena = 5;
        }
        else
        {
            MedjuScenaLoader.sceneForLoadMedjuscena = 2;
        }

		async = SceneManager.LoadSceneAsync(1);
		yield return async;
		Debug.Log("Loading complete MedjuScena");
	}

}
