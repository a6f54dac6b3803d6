/*
 * Drives the bathroom-decor screen on top of the DecorKupatilo logic script. On enable it shows an
 * unseen or the active element of category 0, then refreshes the name text, the select button and
 * the premium star. Update turns mouse input into button actions by raycasting from HUDCamera on
 * press and on release, and acts only when both hit the same button. The select button branches on
 * the element's state into selecting it, a coin purchase that starts a timer, a diamond payment, a
 * trade dialog or an unlock-now dialog. Values for those dialogs are passed through Konstante, and
 * the public Buy methods later read them back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DecorKupatiloInterfejs : MonoBehaviour
{
    public DecorKupatilo logicScript;
    /// <summary>
    /// Each button is recognised by comparing the raycast hit transform to these references, so
    /// they must be the exact transforms that carry the colliders.
    /// </summary>
    public Transform btnLeft, btnRight, btnshopZaCoins, btnshopZaDiamonds, btnExit, btnSelect;

    /// <summary>
    /// Holds the button transform hit on mouse-down. A release counts only if it hits this same
    /// transform, so dragging off a button cancels the click.
    /// </summary>
    Transform tempTransform;
    public Transform ControlFlow, ControlCoins;
    /// <summary>
    /// Marker for a newly unlocked element. It is shown while an unseen element is displayed and
    /// hidden on navigation, on select and when the state becomes Selected.
    /// </summary>
    public GameObject newItemDugme;
    public Camera HUDCamera;
    /// <summary>
    /// Optional object (null-checked) that is hidden while this screen is enabled and reactivated
    /// when it is disabled.
    /// </summary>
    public GameObject kovcegZaVideoReklame;

    public GameObject zvezdica;

    public Text ElementName;

    /// <summary>
    /// Name of the object hit on the last mouse-down. AnimacijaDugmeta uses it to animate the
    /// pressed object.
    /// </summary>
    private string kliknuoNa = string.Empty;
    /// <summary>
    /// Starts at -1, so the first ClickOnButton call always resets the other elements.
    /// </summary>
    private int prethodniIndeks = -1;       //Ovde se cuva za koju kategoriju smo poslednji put kliknuli

    /// <summary>
    /// Keeps the pressed object's name from press to release, so the release animation targets that
    /// object whatever name is passed then.
    /// </summary>
    private string pom = string.Empty;

    void SetObjects()
    {
        // Hidden only if it is currently active in the hierarchy.
        if (kovcegZaVideoReklame != null && kovcegZaVideoReklame.activeInHierarchy)
        {
            kovcegZaVideoReklame.SetActive(false);
        }
    }
    void ReturnObjects()
    {
        if (kovcegZaVideoReklame != null)
        {
            // Activated unconditionally on disable, even if it was inactive before the screen
            // opened.
            kovcegZaVideoReklame.SetActive(true);
        }
    }
    void OnEnable()
    {
        SetObjects();

        // Unseen elements of category 0 take priority: the next unseen one is shown and the
        // new-item marker is turned on. Otherwise the category's active element is shown.
        if (logicScript.getUnseenElements(0).Count > 0)
        {
            logicScript.ViewNextUnseenElement(0);
            newItemDugme.SetActive(true);
        }
        else
        {
            logicScript.ViewElement(0, logicScript.getActiveElementIndex(0));
        }

        // The current element must be chosen first, because the text, button and star all read it.
        SetElementText(logicScript.GetCurrentElementName());
        SetAppropriateSelectButton();
        PodesiZvezdicu();

        // Stops all sounds, then loops the screen soundtrack; Exit stops this same loop.
        KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke();
        KontrolaZvuka.kontrolaZvuka.PustiLoop((int)KontrolaZvuka.koriscenjeZvukova.soundtrackMd);
    }
    /// <summary>
    /// States are checked in order: select, buyable, temp-bought, locked, and the first match wins.
    /// Elements in other states (premium, daily bonus, stones, install game) do nothing here apart
    /// from hiding the new-item marker.
    /// </summary>
    void ClickedSelectedButton()
    {
        newItemDugme.SetActive(false);

        if (logicScript.IsCurrentElementSelect())
        {
            // An already selected element plays goodItem instead of selectScheme, but it is still
            // re-applied below.
            if (logicScript.IsCurrentElementSelected())
            {
                KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.goodItem);
            }
            else
            {
                KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.selectScheme);
            }

            // Applies the current element as the category's active prop and then stores it as
            // active data. The bought paths repeat this same pair.
            logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
            logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());

            SetSelectButton(SelectButtonType.Selected);

            // Set on every path that changes the active decor.
            Konstante.promenioDecorSobe = true;
        }
        else if (logicScript.IsCurrentElementBuyable())
        {
            // Coins do not unlock the element outright. They mark it temp-bought and switch the
            // button to Timer, and the timer or a diamond payment finishes the purchase.
            if (logicScript.getCurrentElementPrice() <= Konstante.brojKoina)
            { // Ima dovoljno coina
                KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.coinFly);
                ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(logicScript.getCurrentElementPrice());

                logicScript.SetCurrentElementTempBought();

                SetSelectButton(SelectButtonType.Timer);
            }
            else
            { // Nema dovoljno coina-- ide u menjacnicu diamonds u coins
                KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.badItem);

                // Despite its name, this holds the element's coin price.
                int diamondsPrice = logicScript.getCurrentElementPrice(); 
                int missingCoinsToBuyElement = diamondsPrice - Konstante.brojKoina;    //Broj koina koji trenutno nemam a potrebni su da bi kupio

                // Converts missing coins at 100 coins per diamond, rounded. Example: price 750
                // with 480 coins leaves 270 missing, giving 2.7 and then 3 diamonds.
                // Mathf.RoundToInt rounds halves to even, so 250 missing gives 2.5 and then 2.
                float numberOfDiamondsNeeded = missingCoinsToBuyElement / (float)100; //Ukupan broj dijamanata koji su potrebni za kolicinu koina koja fali
                numberOfDiamondsNeeded = Mathf.RoundToInt(numberOfDiamondsNeeded);    //Zaokruzi na ceo

                // Without this guard, a shortfall of 40 would give 0.4 and then 0 diamonds. Any
                // shortfall of up to 100 coins costs exactly 1.
                if(missingCoinsToBuyElement<=100)
                    numberOfDiamondsNeeded = 1f;    // Osigurava da kolicina dijamanata koja fali nije manja od 1 za male kolicine

                // Called before either dialog opens, whether or not the player has enough
                // diamonds.
                logicScript.SetOnEnd();
                // Proveravam da li imam dovoljno dijamanata
                if (Konstante.brojDijamanata >= numberOfDiamondsNeeded)
                {   //Imam dovoljno dijamanata
                    // Stored for the trade dialog; BuyItem deducts brojDijamantaZaTrade.
                    Konstante.brojKoinaKojiFaleDoCene = missingCoinsToBuyElement;    //Pamtim koliko mi TACNO koina fali
                    Konstante.brojDijamantaZaTrade = (int)numberOfDiamondsNeeded;
                    ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliMenjacnicuDijalog();
                }
                else
                { //U slucaju da nema dovoljno dijamanata
                    ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNotEnoughDiamondsDijalog();
                }
            }
            
        }
        else if (logicScript.IsCurrentElementTempBought())
        { // Da li ima dovoljno diamantsa
            // A temp-bought element can be finished early by paying its diamond price. On success
            // it becomes bought and is applied as active, as in the select branch.
            if (logicScript.getCurrentElementPriceDimonds() <= Konstante.brojDijamanata)
            { // Ima dovoljno diamantsa                
                KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.coinFly);
                ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojDijamanata(logicScript.getCurrentElementPriceDimonds());

                logicScript.SetCurrentElementBought();

                logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
                logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());


                SetSelectButton(SelectButtonType.Selected);

                Konstante.promenioDecorSobe = true;
            }
            else
            { // Nema dovoljno diamantsa                
                KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.badItem);
                // SetOnEnd runs before the dialog, as in the coin-shortfall path.
                logicScript.SetOnEnd();
                ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNotEnoughDiamondsDijalog();
            }
        }
        else if (logicScript.IsCurrentElementLocked())
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.badItem);
            Debug.Log("Zakljucan upali Locked Unitil Level");

            // The unlock-now cost is the coin price divided by 100 with integer division, plus the
            // diamond price. Example: 750 coins and 5 diamonds gives 7 + 5 = 12.
            int diamondsPrice= logicScript.getCurrentElementPrice() / 100 + logicScript.getCurrentElementPriceDimonds();
            // Stored for UnlockNowDijalog and for BuyItemUnlockNow, which deducts this amount.
            Konstante.unlockNowCena = diamondsPrice;
            Konstante.unlockNowLevel = logicScript.getCurrentElementUnlockLvl();

            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UnlockNowDijalog();

        }
    }

    //Metoda za nivoe ovog ekrana kada kupi za unlock now
    public void BuyItemUnlockNow()
    {
        // Relies on unlockNowCena, which the locked branch of ClickedSelectedButton set for the
        // same current element. The element becomes bought at once and skips the timer phase.
        ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojDijamanata(Konstante.unlockNowCena);
        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.goodItem);

        logicScript.SetCurrentElementBought();
        logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
        logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());


        SetSelectButton(SelectButtonType.Selected);

        Konstante.promenioDecorSobe = true;
    }

    //Metoda za nivoe ovog ekrana kada kupi za coinove u toku kupatilskog ekrana
    public void BuyItem()
    {
        // Completes the trade-dialog purchase. Diamonds are deducted by the amount stored in
        // brojDijamantaZaTrade, then the element enters the temp-bought timer phase exactly as a
        // direct coin purchase does.
        ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(Konstante.brojKoina);
        ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojDijamanata(Konstante.brojDijamantaZaTrade);
        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.goodItem);

        logicScript.SetCurrentElementTempBought();
        SetSelectButton(SelectButtonType.Timer);
    }

    /// <summary>
    /// Called by timerDecorKupatilo when the remaining time is used up. The element becomes bought
    /// but not applied, so the button offers Select.
    /// </summary>
    public void IstekloVremeOtkljucajItem()
    {
        logicScript.SetCurrentElementBought();
        SetSelectButton(SelectButtonType.Select);
    }

    void OnDisable()
    {
        ReturnObjects();
    }
    /// <summary>
    /// Screen-local button states; SetSelectButton maps them onto SelectButtonInterface types, with
    /// some names differing.
    /// </summary>
    public enum SelectButtonType { Selected, LockedUntil, Select, Premium, Buy, DialyBonus, InstallGame , GameStones, Timer}
    void Update()
    {
        // Escape is ignored while Konstante.dialogActive is set, so a key press meant for a dialog
        // does not close the screen.
        if (Input.GetKeyUp(KeyCode.Escape) && !Konstante.dialogActive) //provera dinamicki aktivnog dijaloga
        {
            Exit();
        }


        // On press, any hit object is animated by name, but only the six buttons are remembered as
        // the click target.
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                kliknuoNa = hit.transform.name;
                AnimacijaDugmeta(kliknuoNa, 0);

                if (hit.transform == btnLeft)
                {
                    tempTransform = btnLeft;
                }
                else if (hit.transform == btnRight)
                {
                    tempTransform = btnRight;
                }
                else if (hit.transform == btnSelect)
                {
                    tempTransform = btnSelect;
                }
                else if (hit.transform == btnExit)
                {
                    tempTransform = btnExit;
                }
                else if (hit.transform == btnshopZaCoins)
                {
                    tempTransform = btnshopZaCoins;
                }
                else if (hit.transform == btnshopZaDiamonds)
                {
                    tempTransform = btnshopZaDiamonds;
                }

            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // The release animation runs even when the ray misses, so the pressed object never
            // stays in its pressed state.
            Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
            AnimacijaDugmeta(kliknuoNa, 1);

            RaycastHit hit;

            if (Physics.Raycast(ray, out hit) && hit.transform == tempTransform)
            {

                if (hit.transform == btnLeft)
                {
                    KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.changeScheme);
                    // The arrows always work on category 0, and the star is refreshed after the
                    // element changes.
                    ClickOnButton(0, NextOrPrev.previous);
                    PodesiZvezdicu();
                }
                else if (hit.transform == btnRight)
                {
                    KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.changeScheme);
                    ClickOnButton(0, NextOrPrev.next);
                    PodesiZvezdicu();
                }
                else if (hit.transform == btnSelect)
                {
                    ClickedSelectedButton();
                }
                else if (hit.transform == btnExit)
                {
                    KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.selectScheme);
                    Exit();
                }
                else if (hit.transform == btnshopZaCoins)
                {
                    KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.selectScheme);
                    // Records that the shop was opened from this screen before the coin or diamond
                    // shop is shown.
                    Konstante.shopIzKupatila = true;
                    ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaCoins();
                }
                else if (hit.transform == btnshopZaDiamonds)
                {
                    KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.selectScheme);
                    Konstante.shopIzKupatila = true;
                    ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaDijamante();
                }

            }
        }
    }

    void Exit()
    {
        // The logic script is told the screen is ending and its active data is read back before
        // the soundtrack stops and the room switch is delayed.
        logicScript.SetOnEnd();
        logicScript.GetActiveData();
        KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk((int)KontrolaZvuka.koriscenjeZvukova.soundtrackMd);

        StartCoroutine(VratiUPrethodnuSobu());
    }

    void PodesiZvezdicu()
    {
        if (logicScript.IsCurrentElementPremium())
        {
            zvezdica.SetActive(true);
        }
        else
        {
            zvezdica.SetActive(false);
        }
    }

    IEnumerator VratiUPrethodnuSobu()
    {
        // Half a second of scaled game time passes before the previous room is shown.
        yield return new WaitForSeconds(.5f);
        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliPrethodnuSobu();
    }

    void ClickOnButton(int buttonIndex, NextOrPrev nextOrPrev)
    {
        // buttonIndex is a category index. Switching to a different category resets the elements
        // of the other categories once.
        newItemDugme.SetActive(false);

        if (prethodniIndeks != buttonIndex)
        {
            prethodniIndeks = buttonIndex;
            logicScript.ResetOtherElements(buttonIndex);
        }


        logicScript.SetItemsVisible();

        if (nextOrPrev == NextOrPrev.next)
        {
             // Forward navigation shows unseen elements first and sets the new-item marker.
             // Backward navigation never checks for unseen elements.
             if (logicScript.getUnseenElements(buttonIndex).Count > 0)
                {
                    logicScript.ViewNextUnseenElement(buttonIndex);
                    newItemDugme.SetActive(true);
                }
                else
                {
                    logicScript.ViewNextElement(buttonIndex);
                }           
        }
        else
        {
            logicScript.ViewPrevElement(buttonIndex);
        }

        SetElementText(logicScript.GetCurrentElementName());
        SetAppropriateSelectButton();
    }

    public void SetElementText(string tekst)
    {
        ElementName.text = tekst;
    }

    /// <summary>
    /// Earlier checks win. For example, a selected element shows Selected even if it is also
    /// premium. A premium element shows Premium only when fullGame is off, and otherwise falls
    /// through to Buy if it is buyable. An element matching no state only logs a message.
    /// </summary>
    public void SetAppropriateSelectButton()
    {
        if (logicScript.IsCurrentElementSelected())
        {
            SetSelectButton(SelectButtonType.Selected);
        }
        else if (logicScript.IsCurrentElementLocked())
        {
            SetSelectButton(SelectButtonType.LockedUntil);
        }
        else if (logicScript.IsCurrentElementSelect())
        {
            SetSelectButton(SelectButtonType.Select);
        }
        else if (logicScript.IsCurrentElementForDialyBonus())
        {
            SetSelectButton(SelectButtonType.DialyBonus);
        }
        else if (logicScript.IsCurrentElementTempBought())
        {
            SetSelectButton(SelectButtonType.Timer);
        }
        else if (logicScript.IsCurrentElementForStones())
        {
            SetSelectButton(SelectButtonType.GameStones);
        }
        else if (logicScript.IsCurrentElementForInstallGame())
        {
            SetSelectButton(SelectButtonType.InstallGame);
        }
        else if (logicScript.IsCurrentElementPremium() && !Konstante.fullGame)
        {
            SetSelectButton(SelectButtonType.Premium);
        }
        else if (logicScript.IsCurrentElementBuyable())
        {
            SetSelectButton(SelectButtonType.Buy);
        }
        else
        {
            Debug.Log("Greska Decor Dnevna Interfejs");
        }
    }

    /// <summary>
    /// Besides choosing the type, LockedUntil also writes the unlock level and Buy writes the coin
    /// price from the current element. Selected also hides the new-item marker. DialyBonus maps to
    /// PremiumChestCode and GameStones to PremiumChest7Days.
    /// </summary>
    public void SetSelectButton(SelectButtonType selectButtType)
    {
        if (selectButtType == SelectButtonType.Selected)
        { //Selected
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Selected);
            newItemDugme.SetActive(false);
        }
        else if (selectButtType == SelectButtonType.LockedUntil)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.LockedUntilLevel);
            btnSelect.GetComponent<SelectButtonInterface>().SetUnlockAtLevelText(logicScript.getCurrentElementUnlockLvl());
        }
        else if (selectButtType == SelectButtonType.Timer)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Timer);
        }
        else if (selectButtType == SelectButtonType.Select)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Select);
        }
        else if (selectButtType == SelectButtonType.DialyBonus)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.PremiumChestCode);
        }
        else if (selectButtType == SelectButtonType.GameStones)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.PremiumChest7Days);
        }
        else if (selectButtType == SelectButtonType.InstallGame)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.InstallGame);
        }
        else if (selectButtType == SelectButtonType.Premium)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Premium);
        }
        else if (selectButtType == SelectButtonType.Buy)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Buy);
            btnSelect.GetComponent<SelectButtonInterface>().SetBuyPriceText(logicScript.getCurrentElementPrice());
        }
    }

    void PrintColorArray(Color[] colorsForMenu)
    {
        string boje = string.Empty;
        for (int i = 0; i < colorsForMenu.Length; i++)
        {
            boje += " " + colorsForMenu[i];
        }
        
    }

    enum NextOrPrev { next, previous }

    //Metoda za animaciju dugmeta 
    void AnimacijaDugmeta(string arg, int on)
    {
        // on == 0 means press: it stores the name and sets the "dugmePritisnuto" Animator bool.
        // Any other value clears that bool on the stored object and ignores arg. GameObject.Find
        // only finds active objects, and objects without an Animator are skipped.
        if(on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

}
