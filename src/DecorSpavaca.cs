/*
 * Runs a bedroom decor picker in which each Element in catArray carries its own unlock, purchase,
 * seen and selection flags. ViewElement applies an element by swapping the floor texture on
 * PodMat, recolouring the bedding material and enabling the element's scene objects. The Is… and
 * get… queries read the element marked current in the category held in currentCategoryIndex. Timed
 * purchases keep a start time per element index in PlayerPrefs, and CheckIfTimeIsUp turns expired
 * ones into bought items before the badges are counted. OnEnable loads the saved flags,
 * GetActiveData restores colours and the chosen element, and SetOnEnd writes the flags back.
 */
using System;
using System.Collections.Generic;
using Malee;
using UnityEngine;
using UnityEngine.UI;

public class DecorSpavaca : MonoBehaviour
{
    [Space(5)]
    public Material PodMat;

    /// <summary>
    /// Folder inside a Resources directory; ChangeMaterialForCategory appends the element's
    /// PodTextureName to it, so the trailing slash must stay.
    /// </summary>
    string pathToResourcesPod = "Sobe/PodoviDnevna/";

    public Material PosteljinaMat;
    public Material JastukMat;
    /// <summary>
    /// Category last shown by ViewElement; every query about "the current element" looks it up
    /// here, and it stays 0 until ViewElement sets it.
    /// </summary>
    int currentCategoryIndex;

    /// <summary>
    /// Several methods only touch index 0 (hiding objects, purchase timers, the saved selection),
    /// so the bedroom data must sit in the first category even though other loops walk every
    /// category.
    /// </summary>
    [Space(10)]
    public Category[] catArray;
    /// <summary>
    /// Colour indices stored on elements and in PlayerPrefs are positions in palette.list, so
    /// shortening the list can leave saved indices out of range.
    /// </summary>
    public ColoringPalette palette;

    /// <summary>
    /// Shown while any element counts as new; SetNewElementsBadgeMainInterface keeps it and
    /// timerBadge from showing at the same time.
    /// </summary>
    public GameObject MainDressUpBadge;
    public GameObject timerBadge;

    /// <summary>
    /// May be left unassigned; the count is only written when it is set.
    /// </summary>
    public TextMesh newElementsCountBadge;

    /// <summary>
    /// Receives a scheduled notice for every element whose purchase timer is still running.
    /// </summary>
    public RoomFinished roomFinished;


    public DressUpLocalization dressLocalization;

