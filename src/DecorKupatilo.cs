/*
 * Drives the bathroom decor picker: each Element in catArray carries its unlock, purchase, seen
 * and selection flags, and viewing one swaps the shared floor texture, wall and rug colours and
 * shows its GameObjects. OnEnable reloads the seen and bought flags from PlayerPrefs,
 * GetActiveData then restores colour indices and re-selects the saved element, and SetOnEnd writes
 * the flags back. The "current" flag marks the element on show, and most getters and IsCurrent...
 * checks read it through getCurrentCategoryIndex and getCurrentElementIndex. Timed purchases store
 * a purchase time per element index and are compared with timeForUnlock, which drives the new-item
 * count and the timer badge.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Malee;

public class DecorKupatilo : MonoBehaviour {

	/// <summary>
	/// Shared wall material; ColorElement sets its colour from the palette, so every renderer using
	/// it changes together.
	/// </summary>
	public Material ZidoviMat;
	[Space(5)]
	public Material PodMat;
	[Space(5)]
	public Material TepihMat;


	/// <summary>
	/// Resources folder prefix; the viewed element's PodTextureName is appended to it to load the
	/// floor texture.
	/// </summary>
	private string pathToResourcesPodovi = "Sobe/Kupatilo/";
	/// <summary>
	/// Set by ViewElement to the category last shown; getCurrentCategoryIndex returns it.
	/// </summary>
	private int currentCategoryIndex;

    bool start = true;
    public bool ExecuteInThisScene = true;

    [Space(10)]
    public Category[] catArray;

    /// <summary>
    /// A group of elements browsed together; only the Upgrade type exists, and ViewElement and
    /// ColorElement act only for that type.
    /// </summary>
    [Serializable]
    public class Category
    {

        public enum Type { Upgrade }


        public string categoryName;
        public Type categoryType;

        [Reorderable]
        public ElementList elements;

    }

    /// <summary>
    /// Serializable list type so the inspector can reorder elements; code reads it by index and
    /// Length like an array.
    /// </summary>
    [Serializable]
    public class ElementList : ReorderableArray<Element> { }

    /// <summary>
    /// One selectable item; seen means shown as new, temp_bought means a timed purchase started,
    /// seen2 means shown again after that timer completed, active means selected in its category,
    /// current means on show, and showNext lets browsing stop on it.
    /// </summary>
    [Serializable]
    public class Element
    {      
        
        public string elementName;
        public bool unlocked;
        public bool bought;
        public bool temp_bought;
        public bool seen;
        public bool seen2;
        public bool active;
        public bool current;
        public bool premium;
        public bool showNext;
        public Konstante.DayType tipOtklj;
        /* Properties */
        public int unlockAtLvl;
        public int price;
        public int diamonds;
        public float timeForUnlock;
        [Space(5)]
        /* MATERIAL */
        public string PodTextureName;
        public MaterialProps materialElements;
        /* MESH */
       	[Space(5)]
        public GameObject[] Objects;
        /* COLOR */
        [Space(5)]
        public bool colorable;
        public int defaultColorIndex;
        public int currentColorIndex;
		public int indeksBojeZaZid;
		public int indeksBojeZaTepih;

		/* LOCALIZATION */
        [Space(5)]
        public int localizationIndex;
        public float localizationSize = 1.0f;
    }

	/// <summary>
	/// Tiling values copied into PodMat.mainTextureScale when the element's floor texture is
	/// applied.
	/// </summary>
	[Serializable]
	public class MaterialProps
	{
		public float xTiling;
		public float yTiling;
	}

	/// <summary>
	/// A single palette shared by all elements; colour indices stored on elements and in
	/// PlayerPrefs index into list.
	/// </summary>
	[Serializable]
	public class ColoringPalette
	{
		public string name;
		public Color[] list;
	}

	public ColoringPalette palette;

	/// <summary>
	/// Shown when there are new items; timerBadge is shown only when there are none and a timed
	/// purchase is still running.
	/// </summary>
	public GameObject MainDressUpBadge;
    public GameObject timerBadge;
    public TextMesh newElementsCountBadge;
    public RoomFinished roomFinished;
    public DressUpLocalization dressLocalization;

  

    /// <summary>
    /// For each element index j, a timed purchase whose timer has run out, that was seen, not yet
    /// seen2, temp-bought and not bought, gets bought set on element j of the first category. Any
    /// running timer is passed to roomFinished.RoomWillFinish with 3 seconds added, e.g. 120 s left
    /// gives 123.
    /// </summary>
    public void CheckIfTimeIsUp() {

        float remainingTime = GetRemainingTime();
        for (int i = 0; i < catArray.Length; i++)
        {          
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                if (GetRemainingTime2(j) && catArray[i].elements[j].seen && !catArray[i].elements[j].seen2 && catArray[i].elements[j].temp_bought && !catArray[i].elements[j].bought)
                {
                    Debug.Log("SetCurrentElementBought: " + j);
                    catArray[0].elements[j].bought = true;
                  
                }
                // GetRemainingTime3 returns -1 both when no purchase time was saved and when the
                // time has passed, so only running timers are scheduled.
                float timeRemainingForElement = GetRemainingTime3(j);
                if (timeRemainingForElement != -1)
                {
                    roomFinished.RoomWillFinish(2, timeRemainingForElement + 3, j);
                }
            }
        }
    }

    /// <summary>
    /// Returns true when at least one element has a running timed purchase (temp-bought, seen, not
    /// seen2, not bought, timer not done). The inner loop starts at index 1.
    /// </summary>
    bool UpaliTajmerIkonicu()
    {
        int timerke_koji_traje = 0;
       
        for (int i = 0; i < catArray.Length; i++)
        {
            for (int j = 1; j < catArray[i].elements.Length; j++)
            {
                if (!GetRemainingTime2(j) && catArray[i].elements[j].seen && !catArray[i].elements[j].seen2 && catArray[i].elements[j].temp_bought && !catArray[i].elements[j].bought)
                {
                    Debug.Log("Aktivan je tajmer za dnevnu ");
                    timerke_koji_traje++;

                }
            }
        }
        if (timerke_koji_traje > 0)
            return true;
        else
            return false;
    }

	/// <summary>
	/// Sums the per-category counts of new items without touching timers or badges.
	/// </summary>
	public int CountNewElements()
	{
		List<int> indexsAndElementsCountlist = GetCategoryIndecesAndElementsNumberForUnseenElements ();
		int numberOfElements = 0;
		for (int i =0;i<indexsAndElementsCountlist.Count;i++)
			numberOfElements += indexsAndElementsCountlist [i];

		return numberOfElements;
	}



    /// <summary>
    /// Refreshes the main badges; it runs CheckIfTimeIsUp first so timers that finished are marked
    /// bought before counting.
    /// </summary>
    public void SetNewElementsBadgeMainInterface()
    {


        CheckIfTimeIsUp();
		List<int> indexsAndElementsCountlist = GetCategoryIndecesAndElementsNumberForUnseenElements ();
       
        int numberOfElements = 0;
        for (int i = 0; i < indexsAndElementsCountlist.Count; i++)
            numberOfElements += indexsAndElementsCountlist[i];

        // With nothing new, the timer badge can still show a purchase in progress; with new items
        // it is hidden in favour of MainDressUpBadge.
        if (numberOfElements == 0)
        {
            MainDressUpBadge.SetActive(false);
            if (UpaliTajmerIkonicu())
            {
                timerBadge.SetActive(true);
            } else
            {
                 timerBadge.SetActive(false);
            }
        }
        else
        {
            MainDressUpBadge.SetActive(true);
            timerBadge.SetActive(false);
        }

        // The count text is optional and only written when assigned.
        if (newElementsCountBadge != null)
        {
            newElementsCountBadge.text = numberOfElements.ToString();
        }
      
	
    }

	/// <summary>
	/// Returns one count per category, in catArray order, so index i of the list is category i.
	/// </summary>
	public List<int> GetCategoryIndecesAndElementsNumberForUnseenElements()
	{
		List<int> categoryWithElementNumber = new List<int> ();
		for(int i = 0;i < catArray.Length;i++)
			categoryWithElementNumber.Add(0);
		for (int i = 0; i < catArray.Length; i++) {			
			int numberOfElementsInCat = 0;
			for (int j = 0; j < catArray [i].elements.Length; j++) {
				// An element counts as new when its level is reached, unlockAtLvl is above 1, and
				// either it is unseen and not purchased in any way, or it is both bought and
				// temp-bought but not yet seen2. Elements with unlockAtLvl 0 or 1 never count. The
				// same test is repeated in ViewNextUnseenElement and getUnseenElements and must
				// stay in step with it.
				if (!catArray[i].elements[j].seen && Konstante.level >= catArray[i].elements[j].unlockAtLvl  && catArray[i].elements[j].unlockAtLvl>1 && !catArray[i].elements[j].bought && !catArray[i].elements[j].temp_bought)
                {
					numberOfElementsInCat++;
                }
                else if (!catArray[i].elements[j].seen2 && Konstante.level >= catArray[i].elements[j].unlockAtLvl && catArray[i].elements[j].unlockAtLvl>1 && catArray[i].elements[j].bought && catArray[i].elements[j].temp_bought)
				{
					numberOfElementsInCat++;
				}
			}
			categoryWithElementNumber[i] = numberOfElementsInCat;
		}
		return categoryWithElementNumber;
	}

    // Set element to seen = true. Also set current element active to better show it to player
    public void ViewNextUnseenElement(int categoryIndex)
    {
		// Shows the first element in index order that passes the new-item test; nothing happens if
		// none does.
		for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
        {
            if (!catArray[categoryIndex].elements[j].seen && Konstante.level >= catArray[categoryIndex].elements[j].unlockAtLvl && catArray[categoryIndex].elements[j].unlockAtLvl > 1 && !catArray[categoryIndex].elements[j].bought && !catArray[categoryIndex].elements[j].temp_bought)
            {
					ViewElement(categoryIndex, j);
					return;
				
			}
            else if (!catArray[categoryIndex].elements[j].seen2 && Konstante.level >= catArray[categoryIndex].elements[j].unlockAtLvl && catArray[categoryIndex].elements[j].unlockAtLvl > 1 && catArray[categoryIndex].elements[j].bought && catArray[categoryIndex].elements[j].temp_bought)
            {
                ViewElement(categoryIndex, j);
                return;
			}
        }
	}

    /// <summary>
    /// Returns indices in ascending order of the elements that pass the same new-item test used for
    /// the badge count.
    /// </summary>
    public List<int> getUnseenElements(int categoryIndex) {
		List<int> indeksi = new List<int> ();
		for (int i = 0; i < catArray [categoryIndex].elements.Length; i++) {
			if (!catArray [categoryIndex].elements [i].seen && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1 && !catArray[categoryIndex].elements[i].bought && !catArray[categoryIndex].elements[i].temp_bought)
			{

					indeksi.Add (i);
				
			}
            else if (!catArray[categoryIndex].elements[i].seen2 && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1 && catArray[categoryIndex].elements[i].bought && catArray[categoryIndex].elements[i].temp_bought)
            {
                indeksi.Add(i);
			}
		}
		return indeksi;
    }


    /// <summary>
    /// Only sets the flag; nothing in this class reads unlocked.
    /// </summary>
    public void UnlockElement(int categoryIndex, int elementIndex) {
		catArray [categoryIndex].elements[elementIndex].unlocked = true;
	}

    //postavi da je element vidljiv i aktivan 
	public void SetElement(int categoryIndex, int elementIndex) {

		// Viewing comes first, since ViewElement sets current and the seen flags, and
		// SetActiveProp then marks the same element selected.
		ViewElement(categoryIndex, elementIndex);
        SetActiveProp(categoryIndex, elementIndex);
    }

    // Postavi element aktivan
    public void SetActiveProp(int categoryIndex, int elementIndex)
    {

        // Clearing every active flag first keeps exactly one active element per category.
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            catArray[categoryIndex].elements[i].active = false;
        }
        catArray[categoryIndex].elements[elementIndex].active = true;
    }

	public void ResetElements() {
	}

	public void ResetOtherElements(int exceptThisCat) {
	}

	/// <summary>
	/// Shows one element: hides every object of the first category, applies the element's floor
	/// texture and colours, shows its objects, records the category, updates its seen flags and
	/// makes it the only current element. An elementIndex outside the list still clears current
	/// everywhere, then throws when setting it.
	/// </summary>
	public void ViewElement(int categoryIndex, int elementIndex) {

        // All objects are hidden first so only the viewed element's objects remain visible.
        ResetAllElemetnts();
		for (int j = 0; j < catArray[categoryIndex].elements.Length; j++) {
			if (j == elementIndex) {
				if(catArray[categoryIndex].categoryType == Category.Type.Upgrade) {
					ChangeMaterialForCategory(categoryIndex, elementIndex);
					
                    
                    for (int k = 0; k < catArray[categoryIndex].elements[elementIndex].Objects.Length; k++)
					{
						if(catArray[categoryIndex].elements[elementIndex].Objects[k] != null) {
							catArray[categoryIndex].elements[elementIndex].Objects[k].SetActive(true);
						}
					}
				}
				else {
					Debug.Log("******* Greska za tip elementa");
				}
				currentCategoryIndex = categoryIndex;

                // Marks a fresh, unpurchased element as seen; unlike the badge test this does not
                // require unlockAtLvl above 1.
                if (!catArray[categoryIndex].elements[j].seen && Konstante.level >= catArray[categoryIndex].elements[j].unlockAtLvl && !catArray[categoryIndex].elements[j].bought && !catArray[categoryIndex].elements[j].temp_bought)
                {
                    catArray[categoryIndex].elements[j].seen = true;
                }
				// For an element both bought and temp-bought, the first view afterwards sets
				// seen2, which removes it from the new-item count.
				if (catArray[categoryIndex].elements[j].seen && Konstante.level >= catArray[categoryIndex].elements[j].unlockAtLvl && catArray[categoryIndex].elements[j].bought && catArray[categoryIndex].elements[j].temp_bought)
                {
                    catArray[categoryIndex].elements[j].seen2 = true;
                }


            }
            catArray[categoryIndex].elements[j].current = false;
		}

        catArray[categoryIndex].elements[elementIndex].current = true;

		// Lets Unity release assets no longer referenced, such as a floor texture that PodMat no
		// longer uses after the swap.
		Resources.UnloadUnusedAssets ();

	}
    
    /// <summary>
    /// Hides objects of category 0 only, whatever category is being viewed.
    /// </summary>
    void ResetAllElemetnts()
    {
        for (int j = 0; j < catArray[0].elements.Length; j++)
        {

            for (int k = 0; k < catArray[0].elements[j].Objects.Length; k++)
            {
                if (catArray[0].elements[j].Objects[k] != null)
                {
                    catArray[0].elements[j].Objects[k].SetActive(false);
                }
            }
        }
    }

	/// <summary>
	/// name "zid" recolours ZidoviMat, "tepih" TepihMat and "oba" both; any other string changes no
	/// material, but the index is still stored and saved by setCurrentColorIndex. An index outside
	/// palette.list throws.
	/// </summary>
	public void ColorElement(int categoryIndex, int elementIndex, int palletteColorIndex, string name)
	{

		if (catArray [categoryIndex].categoryType == Category.Type.Upgrade) {
			if(name == "zid") {
				ZidoviMat.color = palette.list [palletteColorIndex];
			}
			else if(name == "tepih") {
				TepihMat.color = palette.list [palletteColorIndex];
			}
			else if(name == "oba") {
				ZidoviMat.color = palette.list [palletteColorIndex];
				TepihMat.color = palette.list [palletteColorIndex];
			}
		}

		setCurrentColorIndex (categoryIndex, elementIndex, palletteColorIndex);

	}

	/// <summary>
	/// Reads the current element, so a current element must exist; getCurrentElementIndex returns
	/// 1000 when none is set.
	/// </summary>
	public bool ReturnIsColorableElement()
	{
		return catArray[getCurrentCategoryIndex()].elements [getCurrentElementIndex(getCurrentCategoryIndex())].colorable;
	}

	/// <summary>
	/// Resets both wall and rug materials; the indices are only used to check the category type.
	/// </summary>
	public void ColorElementToWhite(int categoryIndex, int elementIndex)
	{
		if (catArray [categoryIndex].categoryType == Category.Type.Upgrade) {
			ZidoviMat.color = Color.white;
			TepihMat.color = Color.white;
		}
	}


	/// <summary>
	/// Resources.Load returns null for a missing texture, which leaves PodMat without a texture.
	/// </summary>
	private void ChangeMaterialForCategory(int categoryIndex, int elementIndex) {

		if (catArray [categoryIndex].categoryType == Category.Type.Upgrade) {

			PodMat.mainTexture = Resources.Load (pathToResourcesPodovi + catArray [categoryIndex].elements [elementIndex].PodTextureName) as Texture2D;
			PodMat.mainTextureScale = new Vector2 (catArray [categoryIndex].elements [elementIndex].materialElements.xTiling, catArray [categoryIndex].elements [elementIndex].materialElements.yTiling);

			// For colourable elements the wall colour comes from indeksBojeZaZid and the rug from
			// indeksBojeZaTepih. Both calls go through ColorElement, so the stored
			// currentColorIndex ends as indeksBojeZaTepih, the later write.
			if (catArray[categoryIndex].elements[elementIndex].colorable) {
				ColorElement(categoryIndex, elementIndex, catArray[categoryIndex].elements[elementIndex].indeksBojeZaZid, "zid");
				ColorElement(categoryIndex, elementIndex, catArray[categoryIndex].elements[elementIndex].indeksBojeZaTepih, "tepih");
			}
				
		}

	}

	public int getCurrentCategoryIndex()
	{
		return currentCategoryIndex;
	}

	public int getDefaultColorIndex(int categoryIndex, int elementIndex)
	{
		return catArray [categoryIndex].elements [elementIndex].defaultColorIndex;
	}

	public int getCurrentColorIndex(int categoryIndex, int elementIndex) {
		return catArray [categoryIndex].elements [elementIndex].currentColorIndex;
	}

	/// <summary>
	/// Keeps the colour index in memory and under a PlayerPrefs key built from both indices, e.g.
	/// category 0, element 3 gives "colorActiveBathC0E3"; PlayerPrefs.Save is not called here.
	/// </summary>
	public void setCurrentColorIndex(int categoryIndex, int elementIndex, int colorIndex) {
		catArray[categoryIndex].elements[elementIndex].currentColorIndex = colorIndex;
		PlayerPrefs.SetInt("colorActiveBathC" + categoryIndex.ToString () + "E" + elementIndex.ToString(), colorIndex);
	}

	/// <summary>
	/// All three length getters ignore their argument and return the shared palette length.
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
	/// Wraps forward: with 5 elements and current 4, 5 exceeds 4 and becomes 0. With no current
	/// element the 1000 sentinel gives 1001, which also wraps to 0.
	/// </summary>
	public int getNextElementIndex(int categoryIndex)
	{
		int indexForReturn = getCurrentElementIndex (categoryIndex) + 1;
		if(indexForReturn > (catArray[categoryIndex].elements.Length - 1))
			indexForReturn = 0;
		
		if(indexForReturn < 0)
			indexForReturn = catArray[categoryIndex].elements.Length - 1;
		
		return indexForReturn;
	}

	/// <summary>
	/// Wraps backward: with 5 elements and current 0, -1 becomes 4. The 1000 sentinel gives 999,
	/// which the second check turns into 0.
	/// </summary>
	public int getPreviousElementIndex(int categoryIndex)
	{
		int indexForReturn = getCurrentElementIndex (categoryIndex) - 1;
		if(indexForReturn < 0)
			indexForReturn = catArray[categoryIndex].elements.Length - 1;

		if(indexForReturn > (catArray[categoryIndex].elements.Length - 1))
			indexForReturn = 0;
		
		return indexForReturn;
	}

	/// <summary>
	/// Returns a new array copied from the palette, so callers can change it without touching
	/// palette.list.
	/// </summary>
	public Color[] getColorsForElement(int categoryIndex, int elementIndex)
	{
		Color[] colorList = new Color [getColorPaletteLengthForCurrentElement (elementIndex)];
		
		for (int i = 0; i < getColorPaletteLengthForCurrentElement(elementIndex); i++) {
			colorList [i] = palette.list [i];
		}
		
		return colorList;
	}


	/// <summary>
	/// Steps to the next element with wrap-around, skipping ones the player may not see yet; with
	/// Konstante.otkljucaniSviItemi set, every element is reachable.
	/// </summary>
	public void ViewNextElement(int categoryIndex) {


		int newIndex = 0;
		int indexForReturn = getCurrentElementIndex (categoryIndex);
		newIndex = getCurrentElementIndex (categoryIndex) + 1;
		if(newIndex > (catArray[categoryIndex].elements.Length - 1))
			newIndex = 0;
		
		if(newIndex < 0)
			newIndex = catArray[categoryIndex].elements.Length - 1;

        if (Konstante.otkljucaniSviItemi)
        {
            ViewElement(categoryIndex, newIndex);
            return;
        }
		// && binds tighter than ||, so an element qualifies when its level is non-zero and
		// reached, or it is seen, or it is bought.
		if (catArray[categoryIndex].elements [newIndex].unlockAtLvl != 0 && catArray[categoryIndex].elements [newIndex].unlockAtLvl <= Konstante.level || catArray[categoryIndex].elements [newIndex].seen || catArray[categoryIndex].elements [newIndex].bought) {
			indexForReturn = newIndex;
		}
		else {
			bool podesnaFoundAfterCurrent = false;
			int indexPodesne = 0;
			// Searches forward from the target for the first element that is bought, seen or
			// flagged showNext.
			for (int j=newIndex;j<catArray[categoryIndex].elements.Length;j++){
				if(catArray[categoryIndex].elements[j].bought || catArray[categoryIndex].elements[j].seen || catArray[categoryIndex].elements[j].showNext){
					indexPodesne = j;
					podesnaFoundAfterCurrent = true;
					break;                   
				}                
			}
			// Falls back to the first qualifying element from the target onward; if none is found,
			// indexPodesne2 stays 0 and element 0 is shown. For example, with current 2 and
			// elements 3 and 4 both locked and unseen, the view jumps to element 0.
			if (!podesnaFoundAfterCurrent) {
				int indexPodesne2 = 0;
				for (int j=newIndex;j<catArray[categoryIndex].elements.Length;j++){
					if (catArray[categoryIndex].elements [j].unlockAtLvl != 0 && catArray[categoryIndex].elements [j].unlockAtLvl <= Konstante.level || catArray[categoryIndex].elements [j].seen || catArray[categoryIndex].elements [j].bought) {
						indexPodesne2 = j;
						break;
					}
				}
				newIndex = indexPodesne2;
				indexForReturn = newIndex;
			} else {
				newIndex = indexPodesne;
				indexForReturn = newIndex;
			}
		}
		ViewElement(categoryIndex, indexForReturn);
	}

	/// <summary>
	/// Mirrors ViewNextElement in the backward direction, wrapping from 0 to the last element.
	/// </summary>
	public void ViewPrevElement(int categoryIndex) {
		int newIndex = 0;
		int indexForReturn = getCurrentElementIndex (categoryIndex);
		newIndex = getCurrentElementIndex (categoryIndex) - 1;
		if(newIndex < 0)
			newIndex = catArray[categoryIndex].elements.Length - 1;
		
		if(newIndex > (catArray[categoryIndex].elements.Length - 1))
			newIndex = 0;


        if (Konstante.otkljucaniSviItemi)
        {
            ViewElement(categoryIndex, newIndex);
            return;
        }
        if (catArray[categoryIndex].elements [newIndex].unlockAtLvl != 0 && catArray[categoryIndex].elements [newIndex].unlockAtLvl <= Konstante.level || catArray[categoryIndex].elements [newIndex].seen || catArray[categoryIndex].elements [newIndex].bought) {
			indexForReturn = newIndex;
		}
		else {
			bool podesnaFoundAfterCurrent = false;
			int indexPodesne = 0;
			// This search stops before index 0; the fallback loop below does include index 0, and
			// if it finds nothing the index stays 0.
			for (int j=newIndex;j>0;j--){
				if(catArray[categoryIndex].elements[j].bought || catArray[categoryIndex].elements[j].seen || catArray[categoryIndex].elements[j].showNext){
					indexPodesne = j;
					podesnaFoundAfterCurrent = true;
					break;                
				}
			}
			if (!podesnaFoundAfterCurrent) {
				int indexPodesne2 = 0;
				for (int j=newIndex;j>=0;j--){
					if (catArray[categoryIndex].elements [j].unlockAtLvl != 0 && catArray[categoryIndex].elements [j].unlockAtLvl <= Konstante.level || catArray[categoryIndex].elements [j].seen || catArray[categoryIndex].elements [j].bought) {
						indexPodesne2 = j;
						break;
					}
				}
				newIndex = indexPodesne2;
				indexForReturn = newIndex;
			} else {
				newIndex = indexPodesne;
				indexForReturn = newIndex;
			}
		}
		ViewElement(categoryIndex, indexForReturn);
	}

	

    /// <summary>
    /// Each active or seen element sets showNext on its successor, so browsing can land one step
    /// past what the player has reached; the last element has no successor and is skipped.
    /// </summary>
    public void SetItemsVisible() {
        for (int j = 0; j < catArray.Length; j++)
        {
            
                for (int i = 0; i < catArray[j].elements.Length; i++)
                {

                    if (catArray[j].elements[i].active || catArray[j].elements[i].seen)
                    {
                    if (i < (catArray[j].elements.Length - 1)) {
                        catArray[j].elements[i + 1].showNext = true;
                    }
                    }
                }
            

        }
    }

    /// <summary>
    /// Grants every element whose tipOtklj equals the given day type, in all categories, then
    /// writes the bought and temp_bought arrays.
    /// </summary>
    public void SetItemsUnlocked(Konstante.DayType kojiDan) {
		for (int j = 0; j < catArray.Length; j++)
		{
			for (int i = 0; i < catArray[j].elements.Length; i++)
			{
				if (catArray[j].elements[i].tipOtklj == kojiDan) {
					catArray[j].elements[i].bought = true;
                }
            }
        }
        SetBoughtElements();
    }
    /// <summary>
    /// Marks everything bought and writes the arrays.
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
    /// Clears bought on all but active elements, so the selected element stays bought; nothing is
    /// written to PlayerPrefs here.
    /// </summary>
    public void LockAllItems()
    {
        for (int j = 0; j < catArray.Length; j++)
        {
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                if (!catArray[j].elements[i].active) {
                    catArray[j].elements[i].bought = false;
                }
            }
        }
    }
    /// <summary>
    /// Returns the first element with current set, or 1000 when none is; callers using the result
    /// as an index need a current element.
    /// </summary>
    public int getCurrentElementIndex(int categoryIndex) {
		for (int i = 0; i < catArray [categoryIndex].elements.Length; i++) {
			if (catArray [categoryIndex].elements[i].current)
            {
                return i;
            }
		}

		return 1000;
	}

	/// <summary>
	/// Returns the first active element, or 1000 when none is active.
	/// </summary>
	public int getActiveElementIndex(int categoryIndex) {
		for (int i = 0; i < catArray [categoryIndex].elements.Length; i++) {
			if (catArray [categoryIndex].elements[i].active)
				return i;
		}
		
		return 1000;
	}

    public string GetElementName(int categoryIndex, int elementIndex)
    {
        // Text comes from the localization component by the element's localizationIndex, not from
        // elementName.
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
        } else
        {
            return false;
        }
    }
    /// <summary>
    /// Returns false as soon as the level is reached; past that, unbought premium elements also
    /// return false, and any other unbought element with price 0 or more returns true.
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
    /// An element with a non-zero level that is reached is selectable unless it is premium without
    /// Konstante.fullGame, or priced above 0 and not bought. Elements at level 0 or above the
    /// player's level are selectable only when bought.
    /// </summary>
    public bool IsCurrentElementSelect()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level && catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl != 0)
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
	    if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
	    {
	        return true;
	    }
	    return false;
    }

    /// <summary>
    /// True for elements unlocked by Chest1, Chest2 or Chest3 that are not yet bought.
    /// </summary>
    public bool IsCurrentElementPremium()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest1 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest2 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest3)
        {
            if (!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
            {                
                return true;
            }
        }
            return false;

    }
    public Konstante.DayType tipKovcega()
    {
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj;        
    }

    /// <summary>
    /// True for unbought elements tied to the Day5 through Day30 day types.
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
    /// True for unbought elements tied to the listed collection day types.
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
    /// True for unbought elements tied to InstallGame1 or InstallGame2.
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
    /// A timed purchase is in progress when the element costs diamonds, is temp-bought but not
    /// bought, and its non-zero level is reached.
    /// </summary>
    public bool IsCurrentElementTempBought()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].diamonds > 0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].temp_bought  && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl!=0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Buyable means priced above 0, not yet bought or temp-bought, with a non-zero level that is
    /// reached.
    /// </summary>
    public bool IsCurrentElementBuyable()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].temp_bought && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
        {
            return true;
        }
        else
        {
            return false;
        }
    }


    /// <summary>
    /// SetOnEnd writes all seen, seen2, bought and temp_bought flags and saves PlayerPrefs.
    /// </summary>
    public void SetCurrentElementBought(){
        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought = true;
		SetOnEnd ();
    }

    /// <summary>
    /// Always marks the current element of category 0, whatever category is current. The purchase
    /// time is stored as DateTime.ToBinary text under a key holding only the element index, which
    /// the three remaining-time methods later read.
    /// </summary>
    public void SetCurrentElementTempBought()
    {


        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(0)].temp_bought = true;
        PlayerPrefs.SetString("TimeOfPurchaseKupatilo" + getCurrentElementIndex(0).ToString(), System.DateTime.Now.ToBinary().ToString());
        SetOnEnd ();
    }

    /// <summary>
    /// Seconds left on the current category-0 element's timer, or -1 once done. With no saved time
    /// the default is now, so the full timeForUnlock is returned; for example, timeForUnlock 3600
    /// bought 1000 s ago gives 2600.
    /// </summary>
    public float GetRemainingTime()
    {
        long binaryTime2 = System.Convert.ToInt64(PlayerPrefs.GetString("TimeOfPurchaseKupatilo" + getCurrentElementIndex(0).ToString(), System.DateTime.Now.ToBinary().ToString()));
        System.DateTime PurchaseTime = System.DateTime.FromBinary(binaryTime2);
        System.DateTime presentTime = System.DateTime.Now;

        // Add secs to purchased time
        System.DateTime UnlockTime = PurchaseTime.AddSeconds(catArray[0].elements[getCurrentElementIndex(0)].timeForUnlock);
        System.TimeSpan remainingTime = UnlockTime.Subtract(presentTime);

        // Check if time is up
        if (remainingTime.TotalSeconds < 0)
        {
            return -1;
        }
        else
        {
            return ((float)remainingTime.TotalSeconds);
        }
    }
    /// <summary>
    /// The full duration of the current category-0 element, for pairing with GetRemainingTime in a
    /// progress display.
    /// </summary>
    public float GetFullTime()
    {
        return catArray[0].elements[getCurrentElementIndex(0)].timeForUnlock;
    }
    /// <summary>
    /// True once the timer for element index has passed. With no saved time the default is now, so
    /// an element with a positive timeForUnlock reads as still running.
    /// </summary>
    bool GetRemainingTime2(int index)
    {
        long binaryTime2 = System.Convert.ToInt64(PlayerPrefs.GetString("TimeOfPurchaseKupatilo" + index.ToString(), System.DateTime.Now.ToBinary().ToString()));
        System.DateTime PurchaseTime = System.DateTime.FromBinary(binaryTime2);
        System.DateTime presentTime = System.DateTime.Now;

        // Add secs to purchased time
        System.DateTime UnlockTime = PurchaseTime.AddSeconds(catArray[0].elements[index].timeForUnlock);
        System.TimeSpan remainingTime = UnlockTime.Subtract(presentTime);

        // Check if time is up
        if (remainingTime.TotalSeconds < 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Like GetRemainingTime for a given index, but returns -1 when no purchase time was ever
    /// saved, so callers can tell a missing timer from a running one.
    /// </summary>
    public float GetRemainingTime3(int index)
    {
        if (!PlayerPrefs.HasKey("TimeOfPurchaseKupatilo" + index.ToString()))
        {
            return -1;
        }
        long binaryTime2 = System.Convert.ToInt64(PlayerPrefs.GetString("TimeOfPurchaseKupatilo" + index.ToString(), System.DateTime.Now.ToBinary().ToString()));
        System.DateTime PurchaseTime = System.DateTime.FromBinary(binaryTime2);
        System.DateTime presentTime = System.DateTime.Now;

        // Add secs to purchased time
        System.DateTime UnlockTime = PurchaseTime.AddSeconds(catArray[0].elements[index].timeForUnlock);
        System.TimeSpan remainingTime = UnlockTime.Subtract(presentTime);

        // Check if time is up
        if (remainingTime.TotalSeconds < 0)
        {
            return -1;
        }
        else
        {
            return ((float)remainingTime.TotalSeconds);
        }
    }
    /// <summary>
    /// Overwrites the diamond price in memory only; it is not saved.
    /// </summary>
    public void setDiamondPrice(int price){
		catArray [getCurrentCategoryIndex()].elements [getCurrentElementIndex (getCurrentCategoryIndex())].diamonds = price;
	}

	public int getCurrentElementPrice() {
		return catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].price;
	}

	public int getCurrentElementPriceDimonds() {
		return catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].diamonds;
	}

    public float getTimeForItem()
    {
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].timeForUnlock;
    }

    public int getCurrentElementUnlockLvl() {
		return catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl;
    }

    /// <summary>
    /// Saves the current index of category 0 and the colour index of each of its elements; i stays
    /// 0, so only category 0 is covered.
    /// </summary>
    private void SetActiveData()
    {
        PlayerPrefs.SetInt("bathActive0", getCurrentElementIndex(0));

        for (int i = 0, j = 0; j < catArray[i].elements.Length; j++)
        {
			PlayerPrefs.SetInt("colorActiveBathC0E" + j.ToString(), getCurrentColorIndex(i,j));
        }

        PlayerPrefs.Save();
    }

    /// <summary>
    /// Loads seen and seen2 for every category; each array is requested with catArray's element
    /// count and false as the default.
    /// </summary>
    public void GetNotSeenObj()
    {
		for(int i=0;i<catArray.Length;i++)
		{
			bool[] boolarr = PlayerPrefsX.GetBoolArray("BathroomSeen" + i.ToString(),false, catArray[i].elements.Length);
			for(int j=0;j<catArray[i].elements.Length;j++)
			{
				catArray[i].elements[j].seen = boolarr[j];
			}
		}

		for(int k=0;k<catArray.Length;k++)
		{
			bool[] boolarr = PlayerPrefsX.GetBoolArray("BathroomSeen2" + k.ToString(),false, catArray[k].elements.Length);
			for(int j=0;j<catArray[k].elements.Length;j++)
			{
				catArray[k].elements[j].seen2 = boolarr[j];
			}
		}

    }

    /// <summary>
    /// Writes seen and seen2 as one bool array per category, keyed by category index;
    /// PlayerPrefs.Save is left to the caller.
    /// </summary>
    public void SetNotSeenObj()
    {
		for(int i=0;i<catArray.Length;i++)
		{
			bool[] boolarr = new bool[catArray[i].elements.Length];
			for(int j=0;j<catArray[i].elements.Length;j++)
			{
				boolarr[j] = catArray[i].elements[j].seen;
			}
			PlayerPrefsX.SetBoolArray("BathroomSeen" + i.ToString(), boolarr);
		}
		for(int k=0;k<catArray.Length;k++)
		{
			bool[] boolarr = new bool[catArray[k].elements.Length];
			for(int j=0;j<catArray[k].elements.Length;j++)
			{
				boolarr[j] = catArray[k].elements[j].seen2;
			}
			PlayerPrefsX.SetBoolArray("BathroomSeen2" + k.ToString(), boolarr);
		}
    }

    /// <summary>
    /// Writes bought and temp_bought per category under keys that the methods below read back.
    /// </summary>
    private void SetBoughtElements()
    {
        for (int i = 0; i < catArray.Length; i++)
        {

            bool[] brr = new bool[catArray[i].elements.Length];
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                brr[j] = catArray[i].elements[j].bought;
            }
            PlayerPrefsX.SetBoolArray("boughtBathroom" + i.ToString(), brr);
        }
		for (int i = 0; i < catArray.Length; i++)
		{
			
			bool[] brr = new bool[catArray[i].elements.Length];
			for(int j = 0; j < catArray[i].elements.Length; j++)
			{
				brr[j] = catArray[i].elements[j].temp_bought;
			}
			PlayerPrefsX.SetBoolArray("tempboughtBathroom" + i.ToString(), brr);
			
		}
    }

    /// <summary>
    /// Replaces the inspector's bought and temp_bought values with the stored ones.
    /// </summary>
    private void GetBoughtElements()
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            bool[] arr = PlayerPrefsX.GetBoolArray("boughtBathroom" + i.ToString(), false, catArray[i].elements.Length);
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                catArray[i].elements[j].bought = arr[j];
            }
        }

		for (int i = 0; i < catArray.Length; i++)
		{
			bool[] arr = PlayerPrefsX.GetBoolArray("tempboughtBathroom" + i.ToString(), false, catArray[i].elements.Length);
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				catArray[i].elements[j].temp_bought = arr[j];
			}
		}
    }

    /// <summary>
    /// Runs each time the component is enabled, so purchase and seen state always come from
    /// PlayerPrefs before GetActiveData or any badge count uses them.
    /// </summary>
    private void OnEnable()
    {
        GetNotSeenObj();
        GetBoughtElements();
    }

    /// <summary>
    /// Writes every persisted flag array, then calls PlayerPrefs.Save so the values reach storage.
    /// </summary>
    public void SetOnEnd()
    {
        SetNotSeenObj();

        SetBoughtElements();

       PlayerPrefs.Save();


    }

   

	/// <summary>
	/// Only category 0 is handled; other indices do nothing. It stores the current element,
	/// re-selects it through SetElement, and stores its colour index.
	/// </summary>
	public void SetActiveDataForCategory(int categoryIndex) {

			if (categoryIndex == 0) {
				PlayerPrefs.SetInt ("bathActive0", getCurrentElementIndex (0));
				SetElement (categoryIndex, getCurrentElementIndex (0));
                PlayerPrefs.SetInt("colorActiveBathC0E" + getCurrentElementIndex(0).ToString(), this.getCurrentColorIndex(0, this.getCurrentElementIndex(0)));
			
		}
	
	}
    

    /// <summary>
    /// Restores each category-0 element's colour index from PlayerPrefs, using defaultColorIndex
    /// when none was saved, and recolours both materials for each colourable element, so the last
    /// colourable one sets the colours. SetElement then shows the saved element, or the active one,
    /// and may recolour again from that element's own indices.
    /// </summary>
    public void GetActiveData()
    {

		for (int i = 0, j = 0; j < catArray[i].elements.Length; j++)
		{
			int tempCurrentColorIndex = this.getDefaultColorIndex(i, j);
			this.setCurrentColorIndex(i, j, PlayerPrefs.GetInt("colorActiveBathC0E" + j.ToString(), tempCurrentColorIndex));

			if(catArray[i].elements[j].colorable)
			{
				ColorElement (i, j, this.getCurrentColorIndex(i, j), "oba");
			}
		}

        SetElement(0, PlayerPrefs.GetInt("bathActive0" , getActiveElementIndex(0)));

        // Called last so the badges reflect the seen flags that SetElement may have just changed.
        SetNewElementsBadgeMainInterface();
    }

	/// <summary>
	/// items and size are indexed by each element's localizationIndex, so both arrays must reach
	/// the highest index used.
	/// </summary>
	public void ChangeLanguage(string[] items, float[] size)
	{
		for(int i = 0;i<catArray.Length;i++)
			for(int j = 0;j<catArray[i].elements.Length;j++) {
				catArray[i].elements[j].elementName = items[catArray[i].elements[j].localizationIndex];
				catArray[i].elements[j].localizationSize = size[catArray[i].elements[j].localizationIndex];
			}
	}


	public void SetElementNames()
	{
	}

	/// <summary>
	/// Every category of this room reports RoomDecor, whatever index is passed.
	/// </summary>
	public TypeOfDressElement ReturnGlobalType(int category){

		return TypeOfDressElement.RoomDecor;

	}

	/// <summary>
	/// Lists unbought elements unlocking exactly at the given level; levels 0 and 1 never produce
	/// entries because of the check above 1.
	/// </summary>
	public List<LevelElement> ReturnElementsOnLevel(int level)
	{
		List<LevelElement>levelElements = new List<LevelElement> ();
		for (int j = 0; j < catArray.Length; j++)
		{
			for (int i = 0; i < catArray[j].elements.Length; i++)
			{
				if (catArray[j].elements[i].unlockAtLvl == level && catArray[j].elements[i].unlockAtLvl > 1 && !catArray[j].elements[i].bought)
					{
					LevelElement tempLevelElement = new LevelElement();
					tempLevelElement.level = level;
					tempLevelElement.nameOfElementIndex = catArray[j].elements[i].localizationIndex;
					tempLevelElement.sizeOfName = catArray[j].elements[i].localizationSize;
					tempLevelElement.typeOfElement = ReturnGlobalType(j);
						levelElements.Add(tempLevelElement);
				}
			}
		}
		return levelElements;
	}


}
