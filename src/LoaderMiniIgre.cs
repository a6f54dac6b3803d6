/*
 * OnEnable picks a splash sprite named by Konstante.randomSplash and a logo matching the language.
 * Start then destroys the persistent HUD, DataManager and AudioSources objects. It sets
 * MedjuScenaLoader's target to scene 2 and loads build index 1 asynchronously.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class LoaderMiniIgre : MonoBehaviour
{

    public GameObject Ugasi;
    public SpriteRenderer splash;
    public SpriteRenderer logo;
    AsyncOperation async;

    void OnEnable()
    {
        splash.sprite = Resources.Load<Sprite>("Splash/" + Konstante.randomSplash);
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");

        if (jezik == "Portugalski")
        {
            // "Portugalski" and "Ruski" have their own logos; every other value, including the
            // default "Engleski", gets Logo-eng.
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
        // Each object is looked up by name and destroyed only if present, so a missing one is
        // skipped.
        if (GameObject.Find("HUD") != null)
        {
            Destroy(GameObject.Find("HUD").gameObject);
        }
        if (GameObject.Find("DataManager") != null)
        {
            Destroy(GameObject.Find("DataManager").gameObject);
        }
        if (GameObject.Find("AudioSources") != null)
        {
            Destroy(GameObject.Find("AudioSources").gameObject);
        }

        MedjuScenaLoader.sceneForLoadMedjuscena = 2;
      

        async = SceneManager.LoadSceneAsync(1);
        yield return async;
        Debug.Log("Loading complete MedjuScena");
    }

}
