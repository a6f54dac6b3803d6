/*
 * Drives a loading screen. OnEnable sets the splash and logo, frees unused assets and starts a
 * timed fake progress counter. Start loads the scene held in the static sceneForLoadMedjuscena.
 * Update shows whichever of fake or real progress is larger as a stage on the fill image and the
 * stage objects.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class MedjuScenaLoader : MonoBehaviour
{
	public SpriteRenderer splash;
    public SpriteRenderer logo;
    /// <summary>
    /// Set by LoaderUlaz and LoaderMiniIgre before they load build index 1, and read once in Start.
    /// </summary>
    public static int sceneForLoadMedjuscena = 2;
    public float[] amounts = { 0, 0.1f,0.2f, 0.3f, 0.4f, 0.5f, 0.6f, 0.8f, 0.9f, 1f };

    AsyncOperation async;

	float procenat;
	float lazniProcenat;
	
	float progressLazni;
	[Header("progressLoader")]
	int trenutnoStanje;
	public GameObject[] stanjaObjekti;
	public Image fillImage;

    int i_test = 1;
	float brzinalaznog = 0.3f;

    void OnEnable()
    {
        if (splash != null)
        {
            // The first pass with the flag set uses Splash/0 and clears the flag, so later passes
            // use Konstante.randomSplash.
            if (Konstante.prviPutNePodesavajSplash)
            {
                Konstante.prviPutNePodesavajSplash = false;
                splash.sprite = Resources.Load<Sprite>("Splash/" + 0);
            }
            else
            {
                splash.sprite = Resources.Load<Sprite>("Splash/" + Konstante.randomSplash);
            }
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

        Debug.Log("MedjuScenaLoader splash je : " + Konstante.randomSplash);


        Resources.UnloadUnusedAssets();
        StartCoroutine(PovecavajLazniLoader());
    }

    // Use this for initialization
    IEnumerator Start ()
	{
		async = SceneManager.LoadSceneAsync(sceneForLoadMedjuscena);
		yield return async;
		Debug.Log("Loading complete");
	}

    IEnumerator PovecavajLazniLoader()
    {
        // Sixty steps of 0.01 every 0.1 s bring the fake value to 0.6 after about six seconds;
        // beyond that only real progress can advance the bar.
        for (int i = 0; i < 60; i++)
        {
            progressLazni += 0.01f;
            yield return new WaitForSeconds(0.1f);
        }
    }
	// Update is called once per frame
	void Update ()
	{
		if (progressLazni>async.progress)
		{
			PodesiStanje((int)(progressLazni*10));
		}
		else
		{
			PodesiStanje((int)(async.progress*10));
		}
	}

	void PodesiStanje (int stanje)
	{
		// A stage equal to the current one is ignored, as is anything above 8, and trenutnoStanje
		// starts at 0. Progress of 0.45 gives stage 4, fill amounts[4] = 0.4, and only
		// stanjaObjekti[4] active.
		if (stanje ==  trenutnoStanje || stanje > 8)
		{
			return;
		}
		trenutnoStanje = stanje;
		fillImage.fillAmount = amounts[stanje];
		for (int i = 0; i < stanjaObjekti.Length; i++)
		{
			if (i == stanje)
			{
				stanjaObjekti[i].SetActive(true);
			}
			else
			{
				stanjaObjekti[i].SetActive(false);
			}
		}
	}
}
