/*
 * Runs the dress-up room screen. Each frame it raycasts mouse presses through HUDCamera against
 * the category tabs, arrows, select, exit and shortcut buttons, and acts on release only when the
 * release lands on the same button as the press. Category and arrow clicks move the element cursor
 * held by logicScript, then refresh the highlighted tab, the element name, the select-button
 * state, the premium star and the new-item badges. The select button either re-applies an owned
 * element, buys it with coins or diamonds through CoinsKontroler against the static balances in
 * Konstante, starts a rewarded video, or opens a dialog through KontrolaProtokaKrozEkrane.
 * OnEnable sets up model, light, music and category 0; Exit finalises state through logicScript
 * and returns to the previous room after a short delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using Firebase;

using Firebase.Database;
using System.Linq;

public class DressUpSoba : MonoBehaviour
{
    /// <summary>
    /// Direction of a step through a category's elements; next prefers elements not yet seen,
    /// previous does not.
    /// </summary>
    public enum NextOrPrev
    {
        next,
        previous,
    }
    /// <summary>
    /// Select-button states; SetSelectButton maps each to the SelectButtonInterface state of the
    /// same name, except LockedUntil, which maps to LockedUntilLevel.
    /// </summary>
    public enum SelectButtonType
    {
        Selected,
        LockedUntil,
        Select,
        Premium,
        Buy,
        PremiumChestCode,
        InstallGame,
        PremiumChest7Days,
        Video,
        Diamonds
    }
    public KontrolaAnimacija animacije;
    public DressCharacter logicScript;
    public PodesavanjeModela podModela;
    public Transform btn_Oci;
    public Transform btn_Krzna;
    public Transform btn_Naocare;
    public Transform btn3_Kostimi;
    public Transform btn3_OutFiti;
    public Transform btn3_KapeKose;
    public Transform btn_OgrliceDugme;
    public Transform btn_CipeleDugme;
    public Transform btnLeft;
    public Transform btnRight;
    public Transform btnExit;
    public Transform btnSelect;
    public Transform btnSminkanje;
    public Transform btnManikir;
    public Transform btnVisit;
    public Transform btnScreenshot;
    public Transform btnshopZaCoins;
    public Transform btnshopZaDiamonds;
    public ScreenShotKontroler screenShootKontroler;
    /// <summary>
    /// Button hit by the last mouse press; a release triggers an action only when its raycast hits
    /// this same transform, so dragging off a button cancels the click.
    /// </summary>
    Transform tempTransform;

    /// <summary>
    /// Both arrays are indexed by category index; ButtonSetActive leaves exactly one activeButtons
    /// entry enabled, and CheckNewElements indexes newItemBadges by the position in the
    /// unseen-count list.
    /// </summary>
    public GameObject[] activeButtons;
    public GameObject[] newItemBadges;
    public GameObject newItemDugme;
    public GameObject strelica;
    /// <summary>
    /// Category tab currently highlighted; the arrows use it to pick the category to step through
    /// when the costume category is not active.
    /// </summary>
    int activeButtonIndex;
    public GameObject Muve;
    /// <summary>
    /// True only when OnEnable hid an active Muve, so OnDisable re-enables Muve only in that case.
    /// </summary>
    bool bileMuve;
    public GameObject zavesa;
    public static bool outfitBoys;
    public static bool outfitGirls;


    public Text ElementName;
    public Transform ControlFlow;
    public Transform ControlCoins;
    public Camera HUDCamera;

    bool firstTime = true;
    bool bilaDesno;
    bool bilaLevo;
    /// <summary>
    /// Category of the last tab clicked: 0 Oci, 1 Krzna, 2 Kostimi, 3 OutFiti, 4 Naocare, 5
    /// KapeKose, 6 Ogrlice, 7 Cipele. The value 2 switches the arrows and select button onto the
    /// costume path.
    /// </summary>
    int aktivanIndeks;
    string kliknuoNa = string.Empty;
    /// <summary>
    /// Name of the object under the last press, kept so the release clears the animator of the same
    /// object that the press set.
    /// </summary>
    string pom = string.Empty;
    /// <summary>
    /// Static, so it is shared across instances and survives the screen being disabled; once
    /// IspitajIPosaljiNaFireBase clears it, Exit skips that method for the rest of the session.
    /// </summary>
    public static bool jednomPosaljiNaFirebase = true;
    /// <summary>
    /// Stays false until Start runs, so a resume that happens before Start does not start the
    /// button refresh coroutine.
    /// </summary>
    bool pauzaDozvoljena;
    public GameObject zvezdica;



    void Start()
    {
        pauzaDozvoljena = true;
    }
    /// <summary>
    /// Runs every time the room is shown: flags the room as active, prepares the model, plays the
    /// idle animation and loop sound, and resets the view to category 0.
    /// </summary>
    private void OnEnable()
    {
        zavesa.SetActive(false);
        Konstante.dressUpSobaAktivna = true;
        podModela.PodesiModelZaDressUp();
        RenderSettings.ambientLight = Color.white;

        animacije.PustiIdleDressUpIzSobe();
        KontrolaZvuka.kontrolaZvuka.PustiLoop(89);
        // Category 0 is the starting tab, matching the ViewElement call and the highlighted tab
        // below.
        aktivanIndeks = 0;
        CheckNewElements();
        ActivateArrows();
        // Shows the current element of category 0 before the tab is marked, so the name and
        // select-button state read from logicScript describe that element.
        logicScript.ViewElement(0, logicScript.getCurrentElementIndex(0));
        MarkNonCostumesButton(0);
        SetElementText(logicScript.GetElementName(0, 0));
        PodesiZvezdicu();

        // Muve is hidden only if it was active, and bileMuve records that so OnDisable restores
        // exactly what was hidden.
        if (Muve != null)
        {
            if (Muve.activeInHierarchy)
            {
                Muve.SetActive(false);
                bileMuve = true;
            }
        }

        // The hint arrow appears only on the first visit; writing the key marks it as shown, and
        // any later press also hides it in Update.
        if (PlayerPrefs.HasKey("strelicaDressUpPrviPut"))
        {
            strelica.SetActive(false);
        }
        else
        {
            PlayerPrefs.SetString("strelicaDressUpPrviPut", "sss");
            strelica.SetActive(true);
        }

    }
    /// <summary>
    /// Hides every badge, then shows a badge with its count for each category whose unseen-element
    /// count is above zero; the list from logicScript must not be longer than newItemBadges.
    /// </summary>
    void CheckNewElements()
    {
        for (int i = 0; i < newItemBadges.Length; i++)
        {
            newItemBadges[i].gameObject.SetActive(false);
        }
        List<int> pr = new List<int>();
        pr = logicScript.GetCategoryIndecesAndElementsNumberForUnseenElements();
        for (int i = 0; i < pr.Count; i++)
        {
            // A count of zero leaves that category's badge hidden from the reset above. Example:
            // counts [0, 3, 0] show only badge 1 with the text "3".
            if (pr[i] > 0)
            {
                newItemBadges[i].SetActive(true);
                // The count goes into the badge's second child, and only when that child has a
                // Text component.
                if (newItemBadges[i].transform.GetChild(1).GetComponent<Text>() != null)
                    newItemBadges[i].transform.GetChild(1).GetComponent<Text>().text = pr[i].ToString();
            }
        }
    }

    /// <summary>
    /// Handles the select button by testing the current element's state in a fixed order: already
    /// owned, buyable with coins, buyable with diamonds, video, seven-day chest, chest code,
    /// locked. The first match wins.
    /// </summary>
    void ClickedSelectedButton()
    {
        // Owned elements are applied again whether or not they are the selected one; only the
        // sound differs, 8 when it is already selected and 0 otherwise.
        if (logicScript.IsCurrentElementSelect())
        {
            Debug.Log("Item je vec bio izabran nekada");
            if (logicScript.IsCurrentElementSelected())
            {
                KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(8);
            }
            else
            {
                KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
            }
            // The element is made the active prop first, then its category data is stored, and the
            // button then shows Selected; the three purchase paths and both public reward methods
            // repeat this same sequence.
            logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
            logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
            SetSelectButton(SelectButtonType.Selected);
            Konstante.promenioOutFit = true;
        }
        else if (logicScript.IsCurrentElementBuyable())
        {
            Debug.Log("Item moze da kupi : " + Konstante.brojKoina);
            // A price equal to the coin balance is enough to buy.
            if (logicScript.getCurrentElementPrice() <= Konstante.brojKoina)
            {
                // ima novca
                KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(3);
                ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(logicScript.getCurrentElementPrice());
                logicScript.SetCurrentElementBought();
                logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
                logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
                SetSelectButton(SelectButtonType.Selected);
                Konstante.promenioOutFit = true;

            }
            else
            {
                KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(1);

                // Coins still missing are converted to diamonds at 100 coins each, rounded to the
                // nearest whole. Example: price 750 with 420 coins leaves 330 missing, 3.3 rounds
                // to 3 diamonds.
                int cena = logicScript.getCurrentElementPrice();
                int brojKoinaKojiFaleDoCene = cena - Konstante.brojKoina;
                float dijamanataKojeTreba = (brojKoinaKojiFaleDoCene / 100f);
                dijamanataKojeTreba = Mathf.RoundToInt(dijamanataKojeTreba);

                // Any shortfall of 100 coins or less costs exactly one diamond, whatever the
                // rounding gave.
                if (brojKoinaKojiFaleDoCene <= 100)
                {
                    dijamanataKojeTreba = 1;
                }
                // Called before either dialog opens, so logicScript's state is finalised while the
                // dialog is on screen.
                logicScript.SetOnEnd();
                // The exchange dialog opens only when the diamond balance is strictly greater than
                // the diamonds needed; with 3 needed the player must hold at least 4.
                if (Konstante.brojDijamanata > dijamanataKojeTreba)
                {
                    // Stored in Konstante for the exchange flow; BuyItem reads
                    // brojDijamantaZaTrade back when the trade is accepted.
                    Konstante.brojKoinaKojiFaleDoCene = brojKoinaKojiFaleDoCene;
                    Konstante.brojDijamantaZaTrade = (int)dijamanataKojeTreba;
                    ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliMenjacnicuDijalog();
                }
                else
                {
                    ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNotEnoughDiamondsDijalog();
                }


            }
        }
        else if (logicScript.IsCurrentElementBuyableForDiamonds())
        {
            // Diamond items compare the same price value against the diamond balance, and an equal
            // balance is enough.
            if (logicScript.getCurrentElementPrice() <= Konstante.brojDijamanata)
            {
                // ima novca
                KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(3);
                ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojDijamanata(logicScript.getCurrentElementPrice());
                logicScript.SetCurrentElementBought();
                logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
                logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
                SetSelectButton(SelectButtonType.Selected);
                Konstante.promenioOutFit = true;

            }
            else
            {
                //nema para
                KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(1);

                logicScript.SetOnEnd();
                ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNotEnoughDiamondsDijalog();
            }
        }
        else if (logicScript.IsCurrentElementForVideo())
        {
            // The video is started only when a Komunikacija object exists in the scene; this
            // branch grants nothing itself.
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("dressup");
            }
            else
            {
                Debug.Log("Ne moze da pusti video, nije aktivna komunikacija");
            }
        }
        else if (logicScript.IsCurrentElementForPremiumChest7Days())
        {
            // The flag tells the dialog flow that the seven-day chest dialog was opened from the
            // dress-up room.
            Konstante.sedamDanaDijalogIzDressUp = true;
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().NijeProslo7DanaDijalog();
        }
        else if (logicScript.IsCurrentElementForPremiumChestCode())
        {
            Konstante.kodSistemDijalogIzDressUp = true;
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliZakljucanKodDijalog();
        }
        else if (logicScript.IsCurrentElementLocked())
        {
            // A locked element only plays the error sound; no dialog or state change follows.
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(1);
            Debug.Log("Zakljucan Upali Locked Unitil Level");
        }
    }

    /// <summary>
    /// Completes a coin-plus-diamond trade: passes the whole current coin balance and the stored
    /// trade diamond count to CoinsKontroler, then applies the current element as owned and
    /// selected.
    /// </summary>
    public void BuyItem()
    {
        ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(Konstante.brojKoina);
        ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojDijamanata(Konstante.brojDijamantaZaTrade);
        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(8);
        logicScript.SetCurrentElementBought();
        logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
        logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
        SetSelectButton(SelectButtonType.Selected);
        Konstante.promenioOutFit = true;
    }
    /// <summary>
    /// Grants the current element with no charge and applies it exactly as a paid purchase does.
    /// </summary>
    public void OdgledaoVideoZaDressUp()
    {
        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(8);
        logicScript.SetCurrentElementBought();
        logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
        logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
        SetSelectButton(SelectButtonType.Selected);
        Konstante.promenioOutFit = true;
    }

    /// <summary>
    /// Clears the room-active flag, stops all sounds and restores Muve if OnEnable hid it.
    /// </summary>
    void OnDisable()
    {
        Konstante.dressUpSobaAktivna = false;
        KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke();

        if (bileMuve)
        {
            bileMuve = false;
            Muve.SetActive(true);
        }

    }

    /// <summary>
    /// Always highlights tab 0, whatever category is current, before refreshing the name and select
    /// button.
    /// </summary>
    void MarkCostumesButton()
    {
        ButtonSetActive(0);
        SetElementText(logicScript.GetCurrentElementName());
        SetAppropriateSelectButton();
    }
    void MarkNonCostumesButton(int categoryIndex)
    {
        ButtonSetActive(categoryIndex);
        SetElementText(logicScript.GetCurrentElementName());
        SetAppropriateSelectButton();
    }
    /// <summary>
    /// Steps through the costume category without checking whether the category changed: next goes
    /// to the next unseen element if any remain, otherwise to the next element.
    /// </summary>
    void ClickOnCostumesButton(int category, NextOrPrev nextOrPrev)
    {

        ActivateArrows();
        // The new-item marker is hidden first and shown again only when the step lands on an
        // unseen element.
        newItemDugme.SetActive(false);
        if (nextOrPrev == NextOrPrev.next)
        {
            if (logicScript.getUnseenElements(category).Count > 0)
            {
                newItemDugme.SetActive(true);
                logicScript.ViewNextUnseenElement(category);
            }
            else
            {

                logicScript.ViewNextElement(category);
            }
        }
        else
        {
            logicScript.ViewPrevElement(category);
        }

        ButtonSetActive(category);
        SetElementText(logicScript.GetCurrentElementName());
        SetAppropriateSelectButton();
        // Badges are recomputed after the step so their counts match logicScript's state after the
        // move.
        CheckNewElements();
    }

    /// <summary>
    /// When the category differs from logicScript's current one it always moves forward, to the
    /// next unseen element or else the next element, and ignores nextOrPrev; within the same
    /// category nextOrPrev decides the direction.
    /// </summary>
    public void ClickOnNonCostumesButton(int categoryIndex, NextOrPrev nextOrPrev)
    {
        ActivateArrows();
        newItemDugme.SetActive(false);

        if (categoryIndex != logicScript.getCurrentCategoryIndex())
        {
            if (logicScript.getUnseenElements(categoryIndex).Count > 0)
            {
                newItemDugme.SetActive(true);
                Debug.Log("razlicit je:________________getUnseenElements: " + logicScript.getUnseenElements(categoryIndex).Count);
                logicScript.ViewNextUnseenElement(categoryIndex);
            }
            else
            {

                Debug.Log("ovo ne valja za costumes jer na pocetku getCurrentElementIndex vraca 1000 i ne postavi nista");

                logicScript.ViewNextElement(categoryIndex);
            }
        }
        else
        {
            if (nextOrPrev == NextOrPrev.next)
            {
                if (logicScript.getUnseenElements(categoryIndex).Count > 0)
                {
                    newItemDugme.SetActive(true);
                    logicScript.ViewNextUnseenElement(categoryIndex);


                }
                else
                {

                    logicScript.ViewNextElement(categoryIndex);
                }



            }
            else
            {
                logicScript.ViewPrevElement(categoryIndex);
            }

        }



        // After the move the tab, element name, select button and badges are refreshed in that
        // order from logicScript's new position.
        ButtonSetActive(categoryIndex);
        SetElementText(logicScript.GetCurrentElementName());
        SetAppropriateSelectButton();
        CheckNewElements();
    }
    void DeActivateArrows()
    {
        btnLeft.gameObject.SetActive(false);
        btnRight.gameObject.SetActive(false);
    }
    void ActivateArrows()
    {
        btnLeft.gameObject.SetActive(true);
        btnRight.gameObject.SetActive(true);
    }


    /// <summary>
    /// Disables every tab highlight, then enables the one at buttonIndex and records it;
    /// buttonIndex must be within activeButtons.
    /// </summary>
    void ButtonSetActive(int buttonIndex)
    {
        for (int i = 0; i < activeButtons.Length; i++)
        {
            activeButtons[i].SetActive(false);
        }
        activeButtons[buttonIndex].SetActive(true);
        activeButtonIndex = buttonIndex;
    }
    void DeactivateColoringButtons()
    {


    }

    public void ColorStuff(int colorIndex)
    {



    }
    void ActivateColoringButtons(int testCategoryIndex, NextOrPrev nextOrPrev)
    {

    }
    void ActivateColoringButtonsForCurrentElement(int testCategoryIndex)
    {

    }


    /// <summary>
    /// Public refresh of the tab, name, select button and badges for logicScript's current
    /// category, with no change to the element position.
    /// </summary>
    public void PodesiStanjeOtkljucavanja()
    {
        ButtonSetActive(logicScript.getCurrentCategoryIndex());
        SetElementText(logicScript.GetCurrentElementName());
        SetAppropriateSelectButton();
        CheckNewElements();
    }

    public void SetElementText(string tekst)
    {
        ElementName.text = tekst;
    }
    /// <summary>
    /// Chooses the button state by priority: Selected, LockedUntil, Select, PremiumChestCode,
    /// PremiumChest7Days, Buy, Diamonds, Video. Premium and InstallGame are never chosen here, and
    /// if no test matches the button keeps its previous state.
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
        else if (logicScript.IsCurrentElementForPremiumChestCode())
        {
            SetSelectButton(SelectButtonType.PremiumChestCode);
        }
        else if (logicScript.IsCurrentElementForPremiumChest7Days())
        {
            SetSelectButton(SelectButtonType.PremiumChest7Days);
        }
        else if (logicScript.IsCurrentElementBuyable())
        {
            SetSelectButton(SelectButtonType.Buy);
        }
        else if (logicScript.IsCurrentElementBuyableForDiamonds())
        {
            SetSelectButton(SelectButtonType.Diamonds);
        }
        else if (logicScript.IsCurrentElementForVideo())
        {
            SetSelectButton(SelectButtonType.Video);
        }
    }
    public void SetSelectButton(SelectButtonType selectButtType)
    {
        if (selectButtType == SelectButtonType.Selected)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Selected);
            // A selected element also hides the new-item marker.
            newItemDugme.SetActive(false);
        }
        else if (selectButtType == SelectButtonType.LockedUntil)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.LockedUntilLevel);
            // The locked state also shows the level at which the current element unlocks.
            btnSelect.GetComponent<SelectButtonInterface>().SetUnlockAtLevelText(logicScript.getCurrentElementUnlockLvl());

        }
        else if (selectButtType == SelectButtonType.PremiumChestCode)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.PremiumChestCode);
        }
        else if (selectButtType == SelectButtonType.PremiumChest7Days)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.PremiumChest7Days);
        }
        else if (selectButtType == SelectButtonType.InstallGame)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.InstallGame);
        }
        else if (selectButtType == SelectButtonType.Select)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Select);
        }
        else if (selectButtType == SelectButtonType.Premium)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Premium);
        }
        else if (selectButtType == SelectButtonType.Buy)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Buy);

            // Coin and diamond states both write the current element's price onto the button.
            btnSelect.GetComponent<SelectButtonInterface>().SetBuyPriceText(logicScript.getCurrentElementPrice());
        }
        else if (selectButtType == SelectButtonType.Diamonds)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Diamonds);

            btnSelect.GetComponent<SelectButtonInterface>().SetBuyPriceText(logicScript.getCurrentElementPrice());
        }
        else if (selectButtType == SelectButtonType.Video)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Video);
        }
    }
    /// <summary>
    /// Escape exits only while no dialog is active; clicks use a press-then-release pattern over
    /// the HUD camera.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape) && !Konstante.dialogActive)
        {
            Exit();
        }


        ///KLIK PO TASTERIMA

        if (Input.GetMouseButtonDown(0))
        {
            // Any press hides the first-visit hint arrow, whether or not it hits a button.
            strelica.SetActive(false);
            Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hitInfo;
            if (Physics.Raycast(ray, out hitInfo))
            {
                // The name of the hit object drives the press animation, so the pressed look
                // applies even to objects that are not one of the listed buttons.
                kliknuoNa = hitInfo.transform.name;
                AnimacijaDugmeta(kliknuoNa, 0);


                // Only the listed buttons are recorded; a press on anything else leaves
                // tempTransform as it was.
                if (hitInfo.transform == btn_Oci)
                {
                    tempTransform = btn_Oci;
                }
                else if (hitInfo.transform == btn_Krzna)
                {
                    tempTransform = btn_Krzna;
                }
                else if (hitInfo.transform == btn_Naocare)
                {
                    tempTransform = btn_Naocare;
                }
                else if (hitInfo.transform == btn3_Kostimi)
                {
                    tempTransform = btn3_Kostimi;
                }
                else if (hitInfo.transform == btn3_OutFiti)
                {
                    tempTransform = btn3_OutFiti;
                }
                else if (hitInfo.transform == btn3_KapeKose)
                {
                    tempTransform = btn3_KapeKose;
                }
                else if (hitInfo.transform == btn_CipeleDugme)
                {
                    tempTransform = btn_CipeleDugme;
                }
                else if (hitInfo.transform == btn_OgrliceDugme)
                {
                    tempTransform = btn_OgrliceDugme;
                }
                else if (hitInfo.transform == btnLeft)
                {
                    tempTransform = btnLeft;
                }
                else if (hitInfo.transform == btnRight)
                {
                    tempTransform = btnRight;
                }
                else if (hitInfo.transform == btnSelect)
                {
                    tempTransform = btnSelect;
                }
                else if (hitInfo.transform == btnExit)
                {
                    tempTransform = btnExit;
                }
                else if (hitInfo.transform == btnSminkanje)
                {
                    tempTransform = btnSminkanje;
                }
                else if (hitInfo.transform == btnManikir)
                {
                    tempTransform = btnManikir;
                }
                else if (hitInfo.transform == btnVisit)
                {
                    tempTransform = btnVisit;
                }
                else if (hitInfo.transform == btnScreenshot)
                {
                    tempTransform = btnScreenshot;
                }
                else if (hitInfo.transform == btnshopZaCoins)
                {
                    tempTransform = btnshopZaCoins;
                }
                else if (hitInfo.transform == btnshopZaDiamonds)
                {
                    tempTransform = btnshopZaDiamonds;
                }


            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
            // The press animation is cleared on every release, even when the release misses the
            // pressed button.
            AnimacijaDugmeta(kliknuoNa, 1);
            RaycastHit hitInfo;
            // The action runs only when the release hits the same button that the press recorded.
            if (Physics.Raycast(ray, out hitInfo) && hitInfo.transform == tempTransform)
            {
                if (hitInfo.transform == btn_Oci)
                {
                    KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

                    // Each category tab sets the costume flag in logicScript, records its category
                    // index, steps forward in that category, plays the styling animation unless
                    // clicks are blocked, and updates the premium star.
                    logicScript.PodesiCostumesSelectedBool(false);
                    aktivanIndeks = 0;
                    ClickOnNonCostumesButton(0, NextOrPrev.next);
                    if (!Konstante.zabranaKlika)
                        animacije.MenjaStajling();

                    PodesiZvezdicu();
                }
                else if (hitInfo.transform == btn_Krzna)
                {
                    KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

                    logicScript.PodesiCostumesSelectedBool(false);
                    aktivanIndeks = 1;
                    ClickOnNonCostumesButton(1, NextOrPrev.next);
                    if (!Konstante.zabranaKlika)
                        animacije.MenjaStajling();

                    PodesiZvezdicu();
                }
                else if (hitInfo.transform == btn_Naocare)
                {
                    KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

                    logicScript.PodesiCostumesSelectedBool(false);
                    aktivanIndeks = 4;
                    ClickOnNonCostumesButton(4, NextOrPrev.next);
                    if (!Konstante.zabranaKlika)
                        animacije.MenjaStajling();

                    PodesiZvezdicu();
                }
                else if (hitInfo.transform == btn3_Kostimi)
                {
                    KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

                    logicScript.PodesiCostumesSelectedBool(true);
                    aktivanIndeks = 2;
                    ClickOnCostumesButton(2, NextOrPrev.next);
                    if (!Konstante.zabranaKlika)
                        animacije.MenjaStajling();

                    PodesiZvezdicu();
                }
                else if (hitInfo.transform == btn3_OutFiti)
                {
                    KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

                    logicScript.PodesiCostumesSelectedBool(false);
                    aktivanIndeks = 3;
                    ClickOnNonCostumesButton(3, NextOrPrev.next);
                    if (!Konstante.zabranaKlika)
                        animacije.MenjaStajling();

                    PodesiZvezdicu();
                }
                else if (hitInfo.transform == btn3_KapeKose)
                {
                    KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

                    logicScript.PodesiCostumesSelectedBool(false);
                    aktivanIndeks = 5;
                    ClickOnNonCostumesButton(5, NextOrPrev.next);
                    if (!Konstante.zabranaKlika)
                        animacije.MenjaStajling();

                    PodesiZvezdicu();
                }
                else if (hitInfo.transform == btn_OgrliceDugme)
                {
                    KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

                    logicScript.PodesiCostumesSelectedBool(false);
                    aktivanIndeks = 6;
                    ClickOnNonCostumesButton(6, NextOrPrev.next);
                    if (!Konstante.zabranaKlika)
                        animacije.MenjaStajling();

                    PodesiZvezdicu();
                }
                else if (hitInfo.transform == btn_CipeleDugme)
                {
                    KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

                    logicScript.PodesiCostumesSelectedBool(false);
                    aktivanIndeks = 7;
                    ClickOnNonCostumesButton(7, NextOrPrev.next);
                    if (!Konstante.zabranaKlika)
                        animacije.MenjaStajling();

                    PodesiZvezdicu();
                }
                else if (hitInfo.transform == btnLeft)
                {
                    // Records the arrow direction first, so logicScript's indices are reset only
                    // when the direction changes.
                    Strelica(false);
                    KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(2);
                    // The costume category uses aktivanIndeks, while other categories step through
                    // the highlighted tab, activeButtonIndex.
                    if (aktivanIndeks == 2)
                    {
                        logicScript.PodesiCostumesSelectedBool(true);
                        ClickOnCostumesButton(aktivanIndeks, NextOrPrev.previous);
                    }
                    else
                    {
                        logicScript.PodesiCostumesSelectedBool(false);
                        ClickOnNonCostumesButton(activeButtonIndex, NextOrPrev.previous);
                    }

                    if (!Konstante.zabranaKlika)
                        animacije.MenjaStajling();

                    PodesiZvezdicu();
                }
                else if (hitInfo.transform == btnRight)
                {
                    Strelica(true);
                    KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(2);
                    if (aktivanIndeks == 2)
                    {
                        logicScript.PodesiCostumesSelectedBool(true);
                        ClickOnCostumesButton(aktivanIndeks, NextOrPrev.next);
                    }
                    else
                    {
                        logicScript.PodesiCostumesSelectedBool(false);
                        ClickOnNonCostumesButton(activeButtonIndex, NextOrPrev.next);
                    }

                    if (!Konstante.zabranaKlika)
                        animacije.MenjaStajling();

                    PodesiZvezdicu();
                }

                else if (hitInfo.transform == btnSelect)
                {
                    // The costume flag is set from the active category before the select logic
                    // reads the current element.
                    if (aktivanIndeks == 2)
                    {
                        logicScript.PodesiCostumesSelectedBool(true);
                    }
                    else
                    {
                        logicScript.PodesiCostumesSelectedBool(false);
                    }
                    ClickedSelectedButton();
                }
                else if (hitInfo.transform == btnExit)
                {
                    KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
                    Exit();
                }
                else if (hitInfo.transform == btnManikir)
                {

                    // The manicure scene opens only at or above the required level; below it the
                    // click does nothing, not even a sound.
                    if (Konstante.level >= Konstante.mogucManikirNivo)
                    {
                        // Marks a PlayerPrefs key before opening the manicure scene; the makeup
                        // branch below does the same with its own key.
                        PlayerPrefs.SetString("rukaNokti", "sss");
                        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
                        Konstante.manikirIzDressUp = true;
                        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliManikirScenu();
                    }
                }
                else if (hitInfo.transform == btnSminkanje)
                {

                    if (Konstante.level >= Konstante.moguceSminkanjeNivo)
                    {
                        PlayerPrefs.SetString("rukaManikir", "sss");
                        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
                        Konstante.sminkanjeIzDressUp = true;
                        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliSminkanjeScenu();
                    }

                }
                else if (hitInfo.transform == btnVisit)
                {
                    KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
                    Konstante.facebookEkranIzDressUp = true;
                    ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliFacebookDijalogSaPrijateljima();
                }
                else if (hitInfo.transform == btnScreenshot)
                {
                    KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(4);
                    // The flag marks that the screenshot was taken from the dress-up room before
                    // ScreenShotKontroler captures it.
                    Konstante.screenShotIzDressUp = true;
                    screenShootKontroler.Slikaj();
                }
                else if (hitInfo.transform == btnshopZaCoins)
                {
                    KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
                    Konstante.shopIzDressUp = true;
                    ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaCoins();
                }
                else if (hitInfo.transform == btnshopZaDiamonds)
                {
                    KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
                    Konstante.shopIzDressUp = true;
                    ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaDijamante();
                }
            }
        }
    }

    /// <summary>
    /// Tracks the last arrow direction and calls ResetujeIndekse only on the first press in a new
    /// direction. Example: right, right, left resets on the first right and on the left, but not on
    /// the second right.
    /// </summary>
    void Strelica(bool right)
    {
        if (right)
        {
            if (!bilaDesno)
            {
                bilaDesno = true;
                logicScript.ResetujeIndekse();
            }
            bilaLevo = false;
        }
        else
        {
            if (!bilaLevo)
            {
                bilaLevo = true;
                logicScript.ResetujeIndekse();
            }

            bilaDesno = false;
        }

    }


    /// <summary>
    /// On resume, after Start has run, the select button is refreshed, since element state may have
    /// changed while the app was paused.
    /// </summary>
    private void OnApplicationPause(bool paused)
    {
        if (pauzaDozvoljena)
            if (!paused)
            {
                StartCoroutine("OsveziPrikazDugmica");
            }
    }

    IEnumerator OsveziPrikazDugmica()
    {
        // The 0.1 second wait defers the refresh until after the resume frame.
        yield return new WaitForSeconds(0.1f);
        SetAppropriateSelectButton();
    }
    /// <summary>
    /// Clears the costume flag and finalises logicScript's state, records the outfit while the
    /// static flag allows it, and then returns to the previous room.
    /// </summary>
    void Exit()
    {
        logicScript.PodesiCostumesSelectedBool(false);
        logicScript.SetOnEnd();
        logicScript.GetActiveData();
        if (jednomPosaljiNaFirebase)
        {
            IspitajIPosaljiNaFireBase();
        }
        StartCoroutine(VratiUPrethodnuSobu());

    }

    IEnumerator VratiUPrethodnuSobu()
    {
        // The 0.4 second delay gives the exit click sound time to play before the room switches.
        yield return new WaitForSeconds(0.4f);
        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliPrethodnuSobu();
    }

    /// <summary>
    /// The premium star follows whether the current element is premium and is updated after every
    /// category or arrow click.
    /// </summary>
    private void PodesiZvezdicu()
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
    /// Builds a string of each category's active element index, each followed by "#", and compares
    /// it with the one last stored in PlayerPrefs. Example: three categories with indices 2, 0 and
    /// 5 give "2#0#5#".
    /// </summary>
    void IspitajIPosaljiNaFireBase()
    {
        string spremnoZaSlanje = string.Empty;
        for (int i = 0; i < logicScript.catArray.Length; i++)
        {
            // A saved "characterActive" value for the category wins; logicScript's active index is
            // used only when no value is saved.
            string izCacheOutfita = PlayerPrefs.GetInt("characterActive" + i.ToString(), logicScript.getActiveElementIndex(i)).ToString();

            spremnoZaSlanje = spremnoZaSlanje + izCacheOutfita + "#";
        }

        string uCacheJeZadnjiPoslat = PlayerPrefs.GetString("PoslatoNaFirebase", string.Empty);
        // Only a string that differs from the stored one is saved, and saving it also clears the
        // static flag, so Exit stops calling this method for the session.
        if (uCacheJeZadnjiPoslat != spremnoZaSlanje)
        {
            jednomPosaljiNaFirebase = false;
            PlayerPrefs.SetString("PoslatoNaFirebase", spremnoZaSlanje);
        }

    }


    /// <summary>
    /// Joins each colour's ToString, each prefixed with a space, into a local string.
    /// </summary>
    void PrintColorArray(Color[] colorsForMenu)
    {
        string ispis = string.Empty;
        for (int i = 0; i < colorsForMenu.Length; i++)
        {
            ispis = ispis + " " + colorsForMenu[i].ToString();
        }
    }


    /// <summary>
    /// With on set to 0 it remembers the object name and sets the Animator bool "dugmePritisnuto"
    /// on it; any other value clears that bool on the remembered object, ignoring arg.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            // GameObject.Find looks the object up by name, so objects sharing the same name
            // resolve to whichever one Find returns; nothing happens when there is no object or no
            // Animator.
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }


        }
        else
        {
            // The release uses pom from the press, so the animator cleared is the one that was
            // set, wherever the release lands.
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

}
