/*
 * Keeps the per-item flags for one set of decoration items, shows the chosen item's scene objects,
 * and drives the new-item and timer badges. Flags are loaded from PlayerPrefs in OnEnable, changed
 * in memory by the view, purchase and unlock methods, and written back by SetOnEnd or
 * SetBoughtElements. Showing an item goes through ViewElement, which sets the current flag. Every
 * current-element accessor reads that flag through currentCategoryIndex and
 * getCurrentElementIndex. Timed purchases store a purchase time per element index; CheckIfTimeIsUp
 * turns expired ones into bought items and passes running ones to roomFinished.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;
using Firebase;
using Firebase.Database;
using Malee;

public class DecorKuhinja : MonoBehaviour
{
	/// <summary>
	/// Category of the last element passed to ViewElement, read by every current-element accessor;
	/// starts at 0 until a view happens.
	/// </summary>
	private int currentCategoryIndex;

	[Space(10)]
	public Category[] catArray;

	/// <summary>
	/// Shown when at least one new item exists; SetNewElementsBadgeMainInterface never leaves it
	/// and timerBadge on together.
	/// </summary>
	public GameObject MainDressUpBadge;
	public GameObject timerBadge;

	/// <summary>
	/// Optional; the count is written only when this is assigned.
	/// </summary>
	public TextMesh newElementsCountBadge;

	/// <summary>
	/// Receives a call for each running purchase timer from CheckIfTimeIsUp.
	/// </summary>
	public RoomFinished roomFinished;
	/// <summary>
	/// Turns a localizationIndex into display text for the name getters.
	/// </summary>
	public DressUpLocalization dressLocalization;

	private bool start = true;

	public bool ExecuteInThisScene = true;


	/// <summary>
	/// Scans every element for timed purchases. Some elements have a timer that has run out while
	/// they are seen, not seen2, temp_bought and not bought. For each of these, bought is set on
	/// catArray[0] at the same index. The change stays in memory until SetOnEnd or
	/// SetBoughtElements writes it. Each element with a stored purchase time that is still running
	/// is passed to roomFinished with its remaining seconds plus 3, so 120 seconds left becomes
	/// 123.
	/// </summary>
	public void CheckIfTimeIsUp (){
		float sec = GetRemainingTime ();
		for(int j = 0; j < catArray.Length; j++){
			for (int i = 0; i < catArray[j].elements.Length; i++) {
				// GetRemainingTime2 reads the purchase time by element index alone and the
				// duration from catArray[0], so the same index in another category uses that one
				// timer.
				if (GetRemainingTime2 (i) && catArray [j].elements [i].seen && !catArray [j].elements [i].seen2 && catArray [j].elements [i].temp_bought && !catArray [j].elements [i].bought) {
					Debug.Log ("SetCurrentElementBought: "+i);
					catArray [0].elements [i].bought = true;
				}
				// GetRemainingTime3 returns -1 both when no purchase time was stored and when the
				// time has passed, so only running timers reach roomFinished.
				float indexSecondss = GetRemainingTime3 (i);
				if (indexSecondss != -1f){
					roomFinished.RoomWillFinish (1, indexSecondss + 3,i);
				}
			}
		}
	}

	/// <summary>
	/// True when at least one element has a running timer and the flag pattern CheckIfTimeIsUp uses
	/// for finishing one: seen and temp_bought, not yet seen2 or bought. The inner loop starts at
	/// element 1, so element 0 of each category is never counted.
	/// </summary>
	private bool UpaliTajmerIkonicu (){
		int countTimers = 0;
		for(int j = 0; j < catArray.Length; j++){
			for (int i = 1; i < catArray[j].elements.Length; i++) {
				if ( !GetRemainingTime2 (i) && catArray [j].elements [i].seen && !catArray [j].elements [i].seen2 && catArray [j].elements [i].temp_bought && !catArray [j].elements [i].bought) {
					Debug.Log ("Aktivan je tajmer za dnevnu ");
					countTimers = countTimers + 1;
				}
			}
		}
		if (countTimers > 0) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sums the per-category counts into one total of new items.
	/// </summary>
	public int CountNewElements()
	{
		List<int> result = GetCategoryIndecesAndElementsNumberForUnseenElements();
		int NumberOfUnseenElements = 0;
		for (int i = 0; i < result.Count; i++)
		{
			NumberOfUnseenElements = NumberOfUnseenElements + result[i];
		}
		return NumberOfUnseenElements;
	}

	/// <summary>
	/// CheckIfTimeIsUp runs first, so items whose timer just ended become bought and, with seen2
	/// still false, can be counted as new in the same pass. With 0 new items the main badge hides
	/// and the timer badge shows only while a timer runs. With any new item the main badge shows
	/// and the timer badge hides.
	/// </summary>
	public void SetNewElementsBadgeMainInterface()
	{
		CheckIfTimeIsUp ();
		List<int> result = GetCategoryIndecesAndElementsNumberForUnseenElements();
		int NumberOfUnseenElements = 0;
		for (int i = 0; i < result.Count; i++)
		{
			NumberOfUnseenElements = NumberOfUnseenElements + result[i];
		}
		if (NumberOfUnseenElements == 0)
		{
			MainDressUpBadge.SetActive(false);
			if (UpaliTajmerIkonicu ()) {
				timerBadge.SetActive(true);
			} else {
				timerBadge.SetActive(false);
			}
		}
		else
		{
			MainDressUpBadge.SetActive(true);
			timerBadge.SetActive(false);
		}
		if (newElementsCountBadge != null)
			newElementsCountBadge.text = NumberOfUnseenElements.ToString();
	}

	/// <summary>
	/// Returns one count per category, in catArray order. An element's unlock level must be above 1
	/// and reached. It is then new either when it was never seen and has no purchase flags, or when
	/// it is both bought and temp_bought with seen2 still false. Example: at player level 5, an
	/// unseen, unbought element with unlockAtLvl 3 counts; the same element with unlockAtLvl 1
	/// never counts.
	/// </summary>
	public List<int> GetCategoryIndecesAndElementsNumberForUnseenElements()
	{
		List<int> catIndecesAndElementsNumber = new List<int>();
		for (int i = 0; i < catArray.Length; i++)
		{
			// Pre-fills a zero per category so the indexed assignment below has a slot.
			catIndecesAndElementsNumber.Add(0);
		}

		for (int i = 0; i < catArray.Length; i++)
		{
			int numberOfUnseenElements = 0;
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				if (!catArray[i].elements[j].seen && Konstante.level >= catArray[i].elements[j].unlockAtLvl && catArray[i].elements[j].unlockAtLvl > 1 && !catArray[i].elements[j].bought && !catArray [i].elements [j].temp_bought) {
					numberOfUnseenElements++;
				} else if (!catArray[i].elements[j].seen2 && Konstante.level >= catArray[i].elements[j].unlockAtLvl && catArray[i].elements[j].unlockAtLvl > 1 && catArray[i].elements[j].bought && catArray [i].elements [j].temp_bought) {
					numberOfUnseenElements++;
				}
			}
			catIndecesAndElementsNumber[i] = numberOfUnseenElements;
		}
		return catIndecesAndElementsNumber;
	}

	/// <summary>
	/// Shows the first element of the category that meets the new-item rule of
	/// GetCategoryIndecesAndElementsNumberForUnseenElements, and does nothing if none does.
	/// ViewElement then marks it seen or seen2 when its own conditions hold.
	/// </summary>
	public void ViewNextUnseenElement(int categoryIndex)
	{
		for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
		{
			if (!catArray[categoryIndex].elements[j].seen && Konstante.level >= catArray[categoryIndex].elements[j].unlockAtLvl && catArray[categoryIndex].elements[j].unlockAtLvl > 1 && !catArray[categoryIndex].elements[j].bought && !catArray[categoryIndex].elements[j].temp_bought)
			{
				ViewElement(categoryIndex, j);
				return;
			} else if (!catArray[categoryIndex].elements[j].seen2 && Konstante.level >= catArray[categoryIndex].elements[j].unlockAtLvl && catArray[categoryIndex].elements[j].unlockAtLvl > 1 && catArray[categoryIndex].elements[j].bought && catArray [categoryIndex].elements [j].temp_bought) {
				ViewElement (categoryIndex, j);
				return;
			}
		}
	}

	/// <summary>
	/// Same rule as the count method, but returns the matching element indices of one category in
	/// ascending order; the list is empty when none match.
	/// </summary>
	public List<int> getUnseenElements(int categoryIndex)
	{
		List<int> catIndecesAndElementsNumber = new List<int>();
		for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
		{
			if (!catArray[categoryIndex].elements[j].seen && Konstante.level >= catArray[categoryIndex].elements[j].unlockAtLvl && catArray[categoryIndex].elements[j].unlockAtLvl > 1 && !catArray[categoryIndex].elements[j].bought && !catArray [categoryIndex].elements [j].temp_bought) {
				catIndecesAndElementsNumber.Add (j);
			} else if (!catArray[categoryIndex].elements[j].seen2 && Konstante.level >= catArray[categoryIndex].elements[j].unlockAtLvl && catArray[categoryIndex].elements[j].unlockAtLvl > 1 && catArray[categoryIndex].elements[j].bought && catArray [categoryIndex].elements [j].temp_bought) {
				catIndecesAndElementsNumber.Add (j);
			}		
		}
		return catIndecesAndElementsNumber;
	}

	/// <summary>
	/// Sets only the in-memory unlocked flag; none of the save methods writes this flag.
	/// </summary>
	public void UnlockElement(int categoryIndex, int elementIndex)
	{
		catArray[categoryIndex].elements[elementIndex].unlocked = true;
	}

	/// <summary>
	/// Shows the element, then makes it the single active one in its category; saving is left to
	/// the caller.
	/// </summary>
	public void SetElement(int categoryIndex, int elementIndex)
	{
		ViewElement(categoryIndex, elementIndex);
		SetActiveProp(categoryIndex, elementIndex);
	}

	/// <summary>
	/// Clears active on every element of the category before setting it on one, so at most one is
	/// active per category. LockAllItems spares this flag and getActiveElementIndex searches for
	/// it.
	/// </summary>
	public void SetActiveProp(int categoryIndex, int elementIndex)
	{
		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
		{
			catArray[categoryIndex].elements[i].active = false;
		}
		catArray[categoryIndex].elements[elementIndex].active = true;
	}

	/// <summary>
	/// Has an empty body, so calling it changes nothing.
	/// </summary>
	public void ResetElements()
	{
	}

	public void ResetOtherElements(int exceptThisCat)
	{
	}

	/// <summary>
	/// Hides every object of catArray[0], then turns on the chosen element's objects when its
	/// category is of type Upgrade. It records the category as current and updates the seen flags.
	/// It then moves the current flag onto the element. Flags change only in memory.
	/// </summary>
	public void ViewElement(int categoryIndex, int elementIndex)
	{
		ResetAllElemetnts();
		for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
		{
			if (j == elementIndex)
			{
				if (catArray[categoryIndex].categoryType == Category.Type.Upgrade)
				{
					// ChangeMaterialForCategory has an empty body, so only the object activation
					// below changes the scene.
					ChangeMaterialForCategory (categoryIndex, elementIndex);
					for (int i = 0; i < catArray[categoryIndex].elements[elementIndex].Objects.Length; i++)
					{
						if (catArray[categoryIndex].elements[elementIndex].Objects[i] != null)
							catArray[categoryIndex].elements[elementIndex].Objects[i].SetActive(true);
					}
				}
				else
				{
					Debug.Log("******* Greska za tip elementa");
				}
				currentCategoryIndex = categoryIndex;
				// Marks a first view: the level is reached and there are no purchase flags. Unlike
				// the new-item count, no unlock level above 1 is required here. The seen2 test
				// below needs bought, which this test excludes, so one call sets at most one of
				// the two flags.
				if (!catArray[categoryIndex].elements[j].seen && Konstante.level >= catArray[categoryIndex].elements[j].unlockAtLvl && !catArray[categoryIndex].elements[j].bought && !catArray[categoryIndex].elements[j].temp_bought) {
					catArray[categoryIndex].elements[j].seen = true;
				}
				if (catArray[categoryIndex].elements[j].seen && Konstante.level >= catArray[categoryIndex].elements[j].unlockAtLvl && catArray[categoryIndex].elements[j].bought && catArray [categoryIndex].elements [j].temp_bought) {
					catArray[categoryIndex].elements[j].seen2 = true;
				}
			}
			// Every element loses current inside the loop and the line after the loop gives it
			// back to the chosen one, so exactly one element is current afterward.
			catArray[categoryIndex].elements[j].current = false;
		}
		catArray[categoryIndex].elements[elementIndex].current = true;
		// Asks Unity to release assets no longer referenced after the object swap; Unity runs this
		// as an asynchronous operation.
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Deactivates all objects of every element in catArray[0], skipping null slots, so only what
	/// ViewElement then enables stays visible.
	/// </summary>
	private void ResetAllElemetnts(){
		for (int o = 0; o < catArray [0].elements.Length; o++) {
			for (int i = 0; i < catArray[0].elements[o].Objects.Length; i++)
			{
				if (catArray[0].elements[o].Objects[i] != null)
					catArray[0].elements[o].Objects[i].SetActive(false);
			}
		}
	}

	public void ColorElement(int categoryIndex, int elementIndex, int palletteColorIndex)
	{
	}

	public void ColorElementToWhite(int categoryIndex, int elementIndex)
	{
	}

	private void ChangeMaterialForCategory(int categoryIndex, int elementIndex)
	{
	}

	public int getCurrentCategoryIndex()
	{
		return currentCategoryIndex;
	}

	/// <summary>
	/// Index after the current one, wrapping from the last element to 0. When no element is
	/// current, getCurrentElementIndex gives 1000, so 1001 exceeds the range and the result is 0.
	/// </summary>
	public int getNextElementIndex(int categoryIndex)
	{
		int currentElementIndex = getCurrentElementIndex(categoryIndex);
		currentElementIndex++;
		if (currentElementIndex > catArray[categoryIndex].elements.Length - 1)
		{
			currentElementIndex = 0;
		}
		if (currentElementIndex < 0)
		{
			currentElementIndex = catArray[categoryIndex].elements.Length - 1;
		}
		return currentElementIndex;
	}

	/// <summary>
	/// Index before the current one, wrapping from 0 to the last element. With no current element,
	/// 1000 - 1 = 999, which also falls back to 0 when the category has at most 999 elements.
	/// </summary>
	public int getPreviousElementIndex(int categoryIndex)
	{
		int currentElementIndex = getCurrentElementIndex(categoryIndex);
		currentElementIndex = currentElementIndex - 1;
		if (currentElementIndex < 0)
		{
			currentElementIndex = catArray[categoryIndex].elements.Length - 1;
		}
		if (currentElementIndex > catArray[categoryIndex].elements.Length - 1)
		{
			currentElementIndex = 0;
		}
		return currentElementIndex;
	}

	/// <summary>
	/// Steps forward from the current element. With Konstante.otkljucaniSviItemi set, the next
	/// index is shown directly. Otherwise the next index is kept if it is seen, bought, or reached
	/// by a nonzero unlock level; in that test &amp;&amp; binds before ||.
	/// </summary>
	public void ViewNextElement(int categoryIndex)
	{
		int currentActiveIndex = getCurrentElementIndex(categoryIndex);
		int currentElementIndex = getCurrentElementIndex(categoryIndex);
		currentElementIndex = currentElementIndex + 1;
		if (currentElementIndex > catArray[categoryIndex].elements.Length - 1)
		{
			currentElementIndex = 0;
		}
		if (currentElementIndex < 0)
		{
			currentElementIndex = catArray[categoryIndex].elements.Length - 1;
		}
		if (Konstante.otkljucaniSviItemi == true)
		{
			ViewElement(categoryIndex, currentElementIndex);
			return;
		}

		if (catArray[categoryIndex].elements[currentElementIndex].unlockAtLvl != 0 && catArray[categoryIndex].elements[currentElementIndex].unlockAtLvl <= Konstante.level || catArray[categoryIndex].elements[currentElementIndex].seen || catArray[categoryIndex].elements[currentElementIndex].bought)
		{
			currentActiveIndex = currentElementIndex;
		}
		else
		{
			Boolean resultIgledan = false;
			int indexigledan = 0;
			// The scans run only to the end of the list, with no wrap-around. Example with 5
			// elements, current 2, player level 4: element 3 unlocks at 8 and is neither seen nor
			// bought, and element 4 has showNext, so element 4 is shown.
			for (int i = currentElementIndex; i < catArray[categoryIndex].elements.Length; i++)
			{
				if (catArray[categoryIndex].elements[i].bought || catArray[categoryIndex].elements[i].seen || catArray[categoryIndex].elements[i].showNext)
				{
					indexigledan = i;
					resultIgledan = true;
					break;
				}
			}
			if (!resultIgledan)
			{
				// Reached only when no later element is bought, seen or marked showNext. The first
				// later element reachable by level is then chosen, and element 0 if none is.
				int indexigledan1 = 0;
				for (int i = currentElementIndex; i < catArray[categoryIndex].elements.Length; i++)
				{
					if (catArray[categoryIndex].elements[i].unlockAtLvl != 0 && catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level || catArray[categoryIndex].elements[i].seen || catArray[categoryIndex].elements[i].bought)
					{
						indexigledan1 = i;
						break;
					}
				}
				currentElementIndex = indexigledan1;
				currentActiveIndex = currentElementIndex;
			}
			else
			{
				currentElementIndex = indexigledan;
				currentActiveIndex = currentElementIndex;
			}

		}
		ViewElement(categoryIndex, currentActiveIndex);
	}

	/// <summary>
	/// Mirror of ViewNextElement that steps backward, wrapping from 0 to the last element, with the
	/// same unlock-all shortcut and fallback scans.
	/// </summary>
	public void ViewPrevElement(int categoryIndex)
	{

		int currentActiveIndex = getCurrentElementIndex(categoryIndex);
		int currentElementIndex = getCurrentElementIndex(categoryIndex);
		currentElementIndex = currentElementIndex - 1;

		if (currentElementIndex < 0)
		{
			currentElementIndex = catArray[categoryIndex].elements.Length - 1;
		}
		if (currentElementIndex > catArray[categoryIndex].elements.Length - 1)
		{
			currentElementIndex = 0;
		}

		if (Konstante.otkljucaniSviItemi == true)
		{
			ViewElement(categoryIndex, currentElementIndex);
			return;
		}

		if (catArray[categoryIndex].elements[currentElementIndex].unlockAtLvl != 0 && catArray[categoryIndex].elements[currentElementIndex].unlockAtLvl <= Konstante.level || catArray[categoryIndex].elements[currentElementIndex].seen || catArray[categoryIndex].elements[currentElementIndex].bought)
		{
			currentActiveIndex = currentElementIndex;
		}
		else
		{
			Boolean resultIgledan = false;
			int indexigledan = 0;
			// This scan stops at index 1, so element 0 can only come from the second scan or the
			// fallback to 0.
			for (int i = currentElementIndex; i > 0; i--)
			{
				if (catArray[categoryIndex].elements[i].bought || catArray[categoryIndex].elements[i].seen || catArray[categoryIndex].elements[i].showNext)
				{
					indexigledan = i;
					resultIgledan = true;
					break;
				}
			}
			if (!resultIgledan)
			{
				int indexigledan1 = 0;
				for (int i = currentElementIndex; i >= 0; i--)
				{
					if (catArray[categoryIndex].elements[i].unlockAtLvl != 0 && catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level || catArray[categoryIndex].elements[i].seen || catArray[categoryIndex].elements[i].bought)
					{
						indexigledan1 = i;
						break;
					}
				}
				currentElementIndex = indexigledan1;
				currentActiveIndex = currentElementIndex;
			}
			else
			{
				currentElementIndex = indexigledan;
				currentActiveIndex = currentElementIndex;
			}

		}

		ViewElement(categoryIndex, currentActiveIndex);
	}

	/// <summary>
	/// Marks the element after each active or seen element with showNext, within its category; the
	/// last element has no successor. The shown code only sets showNext, never clears it, and no
	/// save method writes it.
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
	/// Marks as bought every element in all categories whose tipOtklj equals the given day type,
	/// then writes the bought and temp_bought arrays without flushing PlayerPrefs.
	/// </summary>
	public void SetItemsUnlocked(Konstante.DayType kojiDan)
    {
		for (int j = 0; j < catArray.Length; j++)
        {
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                if(catArray[j].elements[i].tipOtklj == kojiDan)
                {
                    catArray[j].elements[i].bought = true;
                }
}
        }
		SetBoughtElements();
    }

	/// <summary>
	/// Sets bought on every element of every category and writes the arrays.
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
	/// Clears bought on all elements except active ones, in memory only; the next save writes the
	/// cleared flags.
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
	/// Returns the first element flagged current, or 1000 when none is. Callers index with the
	/// result directly, so ViewElement must have run for that category first.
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
	/// Same search over the active flag, with the same result of 1000 when none is active.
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
		return dressLocalization.VratiMiTekstBezEntera(catArray[categoryIndex].elements[elementIndex].localizationIndex);
	}

	/// <summary>
	/// This and the accessors below read the element at currentCategoryIndex and its current index,
	/// so they need a current element in that category.
	/// </summary>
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
	/// The checks run in order. A reached unlock level returns false first, then an unbought
	/// premium element returns false. After that, any price of 0 or more without bought returns
	/// true. Example: level 3, unlockAtLvl 5, price 0, not bought, not premium gives true.
	/// </summary>
	public bool IsCurrentElementLocked()
	{
		if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
			return false;
		if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
			return false;
		if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price >= 0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought) 
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// An element reached by a nonzero unlock level can be selected unless it is premium without
	/// Konstante.fullGame, or has a price above 0 and is not bought. An element that is not yet
	/// reached, or has unlock level 0, can be selected only when bought.
	/// </summary>
	public bool IsCurrentElementSelect()
	{
		if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0)
		{
			if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium && !Konstante.fullGame)
				return false;
			if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
				return false;

			return true;
		}
		else
		{
			if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == true)
				return true;
		}
		return false;
	}

	/// <summary>
	/// True for an unbought element whose tipOtklj is one of the three chest types.
	/// </summary>
	public bool IsCurrentElementPremium()
	{
		if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest1
		    || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest2
		    || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest3) 
		{
			if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
				return true;
		}
		return false;
	}

	public Konstante.DayType tipKovcega()
	{
		return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj;
	}

	/// <summary>
	/// True for an unbought element tied to one of the listed Day values of the daily bonus.
	/// </summary>
	public bool IsCurrentElementForDialyBonus()
	{
		if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day5
			|| catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day10
			|| catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day15
			|| catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day20
			|| catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day25
			|| catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day30)
		{
			if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
				return true;
		}
		return false;
	}

	/// <summary>
	/// True for an unbought element tied to one of the listed collection types.
	/// </summary>
	public bool IsCurrentElementForStones()
	{
		if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.ColecctSweetheart
			|| catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.ColecctGiggly
			|| catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.ColecctDiva
			|| catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.ColecctPrincess
			|| catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.BlackandWhiteFur)
		{
			if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
				return true;
		}
		return false;
	}

	public bool IsCurrentElementForInstallGame()
	{
		if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.InstallGame1
			|| catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.InstallGame2)
		{
			if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
				return true;
		}
		return false;

	}

	/// <summary>
	/// True while a diamond-priced item waits on its timer: diamonds above 0, temp_bought without
	/// bought, and a reached nonzero unlock level.
	/// </summary>
	public bool IsCurrentElementTempBought()
	{
		if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].diamonds > 0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].temp_bought && catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl != 0 && catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl <= Konstante.level) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// True for an item offered for its price: price above 0, neither purchase flag set, and a
	/// reached nonzero unlock level. Once temp_bought is set this turns false and
	/// IsCurrentElementTempBought can turn true.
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
	/// Sets bought on the current element and writes all flags through SetOnEnd.
	/// </summary>
	public void SetCurrentElementBought ()
	{
		catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought = true;
		SetOnEnd ();
	}

	/// <summary>
	/// Marks the current element temp_bought and stores the present time, as the DateTime.ToBinary
	/// string, under a key built from the element index. The index is looked up in category 0 while
	/// the category comes from currentCategoryIndex. SetOnEnd then writes the flags.
	/// </summary>
	public void SetCurrentElementTempBought ()
	{
		catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (0)].temp_bought = true;
		PlayerPrefs.SetString ("TimeOfPurchaseKuhinja" + getCurrentElementIndex (0).ToString(), DateTime.Now.ToBinary ().ToString ());
		SetOnEnd ();
	}

	/// <summary>
	/// Seconds left on the current element's timer: stored purchase time plus timeForUnlock minus
	/// now, or -1 once that has passed. Without a stored time the default is now, so the full
	/// timeForUnlock comes back. Example: timeForUnlock 3600, purchased 1000 seconds ago, gives
	/// 2600.
	/// </summary>
	public float GetRemainingTime ()
	{
		long temp = System.Convert.ToInt64 (PlayerPrefs.GetString ("TimeOfPurchaseKuhinja" + getCurrentElementIndex (0).ToString(), DateTime.Now.ToBinary ().ToString ()));
		DateTime oldDate = DateTime.FromBinary (temp);
		DateTime newDate = DateTime.Now;

		DateTime unlockTime = oldDate.AddSeconds (catArray[0].elements[getCurrentElementIndex (0)].timeForUnlock);
		TimeSpan Result = unlockTime.Subtract (newDate);
		if (Result.TotalSeconds < 0) {
			return -1;
		}
		return (float)Result.TotalSeconds;
	}

	public float GetFullTime ()
	{
		return catArray [0].elements [getCurrentElementIndex (0)].timeForUnlock;
	}

	/// <summary>
	/// Same computation for a given element index, reduced to whether the time has passed. With no
	/// stored time the result is false unless timeForUnlock is 0 or less.
	/// </summary>
	bool GetRemainingTime2 (int index)
	{
		long temp = System.Convert.ToInt64 (PlayerPrefs.GetString ("TimeOfPurchaseKuhinja" + index.ToString(), DateTime.Now.ToBinary ().ToString ()));
		DateTime oldDate = DateTime.FromBinary (temp);
		DateTime newDate = DateTime.Now;

		DateTime unlockTime = oldDate.AddSeconds (catArray[0].elements[index].timeForUnlock);
		TimeSpan Result = unlockTime.Subtract (newDate);
		if (Result.TotalSeconds < 0) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Like GetRemainingTime for a given index, but checks the key first, so an element that was
	/// never temp-bought yields -1 instead of its full duration.
	/// </summary>
	public float GetRemainingTime3 (int index)
	{
		if (!PlayerPrefs.HasKey ("TimeOfPurchaseKuhinja" + index.ToString ())) {
			return -1;
		}

		long temp = System.Convert.ToInt64 (PlayerPrefs.GetString ("TimeOfPurchaseKuhinja" + index.ToString(), DateTime.Now.ToBinary ().ToString ()));
		DateTime oldDate = DateTime.FromBinary (temp);
		DateTime newDate = DateTime.Now;

		DateTime unlockTime = oldDate.AddSeconds (catArray[0].elements[index].timeForUnlock);
		TimeSpan Result = unlockTime.Subtract (newDate);
		if (Result.TotalSeconds < 0) {
			return -1;
		}
		return (float)Result.TotalSeconds;
	}

	/// <summary>
	/// Overwrites the diamond cost of the current element in memory; the save methods do not write
	/// this field.
	/// </summary>
	public void setDiamondPrice (int price)
	{
		catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].diamonds = price;
	}

	public int getCurrentElementPrice ()
	{
		return catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].price;
	}

	public int getCurrentElementPriceDimonds ()
	{
		return catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].diamonds;
	}

	public float getTimeForItem ()
	{
		return catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].timeForUnlock;
	}

	public int getCurrentElementUnlockLvl ()
	{
		return catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl;
	}

	/// <summary>
	/// Stores category 0's current element index under kuhinjaActive0 and flushes PlayerPrefs.
	/// </summary>
	void SetActiveData()
	{
		PlayerPrefs.SetInt("kuhinjaActive0", getCurrentElementIndex(0));
		PlayerPrefs.Save ();

	}

	//Seen
	public void GetNotSeenObj()
	{
		// Loads seen, then seen2, for each category from keys ending in the category index. Each
		// read passes false as default and the category's element count as length. The loops index
		// the returned arrays once per element.
		for (int i = 0; i < catArray.Length; i++)
		{
			bool[] seenItems = PlayerPrefsX.GetBoolArray("KuhinjaSeen" + i.ToString(), false, catArray[i].elements.Length);
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				catArray[i].elements[j].seen = seenItems[j];
			}
		}
		for (int i = 0; i < catArray.Length; i++)
		{
			bool[] seenItems2 = PlayerPrefsX.GetBoolArray("KuhinjaSeen2" + i.ToString(), false, catArray[i].elements.Length);
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				catArray[i].elements[j].seen2 = seenItems2[j];
			}
		}

	}

	/// <summary>
	/// Writes seen and seen2 for each category under the keys GetNotSeenObj reads; PlayerPrefs is
	/// flushed by SetOnEnd, not here.
	/// </summary>
	public void SetNotSeenObj()
	{
		for (int i = 0; i < catArray.Length; i++)
		{
			bool[] seenItems = new bool[catArray[i].elements.Length];
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				seenItems[j] = catArray[i].elements[j].seen;
			}
			PlayerPrefsX.SetBoolArray("KuhinjaSeen" + i.ToString(), seenItems);
		}
		for (int i = 0; i < catArray.Length; i++)
		{
			bool[] seenItems2 = new bool[catArray[i].elements.Length];
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				seenItems2[j] = catArray[i].elements[j].seen2;
			}
			PlayerPrefsX.SetBoolArray("KuhinjaSeen2" + i.ToString(), seenItems2);
		}
	}

	/// <summary>
	/// Writes bought and temp_bought for each category under the keys GetBoughtElements reads,
	/// without calling PlayerPrefs.Save.
	/// </summary>
	private void SetBoughtElements()
	{
		for (int i = 0; i < catArray.Length; i++)
		{
			bool[] seenItems = new bool[catArray[i].elements.Length];
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				seenItems[j] = catArray[i].elements[j].bought;
			}
			PlayerPrefsX.SetBoolArray("boughtKuhinja" + i.ToString(), seenItems);
		}
		for (int i = 0; i < catArray.Length; i++)
		{
			bool[] seenItems = new bool[catArray[i].elements.Length];
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				seenItems[j] = catArray[i].elements[j].temp_bought;
			}
			PlayerPrefsX.SetBoolArray("tempboughtKuhinja" + i.ToString(), seenItems);
		}

	}

	private void GetBoughtElements()
	{
		for (int i = 0; i < catArray.Length; i++)
		{
			
			bool[] boughtItems = PlayerPrefsX.GetBoolArray("boughtKuhinja" + i.ToString(), false, catArray[i].elements.Length);
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				catArray[i].elements[j].bought = boughtItems[j];
			}
		}
		for (int i = 0; i < catArray.Length; i++)
		{
			bool[] boughtItems = PlayerPrefsX.GetBoolArray("tempboughtKuhinja" + i.ToString(), false, catArray[i].elements.Length);
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				catArray[i].elements[j].temp_bought = boughtItems[j];
			}
		}

	}

	/// <summary>
	/// Each enable reloads the seen and purchase flags from PlayerPrefs, replacing the values set
	/// in the Inspector; active and current are not restored here.
	/// </summary>
	void OnEnable() {
		GetNotSeenObj ();
		GetBoughtElements ();
	}

	/// <summary>
	/// Writes all four flag arrays and then flushes PlayerPrefs; the purchase methods call this
	/// after changing a flag.
	/// </summary>
	public void SetOnEnd()
	{
		SetNotSeenObj();
		SetBoughtElements();
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Only category 0 is handled: its current index is stored, without a flush, and reapplied as
	/// the active element. Other indices do nothing.
	/// </summary>
	public void SetActiveDataForCategory(int categoryIndex)
	{
		switch (categoryIndex)
		{
		case 0:
			PlayerPrefs.SetInt ("kuhinjaActive0", getCurrentElementIndex (0));
			SetElement (categoryIndex, getCurrentElementIndex (0));
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Restores the stored active element of category 0, defaulting to the element flagged active,
	/// then refreshes the badges. Because it goes through SetElement, the restored item is also
	/// marked seen when eligible.
	/// </summary>
	public void GetActiveData()
	{
		SetElement(0, PlayerPrefs.GetInt("kuhinjaActive0", getActiveElementIndex(0)));
		SetNewElementsBadgeMainInterface();
	}

	/// <summary>
	/// items and size are indexed by each element's localizationIndex, so both arrays must be
	/// longer than the largest index in use.
	/// </summary>
	public void ChangeLanguage(string[] items, float[] size)
	{
		for (int k = 0; k < catArray.Length; k++)
		{
			for (int i = 0; i < catArray[k].elements.Length; i++)
			{
				catArray[k].elements[i].elementName = items[catArray[k].elements[i].localizationIndex];
				catArray[k].elements[i].localizationSize = size[catArray[k].elements[i].localizationIndex];
			}
		}
	}
		
	public void SetElementNames()
	{
	}

	/// <summary>
	/// Returns RoomDecor whatever category is passed.
	/// </summary>
	public TypeOfDressElement ReturnGlobalType(int category)
	{
		TypeOfDressElement type = TypeOfDressElement.RoomDecor;
		return type;
	}

	/// <summary>
	/// Collects every unbought element whose unlock level equals the given level, skipping levels 1
	/// and below. Each becomes a LevelElement record with its name index, name size and RoomDecor
	/// type.
	/// </summary>
	public List<LevelElement> ReturnElementsOnLevel (int level)
	{
		List<LevelElement> resultList = new List<LevelElement> ();

		for (int i = 0; i < catArray.Length; i++) {
			for (int j = 0; j < catArray [i].elements.Length; j++) {
				if (catArray [i].elements [j].unlockAtLvl == level && catArray [i].elements [j].unlockAtLvl > 1 && !catArray [i].elements [j].bought) {
					LevelElement lvl = new LevelElement ();
					lvl.level = level;
					lvl.nameOfElementIndex = catArray [i].elements [j].localizationIndex;
					lvl.sizeOfName = catArray [i].elements [j].localizationSize;
					lvl.typeOfElement = ReturnGlobalType (i);
					resultList.Add (lvl);
				}
			}
		}

		return resultList;
	}

	/// <summary>
	/// Concrete subclass of the generic ReorderableArray so Unity can serialize it as a field.
	/// </summary>
	[Serializable]
	public class ElementList : ReorderableArray<Element>{}

	/// <summary>
	/// Serialized group of elements; ViewElement shows objects only for categories of type Upgrade.
	/// </summary>
	[Serializable]
	public class Category
	{
		public string categoryName;

		public Type categoryType;

		[Reorderable]
		public ElementList elements;

		public bool colorableSimple;
		public int paletteIndex;
		public enum Type
		{
			Upgrade
		}
	}
	/// <summary>
	/// Serialized per-item data. Only bought, temp_bought, seen and seen2 are written to
	/// PlayerPrefs; the other fields come from the Inspector or change during the session.
	/// </summary>
	[Serializable]
	public class Element
	{
		public string elementName;
		public bool unlocked;
		public bool bought;
		/// <summary>
		/// Set when a timed purchase starts; CheckIfTimeIsUp adds bought once the timer ends.
		/// </summary>
		public bool temp_bought;
		public bool seen;
		/// <summary>
		/// Second seen flag for the bought-and-temp_bought state, so an item completed by its timer
		/// counts as new once more until viewed.
		/// </summary>
		public bool seen2;
		public bool active;
		public bool current;
		public bool premium;
		public bool showNext;
		public Konstante.DayType tipOtklj;
		/// <summary>
		/// Level at which the item becomes reachable. Values of 1 and below never count as new, and
		/// several checks require it to be nonzero.
		/// </summary>
		public int unlockAtLvl;
		public int price;
		public int diamonds;
		/// <summary>
		/// Timer length in seconds, added to the stored purchase time.
		/// </summary>
		public float timeForUnlock;

		[Header("----------------------")]
		public GameObject[] Objects;
		[Header("----------------------")]
		public int localizationIndex;
		public float localizationSize = 1f;
	}
	[Serializable]
	public class MaterialProps
	{
		public int xTiling;
		public int yTiling;
		public string pathToResource;
	}
}
