/*
 * Runs the countdown for a temp-bought bedroom decor item: it shows remaining time and a fill bar,
 * and shrinks the diamond price as time passes. When time runs out it tells the interface to mark
 * the item bought. While it is enabled, the parent's capsule collider stands in for its box
 * collider.
 */
using UnityEngine;
using UnityEngine.UI;

public class timerDecorSpavaca : MonoBehaviour {

	private float hour, min, sec;
	//vreme u sekundama koja je preostala
	private float preostaloVreme;
	private bool ukljuciTajmer;

	//vreme u sekundama koja je preostala UI vidljiva
	public Text tajmer;
	public Text priceDiamondsText;

	public DecorSpavaca decorSpavacaLogic;
	public DecorSpavacaInterfejs decorSpavacaInterfejs;

	public Image fillImage;

	private float fullTime;

	private void OnEnable()
	{
		transform.parent.GetComponent<BoxCollider>().enabled = false;
		transform.parent.GetComponent<CapsuleCollider>().enabled = true;
		//fulltime
		fullTime = decorSpavacaLogic.GetFullTime();
		float time = decorSpavacaLogic.GetRemainingTime ();
		// -1 from the logic means the time is already up, so the item is unlocked at once and the
		// countdown never starts.
		if (time == -1) {
			IstekloVreme ();
			ukljuciTajmer = false;
		} else {
			preostaloVreme = time;
			ukljuciTajmer = true;
		}
	}

	private void OnDisable()
	{
		transform.parent.GetComponent<BoxCollider>().enabled = true;
		transform.parent.GetComponent<CapsuleCollider>().enabled = false;

	}

	
	private void IstekloVreme(){
		decorSpavacaInterfejs.IstekloVremeOtkljucajItem();
	}
	
	// Update is called once per frame
	void Update () {
		if (ukljuciTajmer) {
			preostaloVreme -= Time.deltaTime;

			// Fill grows as time drains; full 600 s with 150 s left gives 1 - 0.25 = 0.75.
			float korekcija = preostaloVreme / fullTime;

			fillImage.fillAmount = 1 - korekcija;
			// Clamped to zero so the last frame shows 00:00 and a price of 1 before the timer
			// stops.
			if (preostaloVreme < 0) {
				preostaloVreme = 0;
				ukljuciTajmer = false;
				IstekloVreme();
				
			}
			// Rounded up, so 3724.2 s becomes 3725, shown as 01:02:05; under an hour only minutes
			// and seconds show.
			int sz = Mathf.CeilToInt (preostaloVreme);
			hour = sz / 3600;
			min = (sz / 60) % 60;
			sec = sz % 60;

			if (hour >= 1) {
				tajmer.text = string.Format ("{0:00}:{1:00}:{2:00}", hour, min, sec);
			} else {
				tajmer.text = string.Format ("{0:00}:{1:00}", min, sec);
			}

			// One diamond per started 600 s plus one, e.g. 1250 s gives 2.08 + 1, truncated to 3;
			// the logic gets the same price.
			int cena = (int)((preostaloVreme/600) +1);

			priceDiamondsText.text = cena.ToString ();
			decorSpavacaLogic.setDiamondPrice (cena);
		}
	}
}
