/*
 * Runs the countdown for the bathroom element's temporary-buy phase while this object is enabled.
 * On enable it swaps the parent's box collider for a capsule collider and reads the full and
 * remaining time from the logic script; remaining -1 means the time has already run out. Each
 * frame it updates the fill image and the time text, and pushes the current diamond price back to
 * the logic script.
 */
using UnityEngine;
using UnityEngine.UI;

public class timerDecorKupatilo : MonoBehaviour
{

    private float hour, min, sec, preostaloVreme;
    bool ukljuciTajmer;
    public Text tajmer;
    public Text priceDiamondsText;

    public DecorKupatilo decorKupatiloLogic;
    public DecorKupatiloInterfejs decorKupatiloInterfejs;

    public Image fillImage;

    float fullTime;
   
    void OnEnable()
    {
        transform.parent.GetComponent<BoxCollider>().enabled = false;
        transform.parent.GetComponent<CapsuleCollider>().enabled = true;

        fullTime = decorKupatiloLogic.GetFullTime();

        float remainingTime = decorKupatiloLogic.GetRemainingTime();
        // A value of -1 unlocks the element at once and leaves the countdown off.
        if (remainingTime == -1)
        {
            IstekloVreme();
            ukljuciTajmer = false;
        }
        else
        {
            preostaloVreme = remainingTime;
            ukljuciTajmer = true;
        }

    }

    void OnDisable()
    {
        transform.parent.GetComponent<BoxCollider>().enabled = true;
        transform.parent.GetComponent<CapsuleCollider>().enabled = false;
    }

    void IstekloVreme()
    {
        decorKupatiloInterfejs.IstekloVremeOtkljucajItem();
    }

    void Update()
    {
        if(ukljuciTajmer)
        {
            preostaloVreme -= Time.deltaTime;

            // Fill grows as time runs out. Example: 90 seconds left of 360 gives 0.25, so the fill
            // is 0.75.
            float temp = preostaloVreme / fullTime;
            fillImage.fillAmount = 1f - temp;

            if (preostaloVreme < 0)
            {
                preostaloVreme = 0;
                ukljuciTajmer = false;
                IstekloVreme();
            }

            // Rounding up makes 59.2 seconds display as 01:00. Hours appear only from 3600 seconds
            // up, so 3725 shows 01:02:05.
            int iPreostaloVreme = Mathf.CeilToInt(preostaloVreme);
            hour = iPreostaloVreme / 3600;
            min = (iPreostaloVreme / 60) % 60;
            sec = iPreostaloVreme % 60;

            if (hour >= 1)
            {
                tajmer.text = string.Format("{0:00}:{1:00}:{2:00}", hour, min, sec);
            }
            else
            {
                tajmer.text = string.Format("{0:00}:{1:00}", min, sec);
            }
            // The price is one diamond per started 600 seconds, with a minimum of 1. Example: 1199
            // seconds gives 2, and 0 gives 1.
            int temporary=(int)(preostaloVreme / 600f + 1);
            priceDiamondsText.text = temporary.ToString();
            decorKupatiloLogic.setDiamondPrice(temporary);
        }

    }

}
