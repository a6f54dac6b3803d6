/*
 * Counts down the wait of a kitchen decor item bought with coins. Each frame it updates the time
 * text, the fill image and a shrinking diamond price that is pushed to decorKuhinjaLogic. While
 * enabled it swaps the parent's colliders, turning the box off and the capsule on, and reverses
 * this on disable. When the time runs out it calls IstekloVremeOtkljucajItem once.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class timerDecorKuhinja : MonoBehaviour {

	//pocetno vreme
	private float hour ;
	private float min  ;
	private float sec ;
	private float fullTime;
	//novo
	private float preostaloVreme ;
	private bool ukljuciTajmer;

	public Text tajmer;
	public Text priceDiamondsText;
	public DecorKuhinja decorKuhinjaLogic;
	public DecorKuhinjaInterfejs decorKuhinjaInterfejs;
	public Image fillImage;
	
	void OnEnable () {
		//Skloni triger collider iz klika u OnClick metodi za pravljenje inventory-a(par ~26)
		transform.parent.GetComponent<BoxCollider>().enabled=false;
		transform.parent.GetComponent<CapsuleCollider>().enabled=true;
		fullTime = decorKuhinjaLogic.GetFullTime ();
		float temp = decorKuhinjaLogic.GetRemainingTime();
		// A remaining time of -1 means the wait already ended, so the item is completed at once.
		if(temp == -1){//istekao tajmer
			IstekloVreme();
			ukljuciTajmer= false;
		}else{
			preostaloVreme = temp;
			ukljuciTajmer = true;
		}
	}

	void OnDisable () {
		transform.parent.GetComponent<BoxCollider>().enabled=true;
		transform.parent.GetComponent<CapsuleCollider>().enabled=false;
	}

	void IstekloVreme () {
		decorKuhinjaInterfejs.IstekloVremeOtkljucajItem ();
	}

	void Update () {
		if(ukljuciTajmer){
			preostaloVreme -= Time.deltaTime;
			float dopunjava = preostaloVreme / fullTime;
			fillImage.fillAmount = 1f - dopunjava;
			
			// Time is clamped to 0 and the timer is stopped, so the completion call runs only
			// once.
			if(preostaloVreme < 0){
				preostaloVreme = 0;
				ukljuciTajmer = false;
				IstekloVreme ();
			}
			// Rounds up to whole seconds. For example, 3725.2 becomes 3726, which gives 1 h, 2 min
			// and 6 s, shown as 01:02:06.
			int temp1 = Mathf.CeilToInt (preostaloVreme);
			hour = temp1 / 3600;
			min  = (temp1 / 60) %60;
			sec  = temp1%60;
			
			if(hour >= 1){
				tajmer.text = string.Format("{0:00}:{1:00}:{2:00}",hour,min,sec);
			}else{
				tajmer.text = string.Format("{0:00}:{1:00}",min,sec);
			}
			// Each started 10 minutes costs one diamond. For example, 1500 s gives 2 + 1 = 3
			// diamonds, and 0 s still costs 1.
			int priceDiamonds = (int)(preostaloVreme/600)+1;
			priceDiamondsText.text = priceDiamonds.ToString();
			decorKuhinjaLogic.setDiamondPrice(priceDiamonds);
		}
	}
}
