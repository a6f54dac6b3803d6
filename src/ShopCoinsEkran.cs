/*
 * Runs the shop screen: it reads taps through a 3D raycast from the HUD camera, matches the hit
 * object's name to a button, and then trades diamonds for coins, starts in-app or video requests,
 * opens share and follow offers, or switches between the coin and diamond tabs. The shared flags
 * in Konstante choose which tab is shown and which screen to return to. SetUpShopOffers fills
 * every offer from those flags and then starts a one-second poll that shows or hides the video
 * offer. Update matches each press with its release, so a tap counts only when both land on the
 * same object.
 */
using UnityEngine;
using System.Collections;
using Malee;
using System;
using UnityEngine.UI;

/// <summary>
/// Relies on kontrolaProtoka, sharePonude, followPonude, coinsKontroler and HudCamera being
/// assigned in the inspector; none of them is null-checked before use.
/// </summary>
public class ShopCoinsEkran : MonoBehaviour {

	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public SharePonudeDijalog sharePonude;
	public ShareFollowPonude followPonude;
	public CoinsKontroler coinsKontroler;
	public Camera HudCamera;
	/// <summary>
	/// Holds the name of the object hit on the last mouse press, so the release in a later frame
	/// can be compared with it.
	/// </summary>
	private string rez2dKamera;

	/// <summary>
	/// The explicit values put the five paid packs at 1 through 5; each pack reads its reward from
	/// the Konstante tables at index value + 1.
	/// </summary>
	public enum ItemType
	{
		video = 0,
		handfull = 1,
		pile = 2,
		bag = 3,
		briefcase = 4,
		suitcase = 5,
		specialOffer = 6,
		share = 7,
		follow = 8
	}

	/// <summary>
	/// One row of the shop as laid out in the scene; SetUpShopOffers finds a row by its itemType,
	/// not by its position, except for the video row.
	/// </summary>
	[System.Serializable]
	public class ShopItems
	{
		public string Name;
		public ShopCoinsEkran.ItemType itemType;
		public GameObject item;
		public GameObject coin;
		public GameObject diamond;
		/// <summary>
		/// Diamonds charged for this coin pack on the coin tab, and the text shown as its price
		/// there; VratiCenuCoinaZaPaket reads it from here.
		/// </summary>
		public int cenaCoinaZaDijamante;
		public GameObject iconDiamond;
		public Text priceText;
		public Text valueText;
	}

	[System.Serializable]
	public class Shop : ReorderableArray<ShopItems>
	{}
		
	/// <summary>
	/// The Reorderable attribute only changes how the list is drawn in the editor; the code treats
	/// row 0 as the video offer.
	/// </summary>
	[Reorderable]
	public Shop shopOffers;
	/// <summary>
	/// Name of the object whose press animation was last turned on; the release always turns off
	/// this object, whatever the release raycast hit.
	/// </summary>
	private string pom = string.Empty;
	/// <summary>
	/// True while a slider is being dragged; a press during that time gets no animation, and the
	/// next release is not treated as a click.
	/// </summary>
	private bool aktivanSlajder;
	public GameObject coinsActiveTab, diamondsActiveTab;

