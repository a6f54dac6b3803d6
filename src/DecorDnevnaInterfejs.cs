/*
 * Runs the decor screen for one category. On enable it shows the next unseen element of category
 * 0, or else the active one, then sets the name label, select button and premium star, and starts
 * the looping soundtrack. Update reads clicks by raycasting from HUDCamera on press and again on
 * release, and a button acts only when both hit the same transform. The select button goes through
 * ClickedSelectedButton, which either equips the element, spends coins to start a timed temporary
 * purchase, spends diamonds to finish one, or opens a dialog. BuyItem, BuyItemUnlockNow and
 * IstekloVremeOtkljucajItem finish those dialog and timer flows, with values passed through static
 * fields on Konstante.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DecorDnevnaInterfejs : MonoBehaviour {

    /// <summary>
    /// Direction for ClickOnButton; next moves to unseen elements first, previous never does.
    /// </summary>
    private enum NextOrPrev {
        next,
        previous
    }

    public DecorDnevna logicScript;
    public Transform btnLeft;
    public Transform btnRight;
    public Transform btnshopZaCoins;
    public Transform btnshopZaDiamonds;
    public Transform btnExit;
    public Transform btnSelect;
    /// <summary>
    /// Button hit on mouse down; a release only counts as a click when it hits this same transform.
    /// </summary>
    private Transform tempTransform;
    public Transform ControlFlow;
    public Transform ControlCoins;
    public GameObject newItemDugme;

    public Camera HUDCamera;

    public GameObject kovcegZaVideoReklame;
    public GameObject zvezdica;

    public Text ElementName;

    /// <summary>
    /// Screen-side button states; SetSelectButton maps DialyBonus to PremiumChestCode and
    /// GameStones to PremiumChest7Days, and the others to the same-named SelectButtonInterface
    /// state.
    /// </summary>
    public enum SelectButtonType
    {
        Selected, LockedUntil, Select, Premium, Buy, DialyBonus, InstallGame, GameStones, Timer
    }

    /// <summary>
    /// Name of the object hit on press, passed to AnimacijaDugmeta on both press and release.
    /// </summary>
    string kliknuoNa = string.Empty;
    /// <summary>
    /// Last category index given to ClickOnButton; the starting -1 makes the first click call
    /// ResetOtherElements.
    /// </summary>
    private int prethodniIndeks = -1;

    private bool firstTime = true;
    /// <summary>
    /// Object name stored on press, so that the release clears the animator of the object that was
    /// pressed.
    /// </summary>
    string pom = string.Empty;

    /// <summary>
    /// Hides the video-ad chest while this screen is enabled; ReturnObjects shows it again on
    /// disable, whatever its state was before.
    /// </summary>
    void SetObjects()
    {
        if (kovcegZaVideoReklame != null && kovcegZaVideoReklame.activeInHierarchy)
        {
            kovcegZaVideoReklame.SetActive(false);
        }
    }

    void ReturnObjects()
    {
        if (kovcegZaVideoReklame != null)
        {
            kovcegZaVideoReklame.SetActive(true);
        }
    }

    void OnEnable()
    {
        SetObjects();

        // Unseen elements of category 0 take priority, and the new-item badge marks them.
        if (logicScript.getUnseenElements(0).Count > 0)
        {
            logicScript.ViewNextUnseenElement(0);
            newItemDugme.SetActive(true);
        }
        else
        {
            logicScript.ViewElement(0, logicScript.getActiveElementIndex(0));
        }

        // These must run after an element is chosen, because all three read the current element.
        SetElementText(logicScript.GetCurrentElementName());
        SetAppropriateSelectButton();
        PodesiZvezdicu();

        // All sounds stop first so that only the soundtrack loops; Exit stops it again.
        KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke();
        KontrolaZvuka.kontrolaZvuka.PustiLoop((int)KontrolaZvuka.koriscenjeZvukova.soundtrackMd);

    }

    void OnDisable()
    {
        ReturnObjects();
    }

    /// <summary>
    /// The branches are tested in order (select, buyable, temp bought, locked) and the first match
    /// wins. An element matching none of them does nothing beyond hiding the badge.
    /// </summary>
    void ClickedSelectedButton()
    {
        newItemDugme.SetActive(false);

        if (logicScript.IsCurrentElementSelect())
        {
            // Only the sound differs between reselecting and newly selecting; both paths then make
            // the element active and refresh the category data.
            if (logicScript.IsCurrentElementSelected())
            {
                KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.goodItem);
            }
            else
            {
                KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.selectScheme);
            }
            logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(),
                                      logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
            logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
            SetSelectButton(SelectButtonType.Selected);
            // Flags for other code that the room decor has changed.
            Konstante.promenioDecorSobe = true; 

        }
        else if (logicScript.IsCurrentElementBuyable())
        {
            // Paying in coins does not give full ownership. It makes the element temporarily
            // bought and shows the timer, and the purchase is finished with diamonds or when the
            // timer runs out.
            if (logicScript.getCurrentElementPrice() <= Konstante.brojKoina)
            {
                KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.coinFly);
                ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(logicScript.getCurrentElementPrice());
                logicScript.SetCurrentElementTempBought();
                
                SetSelectButton(SelectButtonType.Timer);
            }
            else
            {
                KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.badItem);

                //dijalog da nema para i produzi na prodavnicu

                int skupljeDijamanti = logicScript.getCurrentElementPrice();
                // Shortfall converted to diamonds at 100 coins each. Price 450 with 120 coins
                // gives 330 missing, 3.3, rounded to 3. RoundToInt sends halves to the even
                // number, so 250 missing gives 2.
                int brojKoinaKojiFale = skupljeDijamanti - Konstante.brojKoina;
                float dijamantiPotrebno = brojKoinaKojiFale / 100.0f;
                dijamantiPotrebno = Mathf.RoundToInt(dijamantiPotrebno);

                // Any shortfall of 100 coins or less costs exactly 1 diamond.
                if (brojKoinaKojiFale <= 100)
                {
                    dijamantiPotrebno = 1;
                }

                logicScript.SetOnEnd();


                if (Konstante.brojDijamanata >= dijamantiPotrebno)
                {
                    // The exchange dialog and BuyItem read these values; BuyItem charges
                    // brojDijamantaZaTrade.
                    Konstante.brojKoinaKojiFaleDoCene = brojKoinaKojiFale;
                    Konstante.brojDijamantaZaTrade = (int)dijamantiPotrebno;
                    ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliMenjacnicuDijalog();
                }
                else
                {
                    ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNotEnoughDiamondsDijalog();
                }
            }
        }
        else if (logicScript.IsCurrentElementTempBought())
        {
            // Paying the diamond price of a temporarily bought element makes it owned and equips
            // it at once.
            if (logicScript.getCurrentElementPriceDimonds() <= Konstante.brojDijamanata)
            {
                KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.coinFly);
                ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojDijamanata(logicScript.getCurrentElementPriceDimonds());
                logicScript.SetCurrentElementBought();
                logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(),
                                          logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
                logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
                SetSelectButton(SelectButtonType.Selected);
                Konstante.promenioDecorSobe = true; 
            }
            else
            {
                KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.badItem);

                logicScript.SetOnEnd();

                ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNotEnoughDiamondsDijalog();
            }
        }
        else if (logicScript.IsCurrentElementLocked())
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.badItem);
            Debug.Log("Zakljucan upali Locked Unitil Level");

            // Integer division drops leftover coins. A price of 450 coins plus 2 diamonds gives 4
            // + 2 = 6 diamonds, which BuyItemUnlockNow later charges.
            int skupljeDijamanti = logicScript.getCurrentElementPrice() / 100 + logicScript.getCurrentElementPriceDimonds();
            Konstante.unlockNowCena = skupljeDijamanti;
            Konstante.unlockNowLevel = logicScript.getCurrentElementUnlockLvl();

            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UnlockNowDijalog();
            
        }
    }

    /// <summary>
    /// Called after the unlock-now dialog. It charges the diamond amount computed in
    /// ClickedSelectedButton, then marks the element bought and equips it, as the diamond path
    /// there does.
    /// </summary>
    public void BuyItemUnlockNow()
    {
        //oduzmi pare
        ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojDijamanata(Konstante.unlockNowCena);
        
        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.goodItem);

        //otkljucaj item
        logicScript.SetCurrentElementBought();
        //izaberi ga
        logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(),
                                  logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
        logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
        SetSelectButton(SelectButtonType.Selected);
        Konstante.promenioDecorSobe = true; 
    }

    /// <summary>
    /// Called after the exchange dialog. It passes the whole current coin balance to
    /// SmanjiBrojKoina along with the traded diamonds, then starts the temporary purchase like a
    /// direct coin buy.
    /// </summary>
    public void BuyItem()
    {
        //oduzmi koini i dijamanti

        ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(Konstante.brojKoina);
        ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojDijamanata(Konstante.brojDijamantaZaTrade);

        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.goodItem);

        //napravi da se temp bought i nastavi da se odvija vreme, sve dok je temp bought.
        logicScript.SetCurrentElementTempBought();
        
        SetSelectButton(SelectButtonType.Timer);       

    }

    /// <summary>
    /// Called by timerDecorDnevna when the countdown ends. The element becomes owned but shows
    /// Select rather than Selected, so it still has to be equipped.
    /// </summary>
    public void IstekloVremeOtkljucajItem()
    {
        //uvek bought neobracaj paznju na temp bought. kada je temp bought znaci da JE za novac
        logicScript.SetCurrentElementBought();

        //selected nece biti jel nije mogao da se izabere on iz kategorije!
        SetSelectButton(SelectButtonType.Select);
    }

    /// <summary>
    /// Escape is ignored while Konstante.dialogActive is set.
    /// </summary>
    void Update()
    {
        //KEY PRESS
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!Konstante.dialogActive)
            {
                Exit();
            }
        }

        //MOUSE PRESS
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                kliknuoNa = hit.transform.name;
                AnimacijaDugmeta(kliknuoNa,0);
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
            Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
            // The release animation runs even when the release misses every button, so the pressed
            // state is always cleared.
            AnimacijaDugmeta(kliknuoNa,1);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == tempTransform)
                {
                    if (hit.transform == btnLeft)
                    {
                        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.changeScheme);
                        // Both arrows browse category 0 only, then refresh the premium star for
                        // the new element.
                        ClickOnButton(0, NextOrPrev.previous);
                        DeactivateColoringButtons();
                        PodesiZvezdicu();
                    }
                    else if (hit.transform == btnRight)
                    {
                        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.changeScheme);
                        ClickOnButton(0, NextOrPrev.next);
                        DeactivateColoringButtons();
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
                        // Marks that the shop was opened from this screen.
                        Konstante.shopIzDnevne = true;
                        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaCoins();
                        
                    }
                    else if (hit.transform == btnshopZaDiamonds)
                    {
                        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.zvuciInterface.selectScheme);
                        Konstante.shopIzDnevne = true;
                        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaDijamante();
                    }
                   
                }
            }
        }

    }

    /// <summary>
    /// Finalizes the logic state and unloads unused assets. It then stops the soundtrack and
    /// switches back to the previous room half a second later through the coroutine.
    /// </summary>
    void Exit()
    {
        logicScript.SetOnEnd();
        logicScript.GetActiveData();
        Resources.UnloadUnusedAssets();
        
        KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk((int)KontrolaZvuka.koriscenjeZvukova.soundtrackMd);
        StartCoroutine(VratiUPrethodnuSobu());
    }

    IEnumerator VratiUPrethodnuSobu()
    {
        yield return new WaitForSeconds(0.5f);
        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliPrethodnuSobu();
    }


    /// <summary>
    /// The star is shown exactly when the current element is premium.
    /// </summary>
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

    /// <summary>
    /// ResetOtherElements runs only when the category differs from the previous call, while
    /// SetItemsVisible runs on every call. Moving back always uses ViewPrevElement, so unseen
    /// elements come up only when moving forward.
    /// </summary>
    void ClickOnButton(int buttonIndex,NextOrPrev nextOrPrev)
    {
        newItemDugme.SetActive(false);
        
        

        if (prethodniIndeks != buttonIndex)
        {
            prethodniIndeks = buttonIndex;
            logicScript.ResetOtherElements(buttonIndex);
        }
        logicScript.SetItemsVisible();
        
        if (nextOrPrev == NextOrPrev.next)
        {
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

    void DeactivateColoringButtons()
    {

    }

    public void ColorStuff(int colorIndex)
    {

    }

    #region colorizing

    void ActivateColoringButtons(int testCategoryIndex,NextOrPrev nextOrPrev)
    {
        
    }

    void ActivateColoringButtonsForCurrentElement(int testCategoryIndex)
    {
       
    }
    #endregion


    #region ElementPlace
    public void SetElementText(string tekst)
    {
        ElementName.text = tekst;
    }


    /// <summary>
    /// The order sets the priority. A selected element shows Selected even if it is locked. A
    /// premium element shows Premium unless Konstante.fullGame is set, and then falls through to
    /// Buy if it is buyable. When nothing matches, a debug line is logged and the button keeps its
    /// previous state.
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
    /// Beyond activating the matching state, Selected also hides the new-item badge, LockedUntil
    /// writes the unlock level and Buy writes the coin price.
    /// </summary>
    public void SetSelectButton(SelectButtonType selectButtType)
    {

        if (selectButtType == SelectButtonType.Selected)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Selected);
            newItemDugme.SetActive(false);
        }
        else if (selectButtType == SelectButtonType.LockedUntil)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(
                SelectButtonInterface.SelectButtonType.LockedUntilLevel);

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
        string pom = string.Empty;
        for (int i=0; i < colorsForMenu.Length; i++)
        {
            pom += " " + colorsForMenu[i].ToString();
        }
    }

    #endregion

    /// <summary>
    /// An on value of 0 stores the name and sets the dugmePritisnuto animator flag; any other value
    /// clears the flag on the stored object. A missing object or Animator is skipped, and
    /// GameObject.Find only finds active objects.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {

        if (on == 0)
        {
            pom = arg;


            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }

            }

            
        }
        else
        {
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }

            }
        }

    }
}
