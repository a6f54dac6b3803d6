/*
 * Counts down a temporary decor purchase while this object is active, turning off the parent's
 * BoxCollider and turning on its CapsuleCollider for that time. Each frame it updates the fill
 * image, the time text and a diamond price that drops as time runs out. When the countdown ends it
 * calls IstekloVremeOtkljucajItem on the interface.
 */
using UnityEngine;
using UnityEngine.UI;

public class timerDecorDnevna : MonoBehaviour {

    float hour;
    float min;
    float sec;

    float preostaloVreme;
    bool ukljuciTajmer;

    public Text tajmer;
    public Text priceDiamondsText;
    public DecorDnevna decorDnevnaLogic;
    public DecorDnevnaInterfejs decorDnevnaInterfejs;
    public Image fillImage;

    float fullTime;


    void OnEnable()
    {
        this.transform.parent.GetComponent<BoxCollider>().enabled = false;
        this.transform.parent.GetComponent<CapsuleCollider>().enabled = true;

        fullTime = decorDnevnaLogic.GetFullTime();

        float remaining = decorDnevnaLogic.GetRemainingTime();
        // A value of -1 means the time has already run out, so the item unlocks at once and no
        // countdown runs.
        if (remaining == -1)
        {
            IstekloVreme();
            ukljuciTajmer = false;
        }
        else
        {
            preostaloVreme = remaining;
            ukljuciTajmer = true;
        }

        
    }

    void OnDisable()
    {
        this.transform.parent.GetComponent<BoxCollider>().enabled = true;
        this.transform.parent.GetComponent<CapsuleCollider>().enabled = false;
    }

    void IstekloVreme()
    {
        decorDnevnaInterfejs.IstekloVremeOtkljucajItem();
    }



	// Update is called once per frame
	void Update () {
        if (ukljuciTajmer)
        {
            preostaloVreme -= Time.deltaTime;

            // The fill rises from 0 toward 1 as the remaining time falls to zero.
            float fullFill = preostaloVreme/fullTime ;
            fillImage.fillAmount = 1 - fullFill;

            if (preostaloVreme < 0)
            {
                preostaloVreme = 0;
                ukljuciTajmer = false;
               
                IstekloVreme();
            }


            // Rounding up shows 0.2 s as 1 s. For example, 3725 s shows 01h:02m:05s, and under an
            // hour only minutes and seconds are shown.
            int TimeInSeconds = (int)Mathf.Ceil(preostaloVreme);

            hour = TimeInSeconds / 3600;
            min = (TimeInSeconds / 60) % 60;
            sec = TimeInSeconds % 60;

            if (hour >= 1)
            {
                tajmer.text = string.Format("{0:00}h:{1:00}m:{2:00}s", hour, min, sec);
            }
            else
            {
                tajmer.text = string.Format("{0:00}min:{1:00}sec", min, sec);
            }

            // One diamond for each 600 s that has started. For example, 1250 s gives 2.08 + 1,
            // which truncates to 3, and the price never goes below 1.
            int diamondPrice = (int)((preostaloVreme / 600.0f)+1);

            priceDiamondsText.text = diamondPrice.ToString();
            decorDnevnaLogic.setDiamondPrice(diamondPrice);
        }
        
    }
}
