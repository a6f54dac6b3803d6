/*
 * Shows a progress value from 0 to 100 on a button: the progressGame image gets a gradient colour
 * and a fill amount, and Pulsiranje stays visible only while progress is below 5.
 */
using UnityEngine;

public class DugmeSoba : MonoBehaviour
{
    public GameObject AktivnoDugme, Pulsiranje;

    public Gradient gradColor;

    public Transform progressGame;

    public void PodesiStanjeDugmeta(bool arg)
    {
        AktivnoDugme.SetActive(arg);
    }
    public void PodesiProgress(float prog)
    {
        int round = Mathf.RoundToInt(prog);
        progressGame.GetComponent<UnityEngine.UI.Image>().color = gradColor.Evaluate(prog / 100);
        // The fill uses the rounded value while the colour does not, so 42.6 gives a fill of 0.43
        // and a colour evaluated at 0.426.
        progressGame.GetComponent<UnityEngine.UI.Image>().fillAmount = round * 0.01f;
        if (prog < 5)
        { Pulsiranje.SetActive(true); }
        else
        {
            Pulsiranje.SetActive(false);
            transform.parent.GetComponent<Animator>().SetBool("povremenoTreperi", false);
        }
    }
}