	/// <summary>
	/// Marks the screen as full-screen, rebuilds the offers for the current tab, which also starts
	/// the video poll, and asks the communication object to check the network, if that object
	/// exists.
	/// </summary>
	void OnEnable()
	{
		Konstante.fullScreenActive = true;
		SetUpShopOffers ();
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().ProveriNet();
		}
		
	}

	/// <summary>
	/// Stops the one-second video poll so it does not keep running while the shop is hidden.
	/// </summary>
	void OnDisable()
	{
		Konstante.fullScreenActive = false;
		CancelInvoke ("ProveravajVideoReklame");
	}

	void Start () {
	
	}

	/// <summary>
	/// A slider calls this with true when a drag starts and with false when it ends; clearing the
	/// flag waits 0.1 s, so the release that ends the drag is still swallowed.
	/// </summary>
	public void AktivanSlajder(bool arg)
	{
		if(arg)
		{
			aktivanSlajder = arg;
		}else
		{
			// Restarting the coroutine by name makes repeated end-of-drag calls reset the 0.1 s
			// wait instead of stacking up.
			StopCoroutine ("OdblokirajKlik");
			StartCoroutine ("OdblokirajKlik");
		}
	}
	
	private IEnumerator OdblokirajKlik()
	{
		yield return new WaitForSeconds (0.1f);
		aktivanSlajder = false;
	}

	/// <summary>
	/// Handles the back key and tap detection every frame; only the left mouse button, or its touch
	/// emulation, is read.
	/// </summary>
	void Update () {

		// Back returns to whichever screen set its "opened shop from" flag, checking them in this
		// fixed order; each flag is cleared before the switch so a later visit does not return to
		// a stale screen.
		if (Input.GetKeyUp (KeyCode.Escape))
		{
			if (Konstante.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			}else if(Konstante.upaliShopIzManikira)
			{
				Konstante.upaliShopIzManikira = false;
				kontrolaProtoka.UpaliManikirScenu();
			}else if(Konstante.shopIzFrizidera)
			{
				Konstante.shopIzFrizidera = false;
				kontrolaProtoka.UpaliFrizider();
			}else if(Konstante.shopIzDressUp)
			{
				Konstante.shopIzDressUp = false;
				kontrolaProtoka.UpaliDressUpSobu ();
			}else if(Konstante.shopIzDnevne)
			{
				Konstante.shopIzDnevne = false;
				kontrolaProtoka.UpaliDecorSobuDnevnu ();
			}else if(Konstante.shopIzKuhinje)
			{
				Konstante.shopIzKuhinje = false;
				kontrolaProtoka.UpaliDecorSobuKuhinju ();
			}else if(Konstante.shopIzKupatila)
			{
				Konstante.shopIzKupatila = false;
				kontrolaProtoka.UpaliDecorSobuKupatilo ();
			}else if(Konstante.shopIzSpavace)
			{
				Konstante.shopIzSpavace = false;
				kontrolaProtoka.UpaliDecorSobuSpavacu ();
			}else if(Konstante.upaliShopIzListeMiniIgrica)
			{
				Konstante.upaliShopIzListeMiniIgrica = false;
				kontrolaProtoka.UpaliMiniGames();
			}else if (Konstante.shopIzLoadEkrana)
			{
				Konstante.shopIzLoadEkrana = false;
				kontrolaProtoka.UpaliLoadGameEkran ();
			}else if(Konstante.shopIzSaveEkrana)
			{
				Konstante.shopIzSaveEkrana = false;
				kontrolaProtoka.UpaliSaveGameEkran ();
			}else if(!Konstante.dialogActive)
			{
				// With no origin flag set, the previous room opens only when no dialog is up;
				// otherwise back does nothing here.
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
		}

		// A press records the hit name and animates the button, unless a slider drag is in
		// progress.
		if (Input.GetMouseButtonDown (0))
		{
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			if (!aktivanSlajder) {
				AnimacijaDugmeta (rez2dKamera, 0);
			}
			
		} else if (Input.GetMouseButtonUp (0)) {
			// The release is raycast again; for example, pressing DugmeShopItemPile and releasing
			// over CloseDuggme fires neither button, and only the press animation is undone.
			string rez2d = RaycastFunct2DCamera (Input.mousePosition); 
			// A release that ends a slider drag only clears the flag and resets the animation, so
			// dragging over a button never buys anything.
			if (aktivanSlajder) {
				aktivanSlajder = false;
				AnimacijaDugmeta (rez2dKamera, 1);
				return;
			}

			if (rez2dKamera == rez2d) {
				KlikNa2DObjekat (rez2d);
			} 
			AnimacijaDugmeta (rez2dKamera, 1);
		}


	}

	/// <summary>
	/// Dispatches a tap by the exact name of the hit object; names that match no branch only play
	/// the sound, and only if they contain "Duggme" or "Dugme".
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta)
	{
		if (imeObjekta.Contains ("Duggme") || imeObjekta.Contains ("Dugme")) {
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
		}

		// Close follows the same origin flags as the back key, but checks the fridge before the
		// manicure screen, and falls back to the previous room even while a dialog is active.
		if (imeObjekta == "CloseDuggme") 
		{
			if(Konstante.shopIzFrizidera)
			{
				Konstante.shopIzFrizidera = false;
				kontrolaProtoka.UpaliFrizider();
			}else if(Konstante.upaliShopIzManikira)
			{
				Konstante.upaliShopIzManikira = false;
				kontrolaProtoka.UpaliManikirScenu();
			}else if(Konstante.shopIzDressUp)
			{
				Konstante.shopIzDressUp = false;
				kontrolaProtoka.UpaliDressUpSobu ();
			}else if(Konstante.shopIzDnevne)
			{
				Konstante.shopIzDnevne = false;
				kontrolaProtoka.UpaliDecorSobuDnevnu ();
			}else if(Konstante.shopIzKuhinje)
			{
				Konstante.shopIzKuhinje = false;
				kontrolaProtoka.UpaliDecorSobuKuhinju ();
			}else if(Konstante.shopIzKupatila)
			{
				Konstante.shopIzKupatila = false;
				kontrolaProtoka.UpaliDecorSobuKupatilo ();
			}else if(Konstante.shopIzSpavace)
			{
				Konstante.shopIzSpavace = false;
				kontrolaProtoka.UpaliDecorSobuSpavacu ();
			}else if(Konstante.upaliShopIzListeMiniIgrica)
			{
				Konstante.upaliShopIzListeMiniIgrica = false;
				kontrolaProtoka.UpaliMiniGames();
			}else if (Konstante.shopIzLoadEkrana)
			{
				Konstante.shopIzLoadEkrana = false;
				kontrolaProtoka.UpaliLoadGameEkran ();
			}else if(Konstante.shopIzSaveEkrana)
			{
				Konstante.shopIzSaveEkrana = false;
				kontrolaProtoka.UpaliSaveGameEkran ();
			}else
			{
				kontrolaProtoka.UpaliPrethodnuSobu ();
			}
		}else if(imeObjekta == "DugmeShopItemWatch")
		{

			// Video, special and pack offers need Konstante.ImaNet; without it, the communication
			// object is asked to show its no-network toast instead.
			if(Konstante.ImaNet)
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("shop");
				}
			}else if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast",true);
			}

		}else if(imeObjekta == "DugmeShopItemSpecial")
		{
			if(Konstante.ImaNet)
			{
				// The special offer is an in-app purchase, so it reacts only on the diamond tab;
				// on the coin tab the tap does nothing.
				if(!Konstante.coinsShop)
				{
					// Set before the purchase request, so code that handles the result can tell
					// the purchase started from this shop.
					Konstante.pokreceSpecialOfferIzShopa = true;
					if(GameObject.Find("Komunikacija") != null)
					{
						GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("SpecialOfferDijamanti");
					}

				}
			}else if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast",true);
			}
		}else if(imeObjekta == "DugmeShopItemHandfull")
		{
			if(Konstante.ImaNet)
			{
				if(Konstante.coinsShop)
				{
					// On the coin tab, a pack is a diamond-for-coin trade done locally, yet it
					// still needs ImaNet; for example, with 60 diamonds and a price of 50, it
					// takes 50 diamonds and adds dobitakCoinShop[2] coins.
					if(Konstante.brojDijamanata >= VratiCenuCoinaZaPaket(ItemType.handfull))
					{
						coinsKontroler.SmanjiBrojDijamanata(VratiCenuCoinaZaPaket(ItemType.handfull));
						// The coin reward uses the same dobitakCoinShop index that SetUpShopOffers
						// shows for this pack, so the shown value and the paid-out value match.
						coinsKontroler.PovecajBrojKoina(Konstante.dobitakCoinShop[2]);
						KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(7);
						if(GameObject.Find("Komunikacija") != null)
						{
							GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("coins_bought_handfullofcoins_for_50_diamonds");
						}
					}else
					{
						Debug.Log("Nemas dovoljno dijamanata");
						kontrolaProtoka.UpaliNotEnoughDiamondsDijalog();
					}
				}else
				{
					if(GameObject.Find("Komunikacija") != null)
					{
						// On the diamond tab, the same button starts a real-money purchase;
						// diamonds are not credited here, because crediting is left to the
						// purchase flow.
						GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("PaketDijamtni1");
					}
				}
			}else if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast",true);
			}
		}else if(imeObjekta == "DugmeShopItemPile")
		{

			if(Konstante.ImaNet)
			{
				if(Konstante.coinsShop)
				{
					if(Konstante.brojDijamanata >= VratiCenuCoinaZaPaket(ItemType.pile))
					{
						coinsKontroler.SmanjiBrojDijamanata(VratiCenuCoinaZaPaket(ItemType.pile));
						coinsKontroler.PovecajBrojKoina(Konstante.dobitakCoinShop[3]);
						KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(7);
						if(GameObject.Find("Komunikacija") != null)
						{
							GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("coins_bought_pileofcoins_for_110_diamonds");
						}
					}else
					{
						Debug.Log("Nemas dovoljno dijamanata");
						kontrolaProtoka.UpaliNotEnoughDiamondsDijalog();
					}
				}else
				{
					if(GameObject.Find("Komunikacija") != null)
					{
						GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("PaketDijamtni2");
					}
				}
			}else if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast",true);
			}
		}else if(imeObjekta == "DugmeShopItemBag")
		{
			if(Konstante.ImaNet)
			{
				if(Konstante.coinsShop)
				{
					if(Konstante.brojDijamanata >= VratiCenuCoinaZaPaket(ItemType.bag))
					{
						coinsKontroler.SmanjiBrojDijamanata(VratiCenuCoinaZaPaket(ItemType.bag));
						coinsKontroler.PovecajBrojKoina(Konstante.dobitakCoinShop[4]);
						KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(7);
						if(GameObject.Find("Komunikacija") != null)
						{
							GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("coins_bought_bagofcoins_for_250_diamonds");
						}
					}else
					{
						Debug.Log("Nemas dovoljno dijamanata");
						kontrolaProtoka.UpaliNotEnoughDiamondsDijalog();
					}
				}else
				{
					if(GameObject.Find("Komunikacija") != null)
					{
						GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("PaketDijamtni3");
					}
				}
			}else if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast",true);
			}
		}else if(imeObjekta == "DugmeShopItemBriefcase")
		{

			if(Konstante.ImaNet)
			{
				if(Konstante.coinsShop)
				{
					if(Konstante.brojDijamanata >= VratiCenuCoinaZaPaket(ItemType.briefcase))
					{
						coinsKontroler.SmanjiBrojDijamanata(VratiCenuCoinaZaPaket(ItemType.briefcase));
						coinsKontroler.PovecajBrojKoina(Konstante.dobitakCoinShop[5]);
						KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(7);
						if(GameObject.Find("Komunikacija") != null)
						{
							GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("coins_bought_briefcaseofcoins_for_550_diamonds");
						}
					}else
					{
						Debug.Log("Nemas dovoljno dijamanata");
						kontrolaProtoka.UpaliNotEnoughDiamondsDijalog();
					}
				}else
				{
					if(GameObject.Find("Komunikacija") != null)
					{
						GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("PaketDijamtni4");
					}
				}
			}else if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast",true);
			}
		}else if(imeObjekta == "DugmeShopItemSuitcase")
		{
			if(Konstante.ImaNet)
			{
				if(Konstante.coinsShop)
				{
					if(Konstante.brojDijamanata >= VratiCenuCoinaZaPaket(ItemType.suitcase))
					{
						coinsKontroler.SmanjiBrojDijamanata(VratiCenuCoinaZaPaket(ItemType.suitcase));
						coinsKontroler.PovecajBrojKoina(Konstante.dobitakCoinShop[6]);
						KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(7);
						if(GameObject.Find("Komunikacija") != null)
						{
							GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("coins_bought_suitcaseofcoins_for_1950_diamonds");
						}
					}else
					{
						Debug.Log("Nemas dovoljno dijamanata");
						kontrolaProtoka.UpaliNotEnoughDiamondsDijalog();
					}
				}else
				{
					if(GameObject.Find("Komunikacija") != null)
					{
						GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("PaketDijamtni5");
					}
				}
			}else if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast",true);
				}
		}else if(imeObjekta == "DugmeShopItemShare")
		{
			// Share and follow taps only open their dialogs and work offline; their rewards are
			// not handled here.
			kontrolaProtoka.UpaliSharePonude();
		}else if(imeObjekta == "DugmeShopItemFollow")
		{
			kontrolaProtoka.UpaliFollowPonude();
		}else if(imeObjekta == "CoinsShopDugme")
		{
			// The tab buttons and the currency holder buttons lead to the same two tab switches.
			UpaliShopZaKoine();
		}else if(imeObjekta == "DiamondsShopDugme")
		{
			UpaliShopZaDijamante();
		}else if(imeObjekta == "CoinsHolderDugme")
		{
			UpaliShopZaKoine();
		}else if(imeObjekta == "DiamondsHolderDugme")
		{
			UpaliShopZaDijamante();
		}
	}

	/// <summary>
	/// Both tab flags are set together, so exactly one of them is true after a switch;
	/// SetUpShopOffers then redraws the rows.
	/// </summary>
	void UpaliShopZaKoine()
	{
		Konstante.coinsShop = true;
		Konstante.diamondsShop = false;
		SetUpShopOffers ();
	}

	void UpaliShopZaDijamante()
	{
		Konstante.diamondsShop = true;
		Konstante.coinsShop = false;
		SetUpShopOffers ();
	}

	/// <summary>
	/// Redraws every row for the active tab and restarts the video poll; it also runs on enable and
	/// 0.5 s after the app resumes.
	/// </summary>
	void SetUpShopOffers()
	{

		// Any state other than the coin tab, including both flags false, shows the diamond tab
		// marker, while the rows are filled only if one of the flags is true.
		if(Konstante.coinsShop)
		{
			coinsActiveTab.SetActive(true);
			diamondsActiveTab.SetActive(false);
		}else
		{
			coinsActiveTab.SetActive(false);
			diamondsActiveTab.SetActive(true);
		}

		// The video row starts hidden; ProveravajVideoReklame, invoked at the end, shows it only
		// when a video is available.
		shopOffers [0].item.SetActive (false);

		// Each row is filled by its itemType, so the inspector order of the paid packs does not
		// matter.
		for (int i = 0; i < shopOffers.Length; i++) 
		{
			if(Konstante.coinsShop)
			{
				if(shopOffers[i].itemType == ItemType.video)
				{
					shopOffers[i].coin.SetActive(true);
					shopOffers[i].diamond.SetActive(false);
					// The video reward shows as a fixed range of text; no price is set for it.
					shopOffers[i].valueText.text = "100 - 300";
				}else if(shopOffers[i].itemType == ItemType.handfull)
				{
					shopOffers[i].coin.SetActive(true);
					shopOffers[i].diamond.SetActive(false);
					shopOffers[i].priceText.text = shopOffers[i].cenaCoinaZaDijamante.ToString();
					shopOffers[i].valueText.text = Konstante.dobitakCoinShop[2].ToString();
				}else if(shopOffers[i].itemType == ItemType.pile)
				{
					shopOffers[i].coin.SetActive(true);
					shopOffers[i].diamond.SetActive(false);
					shopOffers[i].priceText.text = shopOffers[i].cenaCoinaZaDijamante.ToString();
					shopOffers[i].valueText.text = Konstante.dobitakCoinShop[3].ToString();
				}else if(shopOffers[i].itemType == ItemType.bag)
				{
					shopOffers[i].coin.SetActive(true);
					shopOffers[i].diamond.SetActive(false);
					shopOffers[i].priceText.text = shopOffers[i].cenaCoinaZaDijamante.ToString();
					shopOffers[i].valueText.text = Konstante.dobitakCoinShop[4].ToString();
				}else if(shopOffers[i].itemType == ItemType.briefcase)
				{
					shopOffers[i].coin.SetActive(true);
					shopOffers[i].diamond.SetActive(false);
					shopOffers[i].priceText.text = shopOffers[i].cenaCoinaZaDijamante.ToString();
					shopOffers[i].valueText.text = Konstante.dobitakCoinShop[5].ToString();
				}else if(shopOffers[i].itemType == ItemType.suitcase)
				{
					shopOffers[i].coin.SetActive(true);
					shopOffers[i].diamond.SetActive(false);
					shopOffers[i].priceText.text = shopOffers[i].cenaCoinaZaDijamante.ToString();
					shopOffers[i].valueText.text = Konstante.dobitakCoinShop[6].ToString();
				}else if(shopOffers[i].itemType == ItemType.specialOffer)
				{
					// The special offer never appears on the coin tab.
					shopOffers[i].item.SetActive(false);
				}else if(shopOffers[i].itemType == ItemType.share)
				{
					// A share or follow row appears only when its dialog reports at least one
					// active offer, and it then shows that dialog's coin or diamond reward.
					if(sharePonude.PrebrojAktivnePonude() == 0)
					{
						shopOffers[i].item.SetActive(false);
					}else
					{
						shopOffers[i].item.SetActive(true);
						shopOffers[i].coin.SetActive(true);
						shopOffers[i].diamond.SetActive(false);
						shopOffers[i].valueText.text = sharePonude.VratiBrojKoinaZaShare().ToString();
					}
				}else if(shopOffers[i].itemType == ItemType.follow)
				{
					if(followPonude.PrebrojAktivnePonude() == 0)
					{
						shopOffers[i].item.SetActive(false);
					}else
					{
						shopOffers[i].item.SetActive(true);
						shopOffers[i].coin.SetActive(true);
						shopOffers[i].diamond.SetActive(false);
						shopOffers[i].valueText.text = followPonude.VratiBrojKoinaZaFollow().ToString();
					}
				}
				// Turned on after the type branch, so every coin-tab row with this icon shows it,
				// including rows hidden above.
				if(shopOffers[i].iconDiamond != null)
				{
					shopOffers[i].iconDiamond.SetActive(true);
				}
			}else if(Konstante.diamondsShop)
			{
				// Turned off first, then the diamond-tab branches fill in the price text from the
				// Konstante package strings.
				if(shopOffers[i].iconDiamond != null)
				{
					shopOffers[i].iconDiamond.SetActive(false);
				}

				if(shopOffers[i].itemType == ItemType.video)
				{
					shopOffers[i].coin.SetActive(false);
					shopOffers[i].diamond.SetActive(true);
					shopOffers[i].valueText.text = "2 - 12";
				}else if(shopOffers[i].itemType == ItemType.handfull)
				{
					shopOffers[i].coin.SetActive(false);
					shopOffers[i].diamond.SetActive(true);
					shopOffers[i].priceText.text = Konstante.paketD1;
					shopOffers[i].valueText.text = Konstante.dobitakDiamondsShop[2].ToString();
					shopOffers[i].iconDiamond.SetActive(false);
				}else if(shopOffers[i].itemType == ItemType.pile)
				{
					shopOffers[i].coin.SetActive(false);
					shopOffers[i].diamond.SetActive(true);
					shopOffers[i].priceText.text =  Konstante.paketD2;
					shopOffers[i].valueText.text = Konstante.dobitakDiamondsShop[3].ToString();
				}else if(shopOffers[i].itemType == ItemType.bag)
				{
					shopOffers[i].coin.SetActive(false);
					shopOffers[i].diamond.SetActive(true);
					shopOffers[i].priceText.text =  Konstante.paketD3;
					shopOffers[i].valueText.text = Konstante.dobitakDiamondsShop[4].ToString();
				}else if(shopOffers[i].itemType == ItemType.briefcase)
				{
					shopOffers[i].coin.SetActive(false);
					shopOffers[i].diamond.SetActive(true);
					shopOffers[i].priceText.text =  Konstante.paketD4;
					shopOffers[i].valueText.text = Konstante.dobitakDiamondsShop[5].ToString();
				}else if(shopOffers[i].itemType == ItemType.suitcase)
				{
					shopOffers[i].coin.SetActive(false);
					shopOffers[i].diamond.SetActive(true);
					shopOffers[i].priceText.text =  Konstante.paketD5;
					shopOffers[i].valueText.text = Konstante.dobitakDiamondsShop[6].ToString();
				}else if(shopOffers[i].itemType == ItemType.specialOffer)
				{
					// Konstante.prikaziSpecial decides visibility on each redraw; its price is a
					// Konstante string, and its reward comes from dobitakDiamondsShop[0].
					if(Konstante.prikaziSpecial)
					{
						shopOffers[i].item.SetActive(true);
						shopOffers[i].coin.SetActive(false);
						shopOffers[i].diamond.SetActive(true);
						shopOffers[i].priceText.text = Konstante.cenaSpecialOfferD;
						shopOffers[i].valueText.text = Konstante.dobitakDiamondsShop[0].ToString();
					}else
					{
						shopOffers [i].item.SetActive (false);
					}

				}else if(shopOffers[i].itemType == ItemType.share)
				{
					if(sharePonude.PrebrojAktivnePonude() == 0)
					{
						shopOffers[i].item.SetActive(false);
					}else
					{
						shopOffers[i].item.SetActive(true);
						shopOffers[i].coin.SetActive(false);
						shopOffers[i].diamond.SetActive(true);
						shopOffers[i].valueText.text = sharePonude.VratiBrojDijamnataZaShare().ToString();
					}
				}else if(shopOffers[i].itemType == ItemType.follow)
				{
					if(followPonude.PrebrojAktivnePonude() == 0)
					{
						shopOffers[i].item.SetActive(false);
					}else
					{
						shopOffers[i].item.SetActive(true);
						shopOffers[i].coin.SetActive(false);
						shopOffers[i].diamond.SetActive(true);
						shopOffers[i].valueText.text = followPonude.VratiBrojDijamanataZaFollow().ToString();
					}
				}
			}
		}
		// Cancelled before restarting, so repeated redraws keep a single one-second poll; a delay
		// of 0 runs the first check at once.
		CancelInvoke ("ProveravajVideoReklame");
		InvokeRepeating ("ProveravajVideoReklame", 0, 1);
	}

	/// <summary>
	/// Returns the diamond price of the first row with the given type; with no such row, the index
	/// stays 0 and the price of row 0 is returned.
	/// </summary>
	int VratiCenuCoinaZaPaket(ItemType tipPaketa)
	{
		int indeks = 0;
		for (int i = 0; i < shopOffers.Length; i++) 
		{
			if(shopOffers[i].itemType == tipPaketa)
			{
				indeks = i;
				break;
			}
		}

		return shopOffers [indeks].cenaCoinaZaDijamante;
	}

	/// <summary>
	/// Runs every second while the shop is active, shows row 0 from Konstante.imaVideoReklame, and
	/// asks the communication object to refresh availability, so a change shows up on a later tick.
	/// </summary>
	void ProveravajVideoReklame()
	{
		if(Konstante.imaVideoReklame)
		{
			shopOffers[0].item.SetActive(true);
		}else
		{
			shopOffers[0].item.SetActive(false);
		}
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriVideoReklame("ostalo");
		}
	}

	/// <summary>
	/// Only resuming is handled; the offers are redrawn after a short delay so the labels and
	/// visibility reflect the Konstante values at that time.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if(!paused)
		{
			StartCoroutine("PodesiDugmicePosleVracanjauIgru");
		}
	}

	private IEnumerator PodesiDugmicePosleVracanjauIgru()
	{
		yield return new WaitForSeconds(0.5f);
		SetUpShopOffers();
	}

	/// <summary>
	/// With on = 0 it stores the name and sets the Animator bool to true; any other value clears
	/// the bool on the stored object, and the arg passed on release is not used.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
			
		}else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}

	/// <summary>
	/// Returns the name of the first collider hit within 30 units along the HUD camera ray through
	/// the pointer, or an empty string on a miss; only 3D colliders are found.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
			Ray ray;
			RaycastHit hit;
			// The offset is added to the screen position before the ray is built, so it changes
			// the ray's start depth, not the pointed pixel.
			ray =  HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
			if (Physics.Raycast (ray, out hit, 30))
			{
				return hit.transform.name;
		      
			}	
		return string.Empty;
	}

}