    bool start = true;
    public bool ExecuteInThisScene = true;
    /// <summary>
    /// Converts expired timed purchases into real purchases and schedules notices for running ones.
    /// An element qualifies when its timer has expired, it was seen, its second notice (seen2) is
    /// still pending, and it is temp_bought but not bought. Timers are keyed by element index only,
    /// so every category reads the same saved start time for index j.
    /// </summary>
    public void CheckIfTimeIsUp()
    {
        float temptime = GetRemainingTime();
        for (int i = 0; i < catArray.Length; i++)
        {
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                if (GetRemainingTime2(j) && catArray[i].elements[j].seen && !catArray[i].elements[j].seen2 && catArray[i].elements[j].temp_bought && !catArray[i].elements[j].bought)
                {
                    Debug.Log("SetCurrentElementBought: " + (j));
                    // Writes to category 0 for index j whatever i is. The change stays in memory
                    // until SetBoughtElements or SetOnEnd saves it.
                    catArray[0].elements[j].bought = true;
                }

                // GetRemainingTime3 gives -1 both when no purchase time was saved and when the
                // timer has run out, so only running timers are scheduled.
                float temp = GetRemainingTime3(j);
                if (temp != -1)
                {
                    // Passes 3 as the first argument, the remaining seconds plus 3 as the delay,
                    // and the element index. Example: 120 seconds left schedules at 123.
                    roomFinished.RoomWillFinish(3,temp + 3,j);
                }
            }
        }
    }
    /// <summary>
    /// Reports whether any timed purchase is still running, which drives the timer badge. The inner
    /// loop starts at 1, so element 0 never lights it. The condition mirrors CheckIfTimeIsUp with
    /// the expiry test negated.
    /// </summary>
    private bool UpaliTajmerIkonicu()
    {
        int count = 0;
        for (int i = 0; i < catArray.Length; i++)
        {
            for (int j = 1; j < catArray[i].elements.Length; j++)
            {
                if (!GetRemainingTime2(j) && catArray[i].elements[j].seen && !catArray[i].elements[j].seen2 && catArray[i].elements[j].temp_bought && !catArray[i].elements[j].bought)
                {
                    Debug.Log("Aktivan je tajmer za dnevnu ");
                    count++;
                }
            }
        }
        if (count > 0)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Totals the per-category counts from GetCategoryIndecesAndElementsNumberForUnseenElements. It
    /// does not first run CheckIfTimeIsUp, so expired timers are not converted here.
    /// </summary>
    public int CountNewElements()
    {
        List<int> temp = GetCategoryIndecesAndElementsNumberForUnseenElements();
        int counter = 0;
        for (int i = 0; i < temp.Count; i++)
        {
            counter += temp[i];
        }
        return counter;
    }
    /// <summary>
    /// CheckIfTimeIsUp runs first, so a timer that just expired flips bought to true. The element
    /// then meets the "finished, not yet seen2" rule and is counted in the same pass.
    /// </summary>
    public void SetNewElementsBadgeMainInterface()
    {
        CheckIfTimeIsUp();
        List<int> temp = GetCategoryIndecesAndElementsNumberForUnseenElements();
        int counter = 0;
        for (int i = 0; i < temp.Count; i++)
        {
            counter += temp[i];
        }
        
        // New elements take priority: the timer badge only appears when nothing is new and
        // UpaliTajmerIkonicu finds a running timer.
        if (counter == 0)
        {
            MainDressUpBadge.SetActive(false);
            if (UpaliTajmerIkonicu()) { timerBadge.SetActive(true); } else { timerBadge.SetActive(false); }
        }
        else
        {
            MainDressUpBadge.SetActive(true);
            timerBadge.SetActive(false);
        }

        if (newElementsCountBadge != null)
        {
            newElementsCountBadge.text = counter.ToString();
        }
    }

    /// <summary>
    /// Returns one count per category, in catArray order. Two kinds of element are counted. The
    /// first is a new item: not seen, level reached, unlockAtLvl above 1, and neither bought nor
    /// temp_bought. The second is a finished timed purchase: seen2 false, level reached,
    /// unlockAtLvl above 1, bought and temp_bought. ViewNextUnseenElement and getUnseenElements
    /// repeat these exact tests, so all three must change together.
    /// </summary>
    public List<int> GetCategoryIndecesAndElementsNumberForUnseenElements()
    {
        List<int> results = new List<int>();
        for (int i = 0; i < catArray.Length; i++)
        {
            results.Add(0);
        }
        for (int i = 0; i < catArray.Length; i++)
        {
            int counter = 0;
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                // The unlockAtLvl > 1 test means elements with level 0 or 1 never count as new.
                if (!catArray[i].elements[j].seen && Konstante.level>=catArray[i].elements[j].unlockAtLvl && catArray[i].elements[j].unlockAtLvl>1 && !catArray[i].elements[j].bought && !catArray[i].elements[j].temp_bought )
                {
                    counter++;
                }
                else
                {
                    if (!catArray[i].elements[j].seen2 && Konstante.level >= catArray[i].elements[j].unlockAtLvl && catArray[i].elements[j].unlockAtLvl > 1 && catArray[i].elements[j].bought && catArray[i].elements[j].temp_bought)
                    {
                        counter++;
                    }
                }
            }
            results[i] = counter;
        }
        return results;
    }
    /// <summary>
    /// Shows the first element, by index, that meets either unseen rule. Viewing it sets seen or
    /// seen2, so repeated calls step through the unseen elements in order. The method does nothing
    /// when none match.
    /// </summary>
    public void ViewNextUnseenElement(int categoryIndex)
    {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (!catArray[categoryIndex].elements[i].seen && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1 && !catArray[categoryIndex].elements[i].bought && !catArray[categoryIndex].elements[i].temp_bought)
            {
                ViewElement(categoryIndex, i);
                break;
            }
            else
            {
                if (!catArray[categoryIndex].elements[i].seen2 && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1 && catArray[categoryIndex].elements[i].bought && catArray[categoryIndex].elements[i].temp_bought)
                {
                    ViewElement(categoryIndex, i);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Lists the indices of a category's elements that meet either unseen rule, in ascending order.
    /// The list is empty when nothing is pending.
    /// </summary>
    public List<int> getUnseenElements( int categoryIndex)
    {
        List<int> unseenElements = new List<int>();
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (!catArray[categoryIndex].elements[i].seen && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1 && !catArray[categoryIndex].elements[i].bought && !catArray[categoryIndex].elements[i].temp_bought )
            {
                unseenElements.Add(i);
                
            }
            else
            {
                if (!catArray[categoryIndex].elements[i].seen2 && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1 && catArray[categoryIndex].elements[i].bought && catArray[categoryIndex].elements[i].temp_bought)
                {
                    unseenElements.Add(i);
                }
            }
        }
        return unseenElements;
    }
    public void UnlockElement(int categoryIndex, int elementIndex)
    {
        catArray[categoryIndex].elements[elementIndex].unlocked = true;
    }

    /// <summary>
    /// Previews the element and then marks it as the one applied. ViewElement alone only moves the
    /// current marker.
    /// </summary>
    public void SetElement(int categoryIndex, int elementIndex)
    {
        ViewElement(categoryIndex, elementIndex);
        SetActiveProp(categoryIndex, elementIndex);
    }

    /// <summary>
    /// Keeps exactly one active element per category by clearing every flag before setting the
    /// chosen one.
    /// </summary>
    public void SetActiveProp(int categoryIndex, int elementIndex)
    {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            catArray[categoryIndex].elements[i].active = false;
        }
        catArray[categoryIndex].elements[elementIndex].active = true;
    }
    public void ResetElements()
    {
    }

    public void ResetOtherElements(int exceptThisCat)
    {
    }

    /// <summary>
    /// Hides every category-0 object, applies the chosen element's floor texture, colour and
    /// objects, then updates the seen flags and the current marker. The method fails with an index
    /// error when elementIndex is outside the category, including the 1000 that
    /// getCurrentElementIndex returns when nothing is current.
    /// </summary>
    public void ViewElement(int categoryIndex, int elementIndex)
    {
        // Clears the previous element's objects so only the newly shown element's objects remain
        // enabled.
        ResetAllElemetnts();
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if(i==elementIndex)
            {
                if (catArray[categoryIndex].categoryType == Category.Type.Upgrade)
                {
                    ChangeMaterialForCategory(categoryIndex, elementIndex);
                    for (int j = 0; j < catArray[categoryIndex].elements[elementIndex].Objects.Length; j++)
                    {
                        if (catArray[categoryIndex].elements[elementIndex].Objects[j] != null)
                        {

                            catArray[categoryIndex].elements[elementIndex].Objects[j].SetActive(true);

                        }
                    }
                }
                else
                {
                    Debug.Log("******* Greska za tip elementa");
                }

                currentCategoryIndex = categoryIndex;
                // Marks a new item as seen on first view. Unlike the counting rule, this test does
                // not require unlockAtLvl above 1.
                if (!catArray[categoryIndex].elements[i].seen && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && !catArray[categoryIndex].elements[i].bought && !catArray[categoryIndex].elements[i].temp_bought)
                {
                    catArray[categoryIndex].elements[i].seen = true;
                }
                // A bought timed purchase gets seen2 here, which clears its "finished" notice from
                // the counts.
                if (catArray[categoryIndex].elements[i].seen && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].bought && catArray[categoryIndex].elements[i].temp_bought)
                {
                    catArray[categoryIndex].elements[i].seen2 = true;
                }
            }

            // Clears current on every element; the line after the loop then sets it on the chosen
            // one only.
            catArray[categoryIndex].elements[i].current = false;
        }

        catArray[categoryIndex].elements[elementIndex].current = true;
        // Lets Unity release floor textures loaded by earlier views once PodMat no longer
        // references them.
        Resources.UnloadUnusedAssets();
    }

    private void ResetAllElemetnts()
    {
        for (int j = 0; j < catArray[0].elements.Length; j++)
        {
            for (int i = 0; i < catArray[0].elements[j].Objects.Length; i++)
            {
                if (catArray[0].elements[j].Objects[i] != null)
                {
                    catArray[0].elements[j].Objects[i].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// The name picks which material changes: "jorgan" and "oba" both set PosteljinaMat, and any
    /// other name leaves the materials unchanged. The colour index is saved in every case through
    /// setCurrentColorIndex. The palette index must be within palette.list.
    /// </summary>
    public void ColorElement(int categoryIndex, int elementIndex, int palletteColorIndex, string name)
    {
        if (catArray[categoryIndex].categoryType == Category.Type.Upgrade)
        {
            if (name == "jastuk")
            {
            }
            else if (name == "jorgan")
            {
                PosteljinaMat.color = palette.list[palletteColorIndex];
            }
            else if (name == "oba")
            {
                PosteljinaMat.color = palette.list[palletteColorIndex];
            }
        }
        setCurrentColorIndex(categoryIndex, elementIndex, palletteColorIndex);
    }
    //GettersAndSetters
    public bool ReturnIsColorableElement()
    {
        // Reads the colorable flag of the current element of the current category.
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].colorable;
    }

    /// <summary>
    /// Resets both bedding materials to plain white. The saved colour index is left unchanged.
    /// </summary>
    public void ColorElementToWhite(int categoryIndex, int elementIndex)
    {
        Color boja = new Color(1f, 1f, 1f);
        if (catArray[categoryIndex].categoryType == Category.Type.Upgrade)
        {
            PosteljinaMat.color = boja;
            JastukMat.color = boja;
        }
    }
    /// <summary>
    /// Loads the texture by name through Resources.Load. A texture that is missing or not a
    /// Texture2D leaves mainTexture as null. Tiling comes from the element's integer MaterialProps,
    /// so 2 and 2 repeat the floor texture twice in each direction.
    /// </summary>
    void ChangeMaterialForCategory(int categoryIndex, int elementIndex)
    {
        if (catArray[categoryIndex].categoryType == Category.Type.Upgrade)
        {
            PodMat.mainTexture = Resources.Load(pathToResourcesPod + catArray[categoryIndex].elements[elementIndex].PodTextureName) as Texture2D;
            PodMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
            // Colorable elements reapply their quilt colour from indeksBojeZaJorgan. This also
            // overwrites currentColorIndex and its saved PlayerPrefs value.
            if (catArray[categoryIndex].elements[elementIndex].colorable)
                ColorElement(categoryIndex, elementIndex, catArray[categoryIndex].elements[elementIndex].indeksBojeZaJorgan, "jorgan");
        }
    }
    public int getCurrentCategoryIndex()
    {
        return currentCategoryIndex;
    }

    public int getDefaultColorIndex(int categoryIndex, int elementIndex)
    {
        return catArray[categoryIndex].elements[elementIndex].defaultColorIndex;
    }
    public int getCurrentColorIndex(int categoryIndex, int elementIndex)
    {
        return catArray[categoryIndex].elements[elementIndex].currentColorIndex;
    }
    public void setCurrentColorIndex(int categoryIndex, int elementIndex, int colorIndex)
    {
        catArray[categoryIndex].elements[elementIndex].currentColorIndex = colorIndex;
        // The key has the form "colorActiveSpavacaC{category}E{element}". GetActiveData and
        // SetActiveDataForCategory read and write the category-0 form of this key, so the format
        // must stay the same.
        PlayerPrefs.SetInt("colorActiveSpavacaC" + categoryIndex + "E" + elementIndex, colorIndex);
    }
    /// <summary>
    /// All three length getters ignore their argument and return the length of the single shared
    /// palette.
    /// </summary>
    public int getColorPaletteLengthForCurrentElement(int elementIndex)
    {
        return palette.list.Length;
    }

    public int getColorPaletteLengthForNextElement(int categoryIndex)
    {
        return palette.list.Length;

    }

    public int getColorPaletteLengthForPreviousElement(int categoryIndex)
    {
        return palette.list.Length;
    }
    /// <summary>
    /// Wraps past the end of the list. With 5 elements and current 4, the result is 0. When no
    /// element is current, 1000 + 1 exceeds the last index and also gives 0.
    /// </summary>
    public int getNextElementIndex(int categoryIndex)
    {
        int elementIndex = getCurrentElementIndex(categoryIndex) + 1;
        if (elementIndex > catArray[categoryIndex].elements.Length - 1)
        {
            elementIndex = 0;
        }
        if (elementIndex < 0)
        {
            elementIndex = catArray[categoryIndex].elements.Length - 1;
        }
        return elementIndex;
    }
    /// <summary>
    /// Wraps below zero. With current 0, the result is the last index. When no element is current,
    /// 1000 - 1 = 999 exceeds the last index and gives 0.
    /// </summary>
    public int getPreviousElementIndex(int categoryIndex)
    {
        int elementIndex = getCurrentElementIndex(categoryIndex) - 1;
        if (elementIndex < 0)
        {
            elementIndex = catArray[categoryIndex].elements.Length - 1;
        }

        if (elementIndex > catArray[categoryIndex].elements.Length - 1)
        {
            elementIndex = 0;
        }
        return elementIndex;
    }
    /// <summary>
    /// Copies the shared palette into a new array, so callers can modify the result without
    /// touching palette.list.
    /// </summary>
    public Color[] getColorsForElement(int categoryIndex, int elementIndex)
    {
        Color[] elementColors = new Color[getColorPaletteLengthForCurrentElement(elementIndex)];
        for (int k = 0; k < getColorPaletteLengthForCurrentElement(elementIndex); k++)
        {
            elementColors[k] = palette.list[k];
        }
        return elementColors;
    }
    /// <summary>
    /// Steps to the next element, skipping ones the player may not see yet. The candidate is shown
    /// directly when it is level-unlocked (unlockAtLvl not 0 and reached), seen or bought.
    /// Otherwise the method searches forward for an entry that is bought, seen or marked showNext.
    /// If none is found, it searches forward for a level-unlocked entry, falling back to 0. Neither
    /// search wraps around.
    /// </summary>
    public void ViewNextElement(int categoryIndex)
    {

        int tmpCurrentElement = getCurrentElementIndex(categoryIndex);

        int tmpElementIndex = getCurrentElementIndex(categoryIndex) + 1;
        if (tmpElementIndex > catArray[categoryIndex].elements.Length - 1)
        {
            tmpElementIndex = 0;
        }
        if (tmpElementIndex < 0)
        {
            tmpElementIndex = catArray[categoryIndex].elements.Length - 1;
        }
        // With otkljucaniSviItemi set, every element is reachable and the skipping rules are
        // bypassed.
        if (Konstante.otkljucaniSviItemi)
        {
            ViewElement(categoryIndex, tmpElementIndex);
            return;
        }

        // An unlockAtLvl of 0 never counts as level-unlocked here; such elements are reachable
        // only once seen or bought.
        if ((catArray[categoryIndex].elements[tmpElementIndex].unlockAtLvl != 0 && catArray[categoryIndex].elements[tmpElementIndex].unlockAtLvl <= Konstante.level) || catArray[categoryIndex].elements[tmpElementIndex].seen || catArray[categoryIndex].elements[tmpElementIndex].bought)
        {
            tmpCurrentElement = tmpElementIndex;
        }
        else
        {
            bool IsNext = false;
            int myNextTempindex = 0;

            for (int i = tmpElementIndex; i < catArray[categoryIndex].elements.Length; i++)
            {
                if (catArray[categoryIndex].elements[i].bought || catArray[categoryIndex].elements[i].seen || catArray[categoryIndex].elements[i].showNext)
                {
                    myNextTempindex = i;
                    IsNext = true;
                    break;
                }
            }
            if (!IsNext)
            {
                // Defaults to element 0 when the forward search finds nothing, so running off the
                // end returns to the start.
                int resultIndex = 0;
                for (int i = tmpElementIndex; i < catArray[categoryIndex].elements.Length; i++)
                {
                    if ((catArray[categoryIndex].elements[i].unlockAtLvl != 0 && catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level) || catArray[categoryIndex].elements[i].seen || catArray[categoryIndex].elements[i].bought)
                    {
                        resultIndex = i;
                        break;
                    }
                }
                tmpElementIndex = resultIndex;
                tmpCurrentElement = tmpElementIndex;
            }
            else
            {
                tmpElementIndex = myNextTempindex;
                tmpCurrentElement = tmpElementIndex;
            }

        }
        ViewElement(categoryIndex, tmpCurrentElement);
    }
    /// <summary>
    /// Mirror of ViewNextElement that searches backwards. Element 0 can only be picked by the
    /// second search or by its fallback value of 0.
    /// </summary>
    public void ViewPrevElement(int categoryIndex)
    {
        int tmpCurrentElement = getCurrentElementIndex(categoryIndex);
        int tmpElementIndex = getCurrentElementIndex(categoryIndex) - 1;
        if (tmpElementIndex < 0)
        {
            tmpElementIndex = catArray[categoryIndex].elements.Length - 1;
        }
        if (tmpElementIndex > catArray[categoryIndex].elements.Length - 1)
        {
            tmpElementIndex = 0;
        }


        if (Konstante.otkljucaniSviItemi)
        {
            ViewElement(categoryIndex, tmpElementIndex);
            return;
        }

        if ((catArray[categoryIndex].elements[tmpElementIndex].unlockAtLvl != 0 && catArray[categoryIndex].elements[tmpElementIndex].unlockAtLvl <= Konstante.level) || catArray[categoryIndex].elements[tmpElementIndex].seen || catArray[categoryIndex].elements[tmpElementIndex].bought)
            tmpCurrentElement = tmpElementIndex;
        else
        {
            bool IsPrev = false;
            int myNextTempindex = 0;

            // The condition i > 0 stops this search before index 0.
            for (int i = tmpElementIndex; i > 0; i--)
            {
                if (catArray[categoryIndex].elements[i].bought || catArray[categoryIndex].elements[i].seen || catArray[categoryIndex].elements[i].showNext)
                {
                    myNextTempindex = i;
                    IsPrev = true;
                    break;
                }
            }
            if (!IsPrev)
            {
                int resultIndex = 0;
                for (int i = tmpElementIndex; i >= 0; i--)
                {
                    if ((catArray[categoryIndex].elements[i].unlockAtLvl != 0 && catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level) || catArray[categoryIndex].elements[i].seen || catArray[categoryIndex].elements[i].bought)
                    {
                        resultIndex = i;
                        break;
                    }
                }
                tmpElementIndex = resultIndex;
                tmpCurrentElement = tmpElementIndex;
            }
            else
            {
                tmpElementIndex = myNextTempindex;
                tmpCurrentElement = tmpElementIndex;
            }
        }
        ViewElement(categoryIndex, tmpCurrentElement);
    }

    /// <summary>
    /// Marks the element after each active or seen element with showNext, which lets
    /// ViewNextElement and ViewPrevElement land on it. Example: if element 2 is seen, element 3
    /// becomes reachable. The last element has no successor, so it is skipped.
    /// </summary>
    public void SetItemsVisible()
    {
        for (int j = 0; j < catArray.Length; j++)
        {
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {

                if (catArray[j].elements[i].active || catArray[j].elements[i].seen)
                {
                    if (i < catArray[j].elements.Length - 1)
                    {
                        catArray[j].elements[i + 1].showNext = true;

                    }
                }
            }
        }
    }
    /// <summary>
    /// Grants every element whose tipOtklj equals the given day type, then saves the bought and
    /// temp_bought arrays. PlayerPrefs.Save is not called here.
    /// </summary>
    public void SetItemsUnlocked(Konstante.DayType kojiDan)
    {
        for (int j = 0; j < catArray.Length; j++)
        {
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {

                if (catArray[j].elements[i].tipOtklj == kojiDan)
                {
                    catArray[j].elements[i].bought = true;

                }
            }
        }
        SetBoughtElements();
    }
    /// <summary>
    /// Marks every element in every category as bought and saves the arrays.
    /// </summary>
    public void UnlockAllItems()
    {
        for (int j = 0; j < catArray.Length; j++)
        {
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {

                catArray[j].elements[i].bought = true;

            }
        }
        SetBoughtElements();
    }
    /// <summary>
    /// Clears bought on every element except the active one, so the applied decor stays owned. The
    /// change is not saved here.
    /// </summary>
    public void LockAllItems()
    {
        for (int j = 0; j < catArray.Length; j++)
        {
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                if (!catArray[j].elements[i].active)
                {
                    catArray[j].elements[i].bought = false;
                }
            }
        }
    }

    /// <summary>
    /// Returns the index of the first element with current set. It returns 1000 when none has it,
    /// and every query built on it indexes with that value.
    /// </summary>
    public int getCurrentElementIndex(int categoryIndex)
    {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (catArray[categoryIndex].elements[i].current)
            {
                return i;
            }
        }
        return 1000;
    }

    /// <summary>
    /// Returns the first active index, or 1000 when no element is active. GetActiveData uses this
    /// as the default selection.
    /// </summary>
    public int getActiveElementIndex(int categoryIndex)
    {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (catArray[categoryIndex].elements[i].active)
            {
                return i;
            }
        }
        return 1000;
    }
    public string GetElementName(int categoryIndex, int elementIndex)
    {
        // Resolves the element's text through dressLocalization using its localizationIndex.
        return dressLocalization.VratiMiTekstBezEntera(catArray[categoryIndex].elements[elementIndex].localizationIndex);
    }

    public string GetCurrentElementName()
    {
        return dressLocalization.VratiMiTekstBezEntera(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].localizationIndex);
    }
    public bool IsCurrentElementSelected()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].active)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The checks run in order. A reached unlock level means "not locked". An unbought premium
    /// element also reports "not locked". Otherwise an unbought element with price 0 or more is
    /// locked. Example: unlockAtLvl 7 at level 5, not premium, price 0, not bought gives true.
    /// </summary>
    public bool IsCurrentElementLocked()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
        {
            return false;
        }
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
        {
            return false;
        }
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price >= 0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Decides whether the current element may be applied. When the level gate (unlockAtLvl not 0
    /// and reached) passes, premium elements still need fullGame and priced elements need bought.
    /// When it fails, only a bought element qualifies.
    /// </summary>
    public bool IsCurrentElementSelect()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0)
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium && !Konstante.fullGame)
            {
                return false;
            }
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
            {
                return false;
            }
            return true;
        }
        else
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True for an unbought element whose unlock type is one of the three chest types.
    /// </summary>
    public bool IsCurrentElementPremium()
    {
        
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest1 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest2 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest3)
        { 
            if(!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the current element's unlock type, which lets callers tell which chest type applies.
    /// </summary>
    public Konstante.DayType tipKovcega()
    {
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj;
    }

    /// <summary>
    /// True for an unbought element tied to one of the Day5 to Day30 unlock types.
    /// </summary>
    public bool IsCurrentElementForDialyBonus()
    {

        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day5 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day10 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day15 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day20 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day25 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day30)
        {
            if (!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// True for an unbought element whose unlock type is one of the four Colecct types or
    /// BlackandWhiteFur.
    /// </summary>
    public bool IsCurrentElementForStones()
    {

        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.ColecctSweetheart || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.ColecctGiggly || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.ColecctDiva || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.ColecctPrincess || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.BlackandWhiteFur)
        {
            if (!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True for an unbought element unlocked through InstallGame1 or InstallGame2.
    /// </summary>
    public bool IsCurrentElementForInstallGame()
    {

        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.InstallGame1 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.InstallGame2)
        {
            if (!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Identifies a timed purchase still waiting: the element has a diamond price, is temp_bought
    /// but not bought, and has passed the level gate.
    /// </summary>
    public bool IsCurrentElementTempBought()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].diamonds > 0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].temp_bought && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Identifies an element ready for a first purchase: it has a price, is neither bought nor
    /// temp_bought, and has passed the level gate.
    /// </summary>
    public bool IsCurrentElementBuyable()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].temp_bought && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Marks the element bought and saves the seen and bought flags at once.
    /// </summary>
    public void SetCurrentElementBought()
    {
        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought = true;
        SetOnEnd();
    }
    /// <summary>
    /// Starts a timed purchase. The flag and the saved start time both use the current element of
    /// category 0, whatever currentCategoryIndex is. The time is stored as the string form of
    /// DateTime.ToBinary under "TimeOfPurchaseSpavaca" plus the index.
    /// </summary>
    public void SetCurrentElementTempBought()
    {
        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(0)].temp_bought = true;
        PlayerPrefs.SetString("TimeOfPurchaseSpavaca" + getCurrentElementIndex(0), System.DateTime.Now.ToBinary().ToString());
        SetOnEnd();
    }
    
    /// <summary>
    /// Returns the seconds left on the current category-0 element's timer, or -1 once it has
    /// passed. Example: start 10:00 with timeForUnlock 3600 gives an unlock at 11:00, so at 10:15
    /// the result is 2700. With no saved time, the default is now, so the result is the full
    /// timeForUnlock.
    /// </summary>
    public float GetRemainingTime()
    {

        long temp = Convert.ToInt64(PlayerPrefs.GetString("TimeOfPurchaseSpavaca" + getCurrentElementIndex(0), System.DateTime.Now.ToBinary().ToString()));

        // Convert the old time from binary to a DataTime variable
        DateTime oldDate = DateTime.FromBinary(temp);


        // Get the current time
        DateTime currentDate = System.DateTime.Now;
        DateTime untilUnlockDate = oldDate.AddSeconds(catArray[0].elements[getCurrentElementIndex(0)].timeForUnlock);

        // Find the difference between the time that passed.
        TimeSpan difference = untilUnlockDate.Subtract(currentDate);
        if (difference.TotalSeconds < 0)
        {
            return -1;
        }
        return (float)difference.TotalSeconds;
    }
    public float GetFullTime()
    {
        return catArray[0].elements[getCurrentElementIndex(0)].timeForUnlock;

    }
    /// <summary>
    /// Returns true once the timer for index has passed. With no saved time, the default start is
    /// now, so the result is false unless timeForUnlock is 0 or less.
    /// </summary>
    private bool GetRemainingTime2(int index)
    {

        long temp = Convert.ToInt64(PlayerPrefs.GetString("TimeOfPurchaseSpavaca" + index, System.DateTime.Now.ToBinary().ToString()));

        // Convert the old time from binary to a DataTime variable
        DateTime oldDate = DateTime.FromBinary(temp);


        // Get the current time
        DateTime currentDate = System.DateTime.Now;

        DateTime untilUnlockDate = oldDate.AddSeconds(catArray[0].elements[index].timeForUnlock);

        // Find the difference between the time that passed.
        TimeSpan difference = untilUnlockDate.Subtract(currentDate);
        if (difference.TotalSeconds < 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same calculation as GetRemainingTime for any index. The HasKey check first makes "never
    /// started" return -1 instead of the full duration.
    /// </summary>
    public float GetRemainingTime3(int index)
    {

        if(!PlayerPrefs.HasKey("TimeOfPurchaseSpavaca" + index))
        {
            return -1;
        }
        long temp = Convert.ToInt64(PlayerPrefs.GetString("TimeOfPurchaseSpavaca" + index, System.DateTime.Now.ToBinary().ToString()));

        // Convert the old time from binary to a DataTime variable
        DateTime oldDate = DateTime.FromBinary(temp);


        // Get the current time
        DateTime currentDate = System.DateTime.Now;

        DateTime untilUnlockDate = oldDate.AddSeconds(catArray[0].elements[index].timeForUnlock);

        // Find the difference between the time that passed.
        TimeSpan difference = untilUnlockDate.Subtract(currentDate);
        if (difference.TotalSeconds < 0)
        {
            return -1;
        }
        return (float)difference.TotalSeconds;
    }

    /// <summary>
    /// Sets the diamond price on the current element in memory only; nothing here saves it.
    /// </summary>
    public void setDiamondPrice(int price)
    {
        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].diamonds = price;
    }

    public int getCurrentElementPrice()
    {
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
    }

    public int getCurrentElementPriceDimonds()
    {
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].diamonds;

    }

    public float getTimeForItem()
    {
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].timeForUnlock;
    }

    public int getCurrentElementUnlockLvl()
    {
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;
    }
    /// <summary>
    /// Saves the current category-0 selection and the colour index of every category-0 element,
    /// then flushes PlayerPrefs.
    /// </summary>
    private void SetActiveData()
    {
        PlayerPrefs.SetInt("spavacaActive0", getCurrentElementIndex(0));
        // j stays 0 for the whole loop, so only category 0 is walked.
        for (int j = 0, i = 0; i < catArray[j].elements.Length; i++)
        {
            PlayerPrefs.SetInt("colorActiveSpavacaC0E" + i, getCurrentColorIndex(j, i));
        }

        PlayerPrefs.Save();
    }
    /// <summary>
    /// Restores seen and seen2 per category from PlayerPrefsX boolean arrays keyed by category
    /// index. The default is false and the length is the element count, and the loops read one flag
    /// per element.
    /// </summary>
    public void GetNotSeenObj()
    {
        for (int j = 0; j < catArray.Length; j++)
        {
            bool[] seenElements = PlayerPrefsX.GetBoolArray("SpavacaSeen" + j, false, catArray[j].elements.Length);
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                catArray[j].elements[i].seen = seenElements[i];
            }

        }
        for (int j = 0; j < catArray.Length; j++)
        {
            bool[] seenElements = PlayerPrefsX.GetBoolArray("SpavacaSeen2" + j, false, catArray[j].elements.Length);
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                catArray[j].elements[i].seen2 = seenElements[i];
            }

        }
    }
    /// <summary>
    /// Writes seen and seen2 back under the same keys GetNotSeenObj reads. Reordering elements
    /// shifts which flag belongs to which element.
    /// </summary>
    public void SetNotSeenObj()
    {
        for (int j = 0; j < catArray.Length; j++)
        {
            bool[] seenElements = new bool[catArray[j].elements.Length];
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                seenElements[i] = catArray[j].elements[i].seen;
            }
            PlayerPrefsX.SetBoolArray("SpavacaSeen" + j, seenElements);
        }

        for (int j = 0; j < catArray.Length; j++)
        {
            bool[] seenElements = new bool[catArray[j].elements.Length];
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                seenElements[i] = catArray[j].elements[i].seen2;
            }
            PlayerPrefsX.SetBoolArray("SpavacaSeen2" + j, seenElements);
        }
    }
    /// <summary>
    /// Writes bought and temp_bought per category under the keys GetBoughtElements reads. The write
    /// stays in PlayerPrefs until PlayerPrefs.Save runs.
    /// </summary>
    void SetBoughtElements()
    {
        for (int j = 0; j < catArray.Length; j++)
        {
            bool[] boughtElements = new bool[catArray[j].elements.Length];
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                
                boughtElements[i] = catArray[j].elements[i].bought;
            }
            PlayerPrefsX.SetBoolArray("boughtSpavaca" + j, boughtElements);
        }
        for (int j = 0; j < catArray.Length; j++)
        {
            bool[] tempboughtElements = new bool[catArray[j].elements.Length];
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                tempboughtElements[i] = catArray[j].elements[i].temp_bought;
            }
            PlayerPrefsX.SetBoolArray("tempboughtSpavaca" + j, tempboughtElements);
        }
    }
    void GetBoughtElements()
    {
        for (int j = 0; j < catArray.Length; j++)
        {
            bool[] boughtElements = PlayerPrefsX.GetBoolArray("boughtSpavaca" + j, false, catArray[j].elements.Length);
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                catArray[j].elements[i].bought = boughtElements[i];
            }
        }
        for (int j = 0; j < catArray.Length; j++)
        {
            bool[] tempboughtElements = PlayerPrefsX.GetBoolArray("tempboughtSpavaca" + j, false, catArray[j].elements.Length);
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                catArray[j].elements[i].temp_bought = tempboughtElements[i];
            }
        }
    }
    /// <summary>
    /// Loads the saved flags each time the component is enabled. This happens before GetActiveData
    /// or any badge count can read them.
    /// </summary>
    private void OnEnable()
    {
        GetNotSeenObj();
        GetBoughtElements();
    }
    /// <summary>
    /// Saves seen and bought state together and flushes it to storage.
    /// </summary>
    public void SetOnEnd()
    {
        SetNotSeenObj();
        SetBoughtElements();
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Commits the previewed element as the saved choice. It only acts for category 0: it saves the
    /// index, applies it through SetElement, and saves its colour index.
    /// </summary>
    public void SetActiveDataForCategory(int categoryIndex)
    {
        if(categoryIndex==0)
        {
            PlayerPrefs.SetInt("spavacaActive0", getCurrentElementIndex(0));
            SetElement(categoryIndex, getCurrentElementIndex(0));
            PlayerPrefs.SetInt("colorActiveSpavacaC0E" + getCurrentElementIndex(0), getCurrentColorIndex(0, getCurrentElementIndex(0)));
        }
    }

    /// <summary>
    /// Restores category-0 colours from PlayerPrefs, falling back to each element's
    /// defaultColorIndex. It then applies the saved selection and refreshes the badges. It should
    /// run after OnEnable has loaded the flags.
    /// </summary>
    public void GetActiveData()
    {
        for (int j = 0, i = 0; i < catArray[j].elements.Length; i++)
        {
            int defaultColor = getDefaultColorIndex(j, i);
            setCurrentColorIndex(j, i, PlayerPrefs.GetInt("colorActiveSpavacaC0E" + i, defaultColor));
            // Every colorable element recolours the shared PosteljinaMat, so after the loop the
            // material holds the last colorable element's colour until SetElement below reapplies
            // the chosen one.
            if (catArray[j].elements[i].colorable)
                ColorElement(j, i, getCurrentColorIndex(j, i), "oba");
        }
        // Without a saved choice, the active element is used. When none is active either, the 1000
        // returned by getActiveElementIndex is passed on.
        SetElement(0, PlayerPrefs.GetInt("spavacaActive0", getActiveElementIndex(0)));
        SetNewElementsBadgeMainInterface();
    }

    /// <summary>
    /// Both arrays are indexed by each element's localizationIndex, so they must be longer than the
    /// largest index in use.
    /// </summary>
    public void ChangeLanguage(string[] items, float[] size)
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                catArray[i].elements[j].elementName = items[catArray[i].elements[j].localizationIndex];
                catArray[i].elements[j].localizationSize = size[catArray[i].elements[j].localizationIndex];
            }

        }
    }
    public void SetElementNames()
    {
    }

    /// <summary>
    /// Returns RoomDecor for every category; the argument is not read.
    /// </summary>
    public TypeOfDressElement ReturnGlobalType(int category)
    {
        return TypeOfDressElement.RoomDecor;
    }

    /// <summary>
    /// Lists unbought elements that unlock exactly at the given level, so that level's rewards can
    /// be listed. Level 0 and 1 unlocks are never listed.
    /// </summary>
    public List<LevelElement> ReturnElementsOnLevel(int level)
    {
        List<LevelElement> returnList = new List<LevelElement>();
        for (int i=0;i< catArray.Length;i++)
        {
            for(int j = 0; j < catArray[i].elements.Length;j++)
            {
                if(catArray[i].elements[j].unlockAtLvl == level && catArray[i].elements[j].unlockAtLvl > 1 && !catArray[i].elements[j].bought)
                {
                    LevelElement temp = new LevelElement();
                    temp.level = level;
                    temp.nameOfElementIndex = catArray[i].elements[j].localizationIndex;
                    temp.sizeOfName = catArray[i].elements[j].localizationSize;
                    temp.typeOfElement = ReturnGlobalType(i);
                    returnList.Add(temp);
                }
            }
        }
        return returnList;
    }

    /// <summary>
    /// Gives the element array a serializable subclass so the Malee Reorderable attribute can draw
    /// it as a reorderable list in the Inspector.
    /// </summary>
    [System.Serializable]
    public class ElementList : ReorderableArray<Element> { }
    /// <summary>
    /// Groups elements under a type. Upgrade is the only type ViewElement, ColorElement and
    /// ChangeMaterialForCategory act on.
    /// </summary>
    [System.Serializable]
    public class Category
    {
        public enum Type
        {
            Upgrade
        }

        public string categoryName;
        public Type categoryType;
        [Reorderable]
        public ElementList elements;

    }

    /// <summary>
    /// Per-element data edited in the Inspector; the flags are then overwritten by the saved
    /// PlayerPrefs values on enable.
    /// </summary>
    [System.Serializable]
    public class Element
    {
        public string elementName;

        public bool unlocked;
        /// <summary>
        /// Permanent ownership. It is saved per category with temp_bought.
        /// </summary>
        public bool bought;



        public bool temp_bought; //Da li je napravljena kupovina

        /// <summary>
        /// Set on first view of a new item, which stops it counting as new.
        /// </summary>
        public bool seen;
        /// <summary>
        /// Set when a finished timed purchase is viewed, which clears its second notice.
        /// </summary>
        public bool seen2;

        /// <summary>
        /// The applied element; SetActiveProp keeps at most one per category.
        /// </summary>
        public bool active;
        /// <summary>
        /// The previewed element; ViewElement keeps exactly one per category set after each view.
        /// </summary>
        public bool current;
        public bool premium;

        /// <summary>
        /// Set by SetItemsVisible on the element after each seen or active one, making it reachable
        /// when browsing.
        /// </summary>
        public bool showNext;

        /// <summary>
        /// Decides which grant applies: day rewards, chests, collections or installs, matched by
        /// SetItemsUnlocked and the IsCurrentElementFor queries.
        /// </summary>
        public Konstante.DayType tipOtklj;

        /// <summary>
        /// Level gate. A value of 0 is never level-unlocked, and only values above 1 count as new.
        /// </summary>
        public int unlockAtLvl;
        public int price;
        public int diamonds;
        /// <summary>
        /// Length of a timed purchase in seconds, added to the saved start time.
        /// </summary>
        public float timeForUnlock;

        [Space(5)]
        public string PodTextureName;
        public MaterialProps materialElements;

        /// <summary>
        /// Objects enabled when the element is shown. Null entries are skipped.
        /// </summary>
        [Space(5)]        
        public GameObject[] Objects;

        [Space(5)]

        public bool colorable;
        /// <summary>
        /// Palette index last applied. It is saved under the colorActiveSpavaca key and restored by
        /// GetActiveData.
        /// </summary>
        public int currentColorIndex;
        public int defaultColorIndex;
        public int indeksBojeZaJastuk;
        /// <summary>
        /// Palette index applied to the quilt whenever a colorable element is shown.
        /// </summary>
        public int indeksBojeZaJorgan;

        /// <summary>
        /// Index into the localization tables used by GetElementName and ChangeLanguage.
        /// </summary>
        [Space(5)]
        public int localizationIndex;
        public float localizationSize=1;





    }
    /// <summary>
    /// Texture repeat counts copied into PodMat.mainTextureScale.
    /// </summary>
    [System.Serializable]
    public class MaterialProps
    {
        public int xTiling;
        public int yTiling;
    }

    /// <summary>
    /// Single list of selectable colours shared by all elements.
    /// </summary>
    [System.Serializable]
    public class ColoringPalette
    {
        public string name;
        public Color[] list;
    }
}
