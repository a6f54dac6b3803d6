/*
 * Runs the kitchen decor picker screen. Each frame it raycasts mouse presses through HUDCamera
 * against the button transforms, and acts only on a release that hits the same button as the
 * press. Left and right step through the items of category 0 via logicScript, then refresh the
 * item name, the select button state and the premium star. The select button moves the shown item
 * through its purchase states: selectable, coin-bought with a wait timer, finished with diamonds,
 * or locked with an unlock-now offer. Costs go to the trade and unlock dialogs through static
 * Konstante fields, which BuyItem and BuyItemUnlockNow later read back.
 */
using ArabicSupport;
using UnityEngine;
using UnityEngine.UI;

using System.Collections;
using System.Collections.Generic;

public class DecorKuhinjaInterfejs : MonoBehaviour {
	public DecorKuhinja logicScript;
	public Transform btnLeft,btnRight,btnshopZaCoins,btnshopZaDiamonds,btnExit,btnSelect;

	/// <summary>
	/// Holds the button hit on press. A release fires an action only when its ray hits this same
	/// transform, so dragging off a button cancels the click.
	/// </summary>
	private Transform tempTransform;//Za klik i odklik

	public Transform ControlFlow,ControlCoins; //Mini Kontrole
	public GameObject newItemDugme;
	public Camera HUDCamera;
	public GameObject zvezdica;
	public Text ElementName;

	/// <summary>
	/// Name of the object hit on press. It is used to start that object's press animation.
	/// </summary>
	private string kliknuoNa = string.Empty;
	private enum NextOrPrev{next,previous}
	/// <summary>
	/// Last category index passed to ClickOnButton. Starting at -1 makes the first step call
	/// ResetOtherElements.
	/// </summary>
	private int prethodniIndeks= -1;
	public enum SelectButtonType{Selected,LockedUntil,Select,Premium, Buy, DialyBonus, InstallGame,GameStones,Timer}

	private bool firstTime = true;
	/// <summary>
	/// Name of the object whose animator was set to pressed, so the release clears that same object
	/// even if the release ray hits something else.
	/// </summary>
	private string pom = string.Empty;
    // Use this for initialization
    
	private void OnEnable(){

		// If category 0 has unseen elements, the first of them is shown with the new-item badge;
		// otherwise the active element is shown. The name, button and star refresh below follow
		// whichever was chosen.
		if(logicScript.getUnseenElements(0).Count>0){
			logicScript.ViewNextUnseenElement (0);
			newItemDugme.SetActive (true);
		}else{
			logicScript.ViewElement(0, logicScript.getActiveElementIndex(0));
		}
		SetElementText(logicScript.GetCurrentElementName());//Podesavanje Imena itema u UI-u
		SetAppropriateSelectButton ();//Podesavanje Odgovarajuceg
		PodesiZvezdicu ();
		// Other sounds are stopped first so the soundtrack loop does not play over them.
		KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke();
		KontrolaZvuka.kontrolaZvuka.PustiLoop((int)KontrolaZvuka.koriscenjeZvukova.soundtrackMd);
	}

	/// <summary>
	/// The branches are tested in order and only the first matching state acts, so an element that
	/// is both selectable and buyable is treated as selectable.
	/// </summary>
	private void ClickedSelectedButton(){
		newItemDugme.SetActive(false);
			if(logicScript.IsCurrentElementSelect()){//Ako se radi o Selectable It3mu
                if (logicScript.IsCurrentElementSelected())
                {
                    KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.goodItem);
                }
                else
                {
                    KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.selectScheme);
                }
                
