/*
 * Drives the bedroom decor screen: it turns clicks on on-screen buttons into browsing, selecting
 * and buying room items, all through the DecorSpavaca logic script, which holds the current
 * category and element. Update casts rays from the HUD camera and runs a button's action only when
 * press and release land on the same transform. The select button's look is picked from the
 * current element's state by SetAppropriateSelectButton. Purchases move money through
 * CoinsKontroler and the shared Konstante fields, and open dialogs through
 * KontrolaProtokaKrozEkrane, whose callbacks (BuyItem, BuyItemUnlockNow) read back the values
 * stored before the dialog opened.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DecorSpavacaInterfejs : MonoBehaviour {

	private enum NextOrPrev{
		next,
		previous
	}

	public DecorSpavaca logicScript;

	/// <summary>
	/// Name of the transform hit on mouse press, handed to the button animation on press and
	/// release.
	/// </summary>
	private string kliknuoNa = string.Empty;
	/// <summary>
	/// Last category index passed to ClickOnButton; starts at -1 so the first click always resets
	/// the other elements.
	/// </summary>
	private int prethodniIndeks = -1;
	/// <summary>
	/// Name of the pressed button, kept so the release can clear the same animator that the press
	/// set.
	/// </summary>
	private string pom = string.Empty;

	public Transform btnLeft;
	public Transform btnRight;
	public Transform btnshopZaCoins;
	public Transform btnshopZaDiamonds;
	public Transform btnExit;
	public Transform btnSelect;
	/// <summary>
	/// Transform hit on mouse press; on release an action runs only if the ray hits this same
	/// transform.
	/// </summary>
	private Transform tempTransform;

	public Transform ControlFlow;
	public Transform ControlCoins;

	/// <summary>
	/// Tag object shown while an element the player has not seen yet is on display.
	/// </summary>
	public GameObject newItemDugme;

	public Camera HUDCamera;
	/// <summary>
	/// Objects hidden while this screen is enabled and shown again when it is disabled.
	/// </summary>
	public GameObject[] kovcegZaVideoReklame;

	public GameObject zvezdica;

	public Text ElementName;

	private void OnEnable()
	{
		//imas nove elemente u tom slucaju pokazi te elemente
		if(logicScript.getUnseenElements(0).Count>0){
			// Unseen elements in category 0 take priority over the saved active element, and the
			// new-item tag is shown for them.
			logicScript.ViewNextUnseenElement (0);
			newItemDugme.SetActive (true);
		}else{
			//pokazi poslednji item kog se dete sete da je ostavilo
			logicScript.ViewElement(0,logicScript.getActiveElementIndex(0));
		}
		// Text, select button and premium star are refreshed only after the element shown has been
		// chosen, because all three read the current element.
		SetElementText (logicScript.GetCurrentElementName ());
		SetAppropriateSelectButton(); 
		PodesiZvezdicu ();



		//pustanje zvuka
		KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke();
		KontrolaZvuka.kontrolaZvuka.PustiLoop((int)KontrolaZvuka.koriscenjeZvukova.soundtrackMd);//music in spavaca_scena called tehnojazz-SHORT1

		// Hides every active, non-null object in the array; OnDisable turns them back on.
		for (int i = 0; i < kovcegZaVideoReklame.Length; i++) {
			if (kovcegZaVideoReklame [i] != null && kovcegZaVideoReklame [i].activeInHierarchy) {
				kovcegZaVideoReklame [i].SetActive (false);
			}
		}
	}

	/// <summary>
	/// Runs the select button's action for the current element; the checks go in order (select,
	/// buyable, temp bought, locked) and only the first match acts.
	/// </summary>
	private void ClickedSelectedButton(){

		// sakrije novi item tag jer upravo kliknem da hoću da ostavim taj item u sobi
		newItemDugme.SetActive (false);

		//da li je selektovana opcija kliknuta
		if (logicScript.IsCurrentElementSelect ()) { 
			//ostavi item u kovcegu za taj deo sobe
			if (logicScript.IsCurrentElementSelected ()) {
				//ovo u redu pustaj
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface ((int)KontrolaZvuka.zvuciInterface.goodItem);//ok selektujem to
			} else {
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface ((int)KontrolaZvuka.zvuciInterface.selectScheme);//click 4
			}
			// Stores the current category and element as active and saves that category's data
			// before the button changes to Selected.
			logicScript.SetActiveProp (logicScript.getCurrentCategoryIndex (), logicScript.getCurrentElementIndex (logicScript.getCurrentCategoryIndex ()));
			logicScript.SetActiveDataForCategory (logicScript.getCurrentCategoryIndex ());
			SetSelectButton(SelectButtonType.Selected);
			Konstante.promenioDecorSobe = true;
		} else if (logicScript.IsCurrentElementBuyable ()) {
			//ako ima para
			if (logicScript.getCurrentElementPrice () <= Konstante.brojKoina) {
				//ako cena koju mi je kasa utvrdila uzmi je
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface ((int)KontrolaZvuka.zvuciInterface.coinFly);//cash register
				// Coin path: the coin price is paid and the element becomes temp bought, which
				// puts the select button into Timer mode.
				ControlCoins.GetComponent<CoinsKontroler> ().SmanjiBrojKoina (logicScript.getCurrentElementPrice ());
				logicScript.SetCurrentElementTempBought ();
				SetSelectButton (SelectButtonType.Timer);
			} else {
				//ako nemam dovoljno koina za posao otvori mi ponudu da naplatim diamante
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface ((int)KontrolaZvuka.zvuciInterface.badItem);//baaa
				int cenaKoje = logicScript.getCurrentElementPrice ();
				int razlikaKoja = cenaKoje - Konstante.brojKoina;
				// Diamonds offered for the missing coins: at 100 coins per diamond, rounded to the
				// nearest whole number. For example, price 780 with 300 coins gives 480, then 4.8,
				// then 5 diamonds. Any shortfall of 100 or less costs 1.
				float kolikoKovanica = razlikaKoja / 100f;
				kolikoKovanica = Mathf.RoundToInt (kolikoKovanica);
				if (razlikaKoja <= 100) {
					kolikoKovanica = 1;
				}
				logicScript.SetOnEnd ();

				// The shortfall and diamond count are stored in Konstante before the exchange
				// dialog opens; BuyItem reads the diamond count from there if the player agrees.
				if (Konstante.brojDijamanata >= kolikoKovanica) {
					//pitaj ga hoće li da menja
					Konstante.brojKoinaKojiFaleDoCene = razlikaKoja;
					Konstante.brojDijamantaZaTrade = (int)kolikoKovanica;
					ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().UpaliMenjacnicuDijalog ();
				} else {
					ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().UpaliNotEnoughDiamondsDijalog ();
				}
			}
		} else if (logicScript.IsCurrentElementTempBought ()) {
			//ako ima para
			if (logicScript.getCurrentElementPriceDimonds () <= Konstante.brojDijamanata) {
				//ako cena koju mi je kasa utvrdila uzmi je kao kupovinu !!!!!!
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface ((int)KontrolaZvuka.zvuciInterface.coinFly);//cash register
				// Temp-bought path: paying the current diamond price (which timerDecorSpavaca
				// keeps updating as time runs down) buys the element outright and selects it.
				ControlCoins.GetComponent<CoinsKontroler> ().SmanjiBrojDijamanata (logicScript.getCurrentElementPriceDimonds ());
				logicScript.SetCurrentElementBought ();
				logicScript.SetActiveProp (logicScript.getCurrentCategoryIndex (), logicScript.getCurrentElementIndex (logicScript.getCurrentCategoryIndex ()));
				logicScript.SetActiveDataForCategory (logicScript.getCurrentCategoryIndex ());
				SetSelectButton (SelectButtonType.Selected);
				Konstante.promenioDecorSobe = true;
			} else {
				//ako nemam dovoljno diamanata za posao otvori mi ponudu da kupim diamante
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.badItem);//baaa
				logicScript.SetOnEnd ();
				ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().UpaliNotEnoughDiamondsDijalog ();
			}
		} else if (logicScript.IsCurrentElementLocked ()) {
			//dialog unlock now
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface ((int)KontrolaZvuka.zvuciInterface.badItem);
			Debug.Log ("Zakljucan upali Locked Unitil Level");
			// Unlock-now price in diamonds is the coin price divided by 100 (integer division)
			// plus the diamond price, e.g. 250 coins and 3 diamonds gives 2 + 3 = 5.
			int ceneUnlockNow = logicScript.getCurrentElementPrice()/100+logicScript.getCurrentElementPriceDimonds();
			Konstante.unlockNowCena = ceneUnlockNow;
			Konstante.unlockNowLevel = logicScript.getCurrentElementUnlockLvl ();
			ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().UnlockNowDijalog ();
		}
	}

	/// <summary>
	/// Callback for the unlock-now dialog: charges the Konstante.unlockNowCena stored by
	/// ClickedSelectedButton, then buys and selects the current element.
	/// </summary>
	public void BuyItemUnlockNow(){
		ControlCoins.GetComponent<CoinsKontroler> ().SmanjiBrojDijamanata (Konstante.unlockNowCena);
		//ovo pusti zvuk kupovine u redu je
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.goodItem);//ok
		logicScript.SetCurrentElementBought ();
		logicScript.SetActiveProp (logicScript.getCurrentCategoryIndex (), logicScript.getCurrentElementIndex (logicScript.getCurrentCategoryIndex ()));
		logicScript.SetActiveDataForCategory (logicScript.getCurrentCategoryIndex ());
		SetSelectButton (SelectButtonType.Selected);
		Konstante.promenioDecorSobe = true;
	}

	/// <summary>
	/// Callback for the coin-for-diamond exchange: passes the whole current coin count and the
	/// stored trade diamonds to the coin controller, then marks the element temp bought.
	/// </summary>
	public void BuyItem(){
		ControlCoins.GetComponent<CoinsKontroler> ().SmanjiBrojKoina (Konstante.brojKoina);
		ControlCoins.GetComponent<CoinsKontroler> ().SmanjiBrojDijamanata (Konstante.brojDijamantaZaTrade);
		//ovo pusti zvuk kupovine u redu je
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.goodItem);//ok
		logicScript.SetCurrentElementTempBought ();
		SetSelectButton (SelectButtonType.Timer);
	}

	/// <summary>
	/// Called by timerDecorSpavaca when the countdown ends or has already ended: the element
	/// becomes bought and the button shows Select.
	/// </summary>
	public void IstekloVremeOtkljucajItem(){
		logicScript.SetCurrentElementBought ();
		SetSelectButton (SelectButtonType.Select);
	}

	/// <summary>
	/// Button states this screen works with; SetSelectButton maps them to SelectButtonInterface's
	/// own types.
	/// </summary>
	public enum SelectButtonType{
		Selected,
		LockedUntil,
		Select,
		Premium,
		Buy,
		DialyBonus,
		InstallGame,
		GameStones,
		Timer
	}

	private void OnDisable()
	{
		//kada izlazim sa scene
		for (int i = 0; i < kovcegZaVideoReklame.Length; i++) {
			if (kovcegZaVideoReklame [i] != null) {
				kovcegZaVideoReklame [i].SetActive (true);
			}
		}
	}

	private void Update(){
		// Escape leaves the screen only while no dialog is open.
		if (Input.GetKeyUp(KeyCode.Escape) && !Konstante.dialogActive)
		{
			Exit ();
		}
				
		// Press records the hit button and starts its animation; release stops the animation and
		// acts only if it hits the same button.
		if (Input.GetMouseButtonDown(0))
		{
			// Send a ray to where the mouse points
			Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit))
			{
				kliknuoNa = hit.transform.name;
				AnimacijaDugmeta (kliknuoNa, 0);
				if (hit.transform == btnLeft)
				{
					tempTransform = btnLeft;
				}else if (hit.transform == btnRight)
				{
					tempTransform = btnRight;
				}else if (hit.transform == btnSelect)
				{
					tempTransform = btnSelect;
				}else if (hit.transform == btnExit)
				{
					tempTransform = btnExit;
				}else if (hit.transform == btnshopZaCoins)
				{
					tempTransform = btnshopZaCoins;
				}else if (hit.transform == btnshopZaDiamonds)
				{
					tempTransform = btnshopZaDiamonds;
				}
			}
		}else if (Input.GetMouseButtonUp(0))
		{
			Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
			AnimacijaDugmeta (kliknuoNa, 1);
			RaycastHit hit;
			
			if (Physics.Raycast(ray, out hit))
			{
				if (hit.transform == tempTransform)
				{
					if (hit.transform == btnLeft)
					{
						//PREVIOUS
						KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.changeScheme);//preko koo
						// Left and right both browse category 0, then refresh the premium star for
						// the new element.
						ClickOnButton(0,NextOrPrev.previous);
						PodesiZvezdicu ();
						
					}else if (hit.transform == btnRight)
					{
						//NEXT
						KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.changeScheme);//preko koo
						ClickOnButton(0,NextOrPrev.next);
						PodesiZvezdicu ();
						
					}else if (hit.transform == btnSelect)
					{
						//KONTROLA SELECT BUTTONA STA IMA DA RADI 
						ClickedSelectedButton();
					}else if (hit.transform == btnExit)
					{
						//EXIT
						KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.selectScheme);//klik
						Exit();
					}else if (hit.transform == btnshopZaCoins)
					{
						KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.selectScheme);//klik
						//idi u shop za coins
						Konstante.shopIzSpavace = true;
						ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().UpaliShopZaCoins ();
					}else if (hit.transform == btnshopZaDiamonds)
					{
						KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.selectScheme);//klik
						//idi u shop za dijamanre
						Konstante.shopIzSpavace = true;
						ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().UpaliShopZaDijamante ();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Calls SetOnEnd and GetActiveData on the logic script and stops the soundtrack, then returns
	/// to the previous room after a half-second delay.
	/// </summary>
	private void Exit(){
		logicScript.SetOnEnd();//dananimacija
		logicScript.GetActiveData ();
		//pusti zvuk pre izlaska
		KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk((int)KontrolaZvuka.koriscenjeZvukova.soundtrackMd);
		StartCoroutine (VratiUPrethodnuSobu ());
	}

	IEnumerator VratiUPrethodnuSobu(){
		yield return new WaitForSeconds(0.5f);
		ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliPrethodnuSobu ();
	}

	//kada predjem na novi item proveri da li je on premium ako jeste onda upali zvezdicu 

	private void PodesiZvezdicu(){
		if (logicScript.IsCurrentElementPremium ()) {
			zvezdica.SetActive (true);
		} else {
			zvezdica.SetActive (false);
		}
	}

	/// <summary>
	/// Browses one category: switching to a different category first resets the other elements;
	/// next prefers unseen elements (showing the new tag), previous does not.
	/// </summary>
	private void ClickOnButton(int buttonIndex, NextOrPrev nextOrPrev)
	{
		// sakrije novi item tag jer upravo pogledam 
		newItemDugme.SetActive (false);

		if (prethodniIndeks!=buttonIndex){
			prethodniIndeks = buttonIndex;
			//ovde da se ofirkiju svi ostali itemi
			logicScript.ResetOtherElements (buttonIndex);
		}
		//pokazi aktivan
		logicScript.SetItemsVisible ();
		if (nextOrPrev==NextOrPrev.next){
			//daj mi taj element koji se juse nije pojavljivao
			if (logicScript.getUnseenElements (buttonIndex).Count>0) {
				logicScript.ViewNextUnseenElement (buttonIndex);
				newItemDugme.SetActive (true);
			} else {
				logicScript.ViewNextElement (buttonIndex);
			}
		}else{
			logicScript.ViewPrevElement (buttonIndex);
		}
		//postavljam nazive
		SetElementText (logicScript.GetCurrentElementName ());
		SetAppropriateSelectButton ();
	}

	public void SetElementText(string tekst){
		ElementName.text = tekst;;
	}
	
	
	
	/// <summary>
	/// First matching state wins, so the order decides: selected beats locked, locked beats select,
	/// and so on; Premium applies only when Konstante.fullGame is false. An element matching none
	/// only logs.
	/// </summary>
	public void SetAppropriateSelectButton()
	{
		//proveri da li je setovan selected

		if (logicScript.IsCurrentElementSelected()) {
			SetSelectButton (SelectButtonType.Selected);
		}else if(logicScript.IsCurrentElementLocked())
		{
			SetSelectButton (SelectButtonType.LockedUntil);
		} else if(logicScript.IsCurrentElementSelect()){
			SetSelectButton(SelectButtonType.Select);
		} else if( logicScript.IsCurrentElementForDialyBonus()){
			SetSelectButton(SelectButtonType.DialyBonus);
		} else if( logicScript.IsCurrentElementTempBought()){
			SetSelectButton(SelectButtonType.Timer);
		}else if (logicScript.IsCurrentElementForStones()) {
			SetSelectButton(SelectButtonType.GameStones);
		} else if (logicScript.IsCurrentElementForInstallGame()) {
			SetSelectButton (SelectButtonType.InstallGame);
		}else if (logicScript.IsCurrentElementPremium()&& !Konstante.fullGame) {
			SetSelectButton(SelectButtonType.Premium);
		}else if (logicScript.IsCurrentElementBuyable ()) {
			SetSelectButton (SelectButtonType.Buy);
		} else {
			Debug.Log ("Greska Decor Dnevna Interfejs");
		}
	}

	public void SetSelectButton(SelectButtonType selectButtType)
	{
		// Selected also hides the new-item tag, since a chosen element no longer counts as new.
		if(selectButtType == SelectButtonType.Selected){
			//unselect
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Selected);
			newItemDugme.SetActive (false);
		}else if( selectButtType == SelectButtonType.LockedUntil){
			//locked until
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.LockedUntilLevel);
			// Locked and Buy also fill in the unlock level or coin price from the current element.
			btnSelect.GetComponent<SelectButtonInterface>().SetUnlockAtLevelText(logicScript.getCurrentElementUnlockLvl());
		}else if( selectButtType == SelectButtonType.Timer){
			//Timer
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Timer);
		}else if( selectButtType == SelectButtonType.Select){
			//select
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Select);
		}else if( selectButtType == SelectButtonType.DialyBonus){
			//DialyBonus dugme
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.PremiumChestCode);
		}else if( selectButtType == SelectButtonType.GameStones){
			//Premium Chest 7 Days
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.PremiumChest7Days);
		}else if( selectButtType == SelectButtonType.InstallGame){
			//install game
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.InstallGame);
		}else if( selectButtType == SelectButtonType.Premium){
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Premium);	
		}else if( selectButtType == SelectButtonType.Buy){
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Buy);
			btnSelect.GetComponent<SelectButtonInterface>().SetBuyPriceText(logicScript.getCurrentElementPrice());
		}
	}


	private void PrintColorArray(Color[] colorsForMenu)
	{
		string arrays = string.Empty;
		for (int i = 0; i < colorsForMenu.Length; i++) {
			arrays += " " + colorsForMenu[i].ToString();
		}
	}
	/////animacija dugmeta
	private void AnimacijaDugmeta(string arg,int on){
		if (on == 0) {
			pom = arg;
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}
		} else {
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
			}
		}
	}

}