				// Records the shown element as the active one for the current category.
				// promenioDecorSobe flags that the room decor changed.
				logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));//Promeni aktivan element u set data
				logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
				SetSelectButton(SelectButtonType.Selected);
				Konstante.promenioDecorSobe=true;
			}
			else if(logicScript.IsCurrentElementBuyable()){//Ako je Buyable
				if(logicScript.getCurrentElementPrice() <= Konstante.brojKoina){//Ako ima dovoljan broj koina
					KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.coinFly);
					ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(logicScript.getCurrentElementPrice());
		
					// Coins are charged now, but the item only enters the temp bought state and
					// the button shows the timer. The timer script later completes the purchase
					// through IstekloVremeOtkljucajItem.
					logicScript.SetCurrentElementTempBought();
					SetSelectButton(SelectButtonType.Timer);
				}else{//Ako nema dovoljan broj koina
					KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.badItem);
					int cenaIteAKoIneki = logicScript.getCurrentElementPrice();
					// Missing coins are converted to diamonds at 100 per diamond. For example, a
					// price of 750 with 420 coins leaves 330 missing, which gives 3.3 and rounds
					// to 3 diamonds.
					int koinaIDJ = cenaIteAKoIneki - Konstante.brojKoina;
					float dijamantaID = (float)koinaIDJ/100;
					dijamantaID = Mathf.RoundToInt(dijamantaID);
					// Any shortfall of 100 or less costs one diamond. Without this, 40 missing
					// coins would round to 0 diamonds.
					if(koinaIDJ <= 100)
						dijamantaID = 1;
					logicScript.SetOnEnd();
					//Proveri da li ima dovoljan broj dijamanata da kupi koine da bi zasluzio pravo da mu se popup sa tradeom upali
					if(Konstante.brojDijamanata >= ((int)dijamantaID)){//Ima dovoljan broj Dijamanata
						// Saves the shortfall and the diamond cost for the trade dialog. BuyItem
						// later spends brojDijamantaZaTrade.
						Konstante.brojKoinaKojiFaleDoCene = koinaIDJ;
						Konstante.brojDijamantaZaTrade = (int)dijamantaID;
						ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliMenjacnicuDijalog();
					}
					else{//Dodati popup na kom pise da nema dovoljno dijamanata
						ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNotEnoughDiamondsDijalog();
					}
				}
			}
			else if(logicScript.IsCurrentElementTempBought()){
				// The diamond price of a temp bought item is the one the timer script keeps
				// updating through setDiamondPrice, so it shrinks as the wait runs down.
				if(logicScript.getCurrentElementPriceDimonds() <= Konstante.brojDijamanata){
					KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.coinFly);
					ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojDijamanata(logicScript.getCurrentElementPriceDimonds());
					logicScript.SetCurrentElementBought();
					logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));//Promeni aktivan element u set data
					logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
					SetSelectButton(SelectButtonType.Selected);
					Konstante.promenioDecorSobe=true;
				}else{
					KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.badItem);
					logicScript.SetOnEnd();
					ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNotEnoughDiamondsDijalog();
				}
			}
			else if(logicScript.IsCurrentElementLocked()){//Ako je zakljucan
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.badItem);
				Debug.Log("Zakljucan upali Locked Unitil Level");
				// The unlock cost is the coin price at 100 coins per diamond, using integer
				// division, plus the diamond price. For example, 550 coins and 3 diamonds give 5 +
				// 3 = 8.
				int unlockNow = (logicScript.getCurrentElementPrice() / 100) + logicScript.getCurrentElementPriceDimonds();
				Konstante.unlockNowCena=unlockNow;
				Konstante.unlockNowLevel = logicScript.getCurrentElementUnlockLvl();
				ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UnlockNowDijalog();
			}
	}

	/// <summary>
	/// Charges the diamond cost stored in Konstante.unlockNowCena by the locked branch, then buys
	/// and activates the current element the same way the diamond purchase does.
	/// </summary>
	public void BuyItemUnlockNow(){
		ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojDijamanata(Konstante.unlockNowCena);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.goodItem);
		logicScript.SetCurrentElementBought();
		logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));//Promeni aktivan element u set data
		logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
		SetSelectButton(SelectButtonType.Selected);
		Konstante.promenioDecorSobe=true;
	}

	/// <summary>
	/// Spends every coin held at the time of the call plus the stored trade diamonds, then puts the
	/// item into the timed temp bought state, as a direct coin purchase does.
	/// </summary>
	public void BuyItem(){
		ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(Konstante.brojKoina);
		ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojDijamanata(Konstante.brojDijamantaZaTrade);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.goodItem);
		logicScript.SetCurrentElementTempBought();
		SetSelectButton(SelectButtonType.Timer);
	}

	/// <summary>
	/// Finishes the timed purchase. The button shows Select rather than Selected, so the item is
	/// owned but not yet made active.
	/// </summary>
	public void IstekloVremeOtkljucajItem(){
		logicScript.SetCurrentElementBought();
		SetSelectButton(SelectButtonType.Select);
	}
		
	void OnDisable(){
	}
	
    // Update is called once per frame
    void Update()
    {
    	//Escape Kao nazad
		if (Input.GetKeyUp(KeyCode.Escape)) {
			// Escape leaves the screen only while no dialog is open.
			if(!Konstante.dialogActive){
				Exit ();
 			}
		}
		
    	// On press, the hit object starts its press animation whether or not it is one of the
    	// known buttons, and a matching button is remembered in tempTransform.
    	if(Input.GetMouseButtonDown(0)){
			Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray,out hit)){
				kliknuoNa =hit.transform.name;//PODESAVA ANIMACIJU
				AnimacijaDugmeta(kliknuoNa,0);
				if(hit.transform==btnLeft){
					tempTransform = btnLeft;
				}
				else if(hit.transform==btnRight){
					tempTransform = btnRight;
				}
				else if(hit.transform==btnSelect){
					tempTransform = btnSelect;
				}
				else if(hit.transform==btnExit){
					tempTransform = btnExit;
				}
				else if(hit.transform==btnshopZaCoins){
					tempTransform = btnshopZaCoins;
				}
				else if(hit.transform==btnshopZaDiamonds){
					tempTransform = btnshopZaDiamonds;
				}
			}
		}
		
		else if(Input.GetMouseButtonUp(0)){
			Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
			// The press animation is cleared before the raycast, so it also stops when the release
			// lands on nothing.
			AnimacijaDugmeta(kliknuoNa,1);
			RaycastHit hit;
			if(Physics.Raycast(ray,out hit)){
				if(hit.transform==tempTransform){
					if(hit.transform==btnLeft){
						KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.changeScheme);
						// Category 0 is the only category this screen steps through.
						ClickOnButton(0,NextOrPrev.previous);
						DeactivateColoringButtons();
						PodesiZvezdicu();
					}
					else if(hit.transform==btnRight){
						KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.changeScheme);
						ClickOnButton(0,NextOrPrev.next);
						DeactivateColoringButtons();
						PodesiZvezdicu();
					}
					else if(hit.transform==btnSelect){
						ClickedSelectedButton();
					}
					else if(hit.transform==btnExit){
						KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.selectScheme);
						Exit();
					}else if(hit.transform==btnshopZaCoins){
						KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.selectScheme);
						Konstante.shopIzKuhinje=true;
						ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaCoins();
					}else if(hit.transform==btnshopZaDiamonds){
						KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.selectScheme);
						Konstante.shopIzKuhinje=true;
						ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaDijamante();
					}
					
				}
			}
		}//Kraj MouseButtonUp
    }

	//Metod za Exit iz DecorKuhinja scene u prethodnu
	void Exit(){
		// Ends any pending state through SetOnEnd and calls GetActiveData before the scene switch,
		// which the coroutine runs after a short delay.
		logicScript.SetOnEnd();//Na kraju SetDATA
		logicScript.GetActiveData();
		KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk((int)KontrolaZvuka.koriscenjeZvukova.soundtrackMd);
		StartCoroutine(VratiUPrethodnuSobu());
	}
	
	void PodesiZvezdicu () {
		if(logicScript.IsCurrentElementPremium()){
			zvezdica.SetActive(true);
		}else{
			zvezdica.SetActive(false);
		}
	}
	
	IEnumerator VratiUPrethodnuSobu(){
		// Waits half a second before switching rooms.
		yield return new WaitForSeconds(0.5f);
		ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliPrethodnuSobu();
	}
	
	private void ClickOnButton(int buttonIndex, NextOrPrev nextOrPrev){
		newItemDugme.SetActive (false);
		// A change of category resets the other elements. With only category 0 in use, this
		// happens on the first step only.
		if(prethodniIndeks!=buttonIndex){//Za reset prikaza
			prethodniIndeks= buttonIndex;
			logicScript.ResetOtherElements(buttonIndex);
		}
		
		logicScript.SetItemsVisible();//Set all items visible = true
		
		if(nextOrPrev==NextOrPrev.next){
			// Next prefers unseen elements and shows the badge for them; Previous always steps
			// back without the badge.
			if(logicScript.getUnseenElements(buttonIndex).Count>0){
				logicScript.ViewNextUnseenElement (buttonIndex);
				newItemDugme.SetActive (true);
			}else{
				logicScript.ViewNextElement(buttonIndex);
			}
		}else{
			logicScript.ViewPrevElement(buttonIndex);
		}

		SetElementText(logicScript.GetCurrentElementName());//Podesavanje Imena itema u UI-u
		SetAppropriateSelectButton ();//Podesavanje Odgovarajuceg
	}
	
	private void DeactivateColoringButtons(){
		//No colloring
		
	}
	
	public void ColorStuff(int colorIndex){
		//Bez bojenja
	}
	
	private void ActivateColoringButtons(int testCategoryIndex, NextOrPrev nextOrPrev){
	}
	
	
	private void ActivateColoringButtonsForCurrentElement(int testCategoryIndex){
	}

	public void SetElementText(string tekst){
		ElementName.text = tekst;
	}
	
	/// <summary>
	/// The order sets priority: Selected wins over Locked, Locked over Select, and so on. Premium
	/// applies only when Konstante.fullGame is false. If no state matches, only a log line is
	/// written and the button stays as it was.
	/// </summary>
	public void SetAppropriateSelectButton(){
		if(logicScript.IsCurrentElementSelected()){
			SetSelectButton(SelectButtonType.Selected);
		}
		else if (logicScript.IsCurrentElementLocked()){//Ako ide out iz locked trigeruje Activated novi
			SetSelectButton(SelectButtonType.LockedUntil);
		}
		else if (logicScript.IsCurrentElementSelect()){//Else if or else u zavisnosti
			SetSelectButton(SelectButtonType.Select);
		}else if(logicScript.IsCurrentElementForDialyBonus()){
			SetSelectButton(SelectButtonType.DialyBonus);
		}else if(logicScript.IsCurrentElementTempBought()){
			SetSelectButton(SelectButtonType.Timer);
		}else if(logicScript.IsCurrentElementForStones()){
			SetSelectButton(SelectButtonType.GameStones);
		}else if(logicScript.IsCurrentElementForInstallGame()){
			SetSelectButton(SelectButtonType.InstallGame);
		}else if(logicScript.IsCurrentElementPremium() && !Konstante.fullGame){
			SetSelectButton(SelectButtonType.Premium);//Mora da se updejtuje odzad
		}else if(logicScript.IsCurrentElementBuyable()){
			SetSelectButton(SelectButtonType.Buy);
		}
		else{
			Debug.Log("Greska Decor Dnevna Interfejs");
		}
	}
	
	public void SetSelectButton(SelectButtonType selectButtType){
		if(selectButtType==SelectButtonType.Selected){
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Selected);
			// A selected item hides the new-item badge.
			newItemDugme.SetActive(false);
		}
		else if(selectButtType==SelectButtonType.LockedUntil){
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.LockedUntilLevel);
			// The locked state also shows the level at which the item unlocks.
			btnSelect.GetComponent<SelectButtonInterface>().SetUnlockAtLevelText(logicScript.getCurrentElementUnlockLvl());
		}
		else if(selectButtType==SelectButtonType.Timer){
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Timer);
		}
		else if(selectButtType==SelectButtonType.Select){
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Select);
		}
		else if(selectButtType==SelectButtonType.DialyBonus){
			// DialyBonus maps to the PremiumChestCode button state, and GameStones to
			// PremiumChest7Days.
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.PremiumChestCode);
		}
		else if(selectButtType==SelectButtonType.GameStones){
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.PremiumChest7Days);
		}
		else if(selectButtType==SelectButtonType.InstallGame){
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.InstallGame);
		}
		else if(selectButtType==SelectButtonType.Premium){
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Premium);
		}else if(selectButtType==SelectButtonType.Buy){
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Buy);
			// The buy state also shows the coin price.
			btnSelect.GetComponent<SelectButtonInterface>().SetBuyPriceText(logicScript.getCurrentElementPrice());
		}
	}
	
	
	private void PrintColorArray(Color[] colorsForMenu){
		string pom = string.Empty;
		for(int i=0;i<colorsForMenu.Length;i++){
			pom +=" "+colorsForMenu[i].ToString();
		}
	}
	
	/// <summary>
	/// With on set to 0, saves arg in pom and sets the dugmePritisnuto flag on that object's
	/// Animator. Any other value clears the flag on the object saved in pom. Nothing happens if no
	/// object has that name or it has no Animator.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on){
		if(on==0){
			pom=arg;//snimam kao global da bi iskljucio animaciju
			if(GameObject.Find(pom)!=null)
			if(GameObject.Find(pom).GetComponent<Animator>()!=null)
			GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);//Da ga gasi pa pali svaki put
		}
		else{
			if(GameObject.Find(pom)!=null){
			if(GameObject.Find(pom).GetComponent<Animator>()!=null)
			GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}

}
