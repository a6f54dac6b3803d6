/*
 * Drives a living-room style picker: viewing an element of catArray swaps the wall, floor and rug
 * textures on three shared materials and shows that element's props. Per-element flags (seen,
 * seen2, bought, temp_bought, current, active) drive next/previous navigation, the new-item and
 * timer badges, and the lock, buy and unlock-type queries the UI makes about the current element.
 * OnEnable loads the seen and bought flags from PlayerPrefs and SetOnEnd writes them back. Diamond
 * purchases store a timestamp per element index, which the remaining-time methods compare with the
 * clock. A self-restarting coroutine and Update swap curtain sprites at random and ramp two
 * animators' speed up and back down.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class DecorDnevna : MonoBehaviour
{
	/// <summary>
	/// Concrete subclass so Unity can serialize the generic reorderable array, letting the
	/// Reorderable attribute on Category.elements draw it in the inspector.
	/// </summary>
	[System.Serializable]
	public class ElementList : Malee.ReorderableArray<DecorDnevna.Element>
	{}

	[System.Serializable]
	public class Category
	{
		/// <summary>
		/// ViewElement only applies an element when its category has this value; any other value
		/// just logs an error.
		/// </summary>
		public enum Type
		{
			Upgrade
		};

		public string categoryName;
		public DecorDnevna.Category.Type categoryType;
		public bool colorableSimple;

		[Malee.Reorderable]
		public ElementList elements;


		public int paletteIndex;
	}


	[System.Serializable]
	public class Element
	{
		public string elementName;
		public bool unlocked;
		public bool bought;
		/// <summary>
		/// Set by a diamond purchase that starts a timer; CheckIfTimeIsUp turns bought on once that
		/// timer runs out.
		/// </summary>
		public bool temp_bought;
		/// <summary>
		/// Set when a level-reached element that is neither bought nor temp bought is first viewed;
		/// clears it from the new-item count.
		/// </summary>
		public bool seen;
		/// <summary>
		/// Set when an element with both bought and temp_bought is viewed after it was already
		/// seen, clearing the "timer finished" new-item case.
		/// </summary>
		public bool seen2;
		/// <summary>
		/// The applied choice; SetActiveProp keeps exactly one per category.
		/// </summary>
		public bool active;
        /// <summary>
        /// The previewed element; ViewElement keeps exactly one per category and every
        /// current-element query depends on it.
        /// </summary>
        public bool current;
		public bool premium;
		/// <summary>
		/// Set by SetItemsVisible on the element after an active or seen one, so navigation may
		/// stop on it.
		/// </summary>
		public bool showNext;
		/// <summary>
		/// Unlock route; the IsCurrentElementFor... checks group its values, and SetItemsUnlocked
		/// marks every matching element bought.
		/// </summary>
		public Konstante.DayType tipOtklj;
		/// <summary>
		/// A value of 0 never counts as reached in navigation and select checks, and values of 0 or
		/// 1 never produce a new-item badge.
		/// </summary>
		public int unlockAtLvl;
		public int price;
		public int diamonds;
		/// <summary>
		/// Seconds added to the stored purchase time to get the moment a diamond purchase
		/// completes.
		/// </summary>
		public float timeForUnlock;

		[Space (5)]
		[Header ("----------------------")]
		public string ZidTextureName;
		public string PodTextureName;
		public string TepihTextureName;
		/// <summary>
		/// Entries 0, 1 and 2 give the wall, floor and rug tiling, so at least three are required.
		/// </summary>
		public MaterialProps[] materialElements;

		[Header ("----------------------")]
		public GameObject[] Objects;

		[Header ("----------------------")]
		public int localizationIndex;

		[Header ("----------------------")]
		public ComplexSprites sprites;
		public float localizationSize = 1;
    }

	[System.Serializable]
	public class MaterialProps
	{
		public string name;
		/// <summary>
		/// Integer tiling counts, used directly as mainTextureScale.
		/// </summary>
		public int xTiling;
		public int yTiling;
    }

	[System.Serializable]
	public class ComplexSprites
	{
		public GameObject[] sprajt;
		public Color spriteColor = Color.white;
	}

	[System.Serializable]
	public class ColoringPalette
	{
		public string name;
		public Color[] list;
	}

	/// <summary>
	/// Shared material assets: assigning a texture here changes every renderer that uses them.
	/// </summary>
	public Material ZidoviMat;
	[Space (5)]
	public Material PodMat;
	[Space (5)]
	public Material TepihMat;

	/// <summary>
	/// Set by ViewElement and read by every current-element query.
	/// </summary>
	private int currentCategoryIndex;

	[Space (10)]
	public Category[] catArray;
	public ColoringPalette palette;
	public GameObject MainDressUpBadge;
	public GameObject timerBadge;

	public TextMesh newElementsCountBadge;

	public RoomFinished roomFinished;
	public DressUpLocalization dressLocalization;

	/// <summary>
	/// Both curtain animators are sped up and slowed together, but only pomAnim1's speed is checked
	/// against the limits.
	/// </summary>
	public Animator pomAnim1;
	public Animator pomAnim2;
	/// <summary>
	/// While true, Update keeps ramping the curtain speed; ubrzaj chooses whether it rises or
	/// falls.
	/// </summary>
	bool podesavajBrzinuZavesa = false;
	bool ubrzaj = false;

	private string pathToResourcesZidovi = "Sobe/ZidoviDnevna/";
	private string pathToResourcesPodovi = "Sobe/PodoviDnevna/";
	private string pathToResourcesTepisi = "Sobe/TepisiDnevna/";

	bool start = true;
	public bool ExecuteInThisScene = true;

	/// <summary>
	/// Makes only the first PodesiAnimcijuZavese call reset the curtain sprites to their resting
	/// layout.
	/// </summary>
	bool podesiPrviPut = true;

    /// <summary>
    /// Finishes expired diamond purchases and schedules completion callbacks for purchases still
    /// running. The bought changes stay in memory until SetOnEnd saves them.
    /// </summary>
    public void CheckIfTimeIsUp()
    {
		float remainingTime = GetRemainingTime();
		for (int i = 0; i < catArray.Length; i++)
        {
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
				// GetRemainingTime2 is true once the stored purchase time plus timeForUnlock has
				// passed. The seen, not seen2, temp bought and not bought pattern marks a purchase
				// still waiting on its timer.
				if (GetRemainingTime2(j) && catArray[i].elements[j].seen && !catArray[i].elements[j].seen2 && catArray[i].elements[j].temp_bought && !catArray[i].elements[j].bought)
                {
					Debug.Log("SetCurrentElementBought: " + j);
                    // setuj ga da je bought
					catArray[0].elements[j].bought = true;
				}

					// Runs for every element, whatever its flags. Returns -1 when no purchase time
					// is stored or it has expired. Example: 120 s left gives RoomWillFinish(0,
					// 123, j).
					float remainW = GetRemainingTime3(j);
					if (remainW != -1)
					{
						roomFinished.RoomWillFinish(0, remainW + 3, j);
					}
            }
        }

    }

	/// <summary>
	/// True when at least one element from index 1 onward still has a diamond timer running with
	/// the same waiting-purchase flag pattern. Element 0 is never counted.
	/// </summary>
	private bool UpaliTajmerIkonicu()
	{
		int countForTimerIcon = 0;
		for (int i = 0; i < catArray.Length; i++)
		{
			for (int j = 1; j < catArray[i].elements.Length; j++)
			{
				if (!GetRemainingTime2(j) && catArray[i].elements[j].seen && !catArray[i].elements[j].seen2 && catArray[i].elements[j].temp_bought && !catArray[i].elements[j].bought)
				{
					Debug.Log("Aktivan je tajmer za dnevnu ");
					countForTimerIcon++;
				}
			}
		}

		if (countForTimerIcon > 0)
		{
			return true;
		}

		return false;
		
	}

	/// <summary>
	/// Total of the per-category new-item counts, without running the timer check first.
	/// </summary>
	public int CountNewElements()
	{
		List<int> unseenElements = GetCategoryIndecesAndElementsNumberForUnseenElements();

		int countBadge = 0;

		for (int i = 0; i < unseenElements.Count; i++)
		{
			countBadge += unseenElements[i];
		}

		return countBadge;
	}

	/// <summary>
	/// CheckIfTimeIsUp runs first so purchases whose timer just expired become bought, with seen2
	/// still false, and are counted as new.
	/// </summary>
	public void SetNewElementsBadgeMainInterface()
	{
		CheckIfTimeIsUp();

		List<int> unseenElements = GetCategoryIndecesAndElementsNumberForUnseenElements();

		int countBadge = 0;

		for (int i = 0; i < unseenElements.Count; i++)
		{
			countBadge += unseenElements[i];
		}

		// The two badges exclude each other: any new item shows the count badge and hides the
		// timer badge; the timer badge appears only when there are no new items. Example: 2 new
		// items shows MainDressUpBadge with text "2".
		if (countBadge == 0)
		{
			MainDressUpBadge.SetActive(false);
			bool nadjenTajmer = UpaliTajmerIkonicu();
			if (nadjenTajmer)
			{
				timerBadge.SetActive(true);
			}
			else
			{
				timerBadge.SetActive(false);
			}
		}
		else
		{
			MainDressUpBadge.SetActive(true);
			timerBadge.SetActive(false);
		}

		if (newElementsCountBadge != null)
		{
			newElementsCountBadge.text = countBadge + "";
		}
    }

	/// <summary>
	/// Returns one count per category, index-aligned with catArray. An element counts when its
	/// level is reached and it is either not seen and not acquired at all, or bought through a
	/// finished diamond timer and not yet seen2. Example: level 5, unlockAtLvl 4, nothing set
	/// counts 1.
	/// </summary>
	public List<int> GetCategoryIndecesAndElementsNumberForUnseenElements()
	{
		List<int> pomList = new List<int>();
        
        for (int k = 0; k < catArray.Length; k++)
        {
			pomList.Add(0);
        }
        
		for (int i = 0; i < catArray.Length; i++)
		{
			int numdaNe = 0;

			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				if (!catArray[i].elements[j].seen && Konstante.level >= catArray[i].elements[j].unlockAtLvl && catArray[i].elements[j].unlockAtLvl > 1 && !catArray[i].elements[j].bought && !catArray[i].elements[j].temp_bought)
				{
					numdaNe++;
				}

				else if (!catArray[i].elements[j].seen2 && Konstante.level >= catArray[i].elements[j].unlockAtLvl && catArray[i].elements[j].unlockAtLvl > 1 && catArray[i].elements[j].bought && catArray[i].elements[j].temp_bought)
				{
					numdaNe++;
				}
			}

            pomList[i] = numdaNe;
		}

		return pomList;
	}

	/// <summary>
	/// Previews the first element matching the same two new-item rules. Does nothing when none
	/// match.
	/// </summary>
	public void ViewNextUnseenElement(int categoryIndex)
	{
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
	/// Same two new-item rules, but returns the matching element indices in order.
	/// </summary>
	public List<int> getUnseenElements(int categoryIndex)
	{
		List<int> pomList = new List<int>();

		for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
		{
			if (!catArray[categoryIndex].elements[j].seen && Konstante.level >= catArray[categoryIndex].elements[j].unlockAtLvl && catArray[categoryIndex].elements[j].unlockAtLvl > 1 && !catArray[categoryIndex].elements[j].bought && !catArray[categoryIndex].elements[j].temp_bought)
			{
				pomList.Add(j);
			}

            else if (!catArray[categoryIndex].elements[j].seen2 && Konstante.level >= catArray[categoryIndex].elements[j].unlockAtLvl && catArray[categoryIndex].elements[j].unlockAtLvl > 1 && catArray[categoryIndex].elements[j].bought && catArray[categoryIndex].elements[j].temp_bought)
			{
				pomList.Add(j);
			}
		}

		return pomList;

	}

	/// <summary>
	/// Only the in-memory unlocked flag changes; SetOnEnd does not save it.
	/// </summary>
	public void UnlockElement(int categoryIndex, int elementIndex)
	{
		catArray[categoryIndex].elements[elementIndex].unlocked = true;
	}

	/// <summary>
	/// Previews the element, which makes it current, then makes it the active one.
	/// </summary>
	public void SetElement(int categoryIndex, int elementIndex)
	{
		ViewElement(categoryIndex, elementIndex);

		SetActiveProp(categoryIndex, elementIndex);
	}

	/// <summary>
	/// Clears every active flag first so exactly one element per category stays active.
	/// </summary>
	public void SetActiveProp(int categoryIndex, int elementIndex)
	{
		for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
		{
			catArray[categoryIndex].elements[j].active = false;
		}
		catArray[categoryIndex].elements[elementIndex].active = true;
	}

	public void ResetElements()
	{
	}

	public void ResetOtherElements(int exceptThisCat)
	{
		Debug.Log("ResetOtherElements");
	}

	/// <summary>
	/// Hides all category 0 props, applies the chosen element's materials and props, updates its
	/// seen flags, then makes it the only current element. elementIndex must be in range, since it
	/// indexes elements directly after the loop.
	/// </summary>
	public void ViewElement(int categoryIndex, int elementIndex)
	{
		ResetAllElemetnts();

		for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
		{
			if (j == elementIndex)
			{
				// Tint and prop changes only happen for Upgrade categories.
				if (catArray[categoryIndex].categoryType == Category.Type.Upgrade)
				{
					ChangeMaterialForCategory(categoryIndex, elementIndex);

					for (int k = 0; k < catArray[categoryIndex].elements[elementIndex].Objects.Length; k++)
					{
						if (catArray[categoryIndex].elements[elementIndex].Objects[k] != null)
						{
							catArray[categoryIndex].elements[elementIndex].Objects[k].SetActive(true);
						}
					}
				}
				else
				{
					Debug.Log("******* Greska za tip elementa");
				}

				currentCategoryIndex = categoryIndex;

				// Unlike the badge count, this check does not require unlockAtLvl above 1, so
				// level-1 elements can also be marked seen.
				if (!catArray[categoryIndex].elements[j].seen && Konstante.level >= catArray[categoryIndex].elements[j].unlockAtLvl && !catArray[categoryIndex].elements[j].bought && !catArray[categoryIndex].elements[j].temp_bought)
				{
					catArray[categoryIndex].elements[j].seen = true;
				}


				// Needs seen from an earlier view: the step above never sets seen on an element
				// that is already bought. Example: seen before purchase, timer then finishes, next
				// view sets seen2.
				if (catArray[categoryIndex].elements[j].seen && Konstante.level >= catArray[categoryIndex].elements[j].unlockAtLvl && catArray[categoryIndex].elements[j].bought && catArray[categoryIndex].elements[j].temp_bought)
				{
					catArray[categoryIndex].elements[j].seen2 = true;
				}
				break;
			}
		}

		// Set only current element to current
		for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
		{
			catArray[categoryIndex].elements[j].current = false;
		}
		catArray[categoryIndex].elements[elementIndex].current = true;

		// Frees textures that the material swap no longer references.
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Turns off every prop of every element in category 0, so only the element about to be viewed
	/// shows its props.
	/// </summary>
	private void ResetAllElemetnts()
	{
		for (int k = 0; k < catArray[0].elements.Length; k++)
		{
			for (int l = 0; l < catArray[0].elements[k].Objects.Length; l++)
			{
				if (catArray[0].elements[k].Objects[l] != null)
				{
					catArray[0].elements[k].Objects[l].SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Loads the three textures by name from Resources. A missing name makes Resources.Load return
	/// null, and the cast leaves the material with no texture. Example: wall tiling 4 and 2 gives
	/// mainTextureScale (4, 2).
	/// </summary>
	private void ChangeMaterialForCategory(int categoryIndex, int elementIndex)
	{
		if (catArray[categoryIndex].categoryType == Category.Type.Upgrade)
		{
			ZidoviMat.mainTexture = Resources.Load(pathToResourcesZidovi + catArray[categoryIndex].elements[elementIndex].ZidTextureName) as Texture2D;
			ZidoviMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements[0].xTiling, catArray[categoryIndex].elements[elementIndex].materialElements[0].yTiling);

			PodMat.mainTexture = Resources.Load(pathToResourcesPodovi + catArray[categoryIndex].elements[elementIndex].PodTextureName) as Texture2D;
			PodMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements[1].xTiling, catArray[categoryIndex].elements[elementIndex].materialElements[1].yTiling);

			TepihMat.mainTexture = Resources.Load(pathToResourcesTepisi + catArray[categoryIndex].elements[elementIndex].TepihTextureName) as Texture2D;
			TepihMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements[2].xTiling, catArray[categoryIndex].elements[elementIndex].materialElements[2].yTiling);

			for (int k = 0; k < catArray[categoryIndex].elements[elementIndex].sprites.sprajt.Length; k++)
			{
				catArray[categoryIndex].elements[elementIndex].sprites.sprajt[k].GetComponent<SpriteRenderer>().color = catArray[categoryIndex].elements[elementIndex].sprites.spriteColor;
			}
		}
	}

	public int getCurrentCategoryIndex()
	{
		return currentCategoryIndex;
	}

	/// <summary>
	/// Wraps past the end. Example: 5 elements, current 4 gives 0. With no current element, 1000 +
	/// 1 is out of range and also becomes 0.
	/// </summary>
	public int getNextElementIndex(int categoryIndex)
	{
		int nextElementIndex = getCurrentElementIndex(categoryIndex) + 1;
		
		if (nextElementIndex > catArray[categoryIndex].elements.Length - 1) nextElementIndex = 0;
		if (nextElementIndex < 0) nextElementIndex = catArray[categoryIndex].elements.Length - 1;

		return nextElementIndex;
	}

	/// <summary>
	/// Wraps before the start. Example: current 0 gives -1, so the last index. With no current
	/// element, 999 becomes 0.
	/// </summary>
	public int getPreviousElementIndex(int categoryIndex)
	{
		int nextElementIndex = getCurrentElementIndex(categoryIndex) - 1;

		if (nextElementIndex < 0) nextElementIndex = catArray[categoryIndex].elements.Length - 1;
		if (nextElementIndex > catArray[categoryIndex].elements.Length - 1) nextElementIndex = 0;

		return nextElementIndex;
	}

	/// <summary>
	/// Steps forward with wrap-around. When all items are unlocked, that neighbour is shown
	/// directly. Otherwise it is shown only if it is level-reached, seen or bought; if not, the
	/// scan moves forward without wrapping.
	/// </summary>
	public void ViewNextElement(int categoryIndex)
	{
		int currentElementBeforeNextView = getCurrentElementIndex(categoryIndex);

		int nextElementIndex = getCurrentElementIndex(categoryIndex) + 1;

        if (nextElementIndex > catArray[categoryIndex].elements.Length - 1)
        {
            nextElementIndex = 0;
        }
        if (nextElementIndex < 0)
        {
            nextElementIndex = catArray[categoryIndex].elements.Length - 1;
        }

		if (Konstante.otkljucaniSviItemi)
		{
			ViewElement(categoryIndex, nextElementIndex);
		}
		else
		{
			if (
				(catArray[categoryIndex].elements[nextElementIndex].unlockAtLvl != 0 &&
				 catArray[categoryIndex].elements[nextElementIndex].unlockAtLvl <= Konstante.level) ||
				catArray[categoryIndex].elements[nextElementIndex].seen ||
				catArray[categoryIndex].elements[nextElementIndex].bought
			)
			{
				currentElementBeforeNextView = nextElementIndex;
			} 
			else 
			{
				// The first forward scan also accepts showNext. Example: 6 elements, current 1,
				// element 2 locked at level 10, element 3 showNext: the scan shows 3.
				bool nadjen = false;
				int indexOfLastBoughtOrSeen = 0;

				for (int i = nextElementIndex; i < catArray[categoryIndex].elements.Length; i++) 
				{
					if (catArray[categoryIndex].elements[i].bought || catArray[categoryIndex].elements [i].seen || catArray[categoryIndex].elements [i].showNext) {
						indexOfLastBoughtOrSeen = i;
						nadjen = true;
						break;
					}
				}

				// Second scan takes the first level-reached, seen or bought element. If none is
				// found, j stays 0 and element 0 is shown.
				if (!nadjen) 
				{
					int j = 0;

					for (int i = nextElementIndex; i < catArray[categoryIndex].elements.Length; i++) 
					{
						if (
							(catArray[categoryIndex].elements [i].unlockAtLvl != 0 &&
							catArray[categoryIndex].elements [i].unlockAtLvl <= Konstante.level) ||
							catArray[categoryIndex].elements [i].seen ||
							catArray[categoryIndex].elements [i].bought
						) {
							j = i;
							break;
						}
					}

					nextElementIndex = j;
					currentElementBeforeNextView = nextElementIndex;
				}
				else 
				{
					nextElementIndex = indexOfLastBoughtOrSeen;
					currentElementBeforeNextView = nextElementIndex;

				}
			}

			ViewElement (categoryIndex, currentElementBeforeNextView);
		}
	}

	/// <summary>
	/// Mirror of ViewNextElement that steps backward with wrap-around and scans toward index 0.
	/// </summary>
	public void ViewPrevElement(int categoryIndex)
	{
		int currentElementBeforeNextView = getCurrentElementIndex(categoryIndex);

		int nextElementIndex = getCurrentElementIndex(categoryIndex) - 1;
        
		if (nextElementIndex < 0)
        {
            nextElementIndex = catArray[categoryIndex].elements.Length - 1;
        }
		if (nextElementIndex > catArray[categoryIndex].elements.Length - 1)
        {
            nextElementIndex = 0;
        }

		if (Konstante.otkljucaniSviItemi)
		{
			ViewElement(categoryIndex, nextElementIndex);
		}
		else
		{
			if (
				(catArray[categoryIndex].elements[nextElementIndex].unlockAtLvl != 0 &&
				 catArray[categoryIndex].elements[nextElementIndex].unlockAtLvl <= Konstante.level) ||
				catArray[categoryIndex].elements[nextElementIndex].seen ||
				catArray[categoryIndex].elements[nextElementIndex].bought
			)
			{
				currentElementBeforeNextView = nextElementIndex;
			}
			else
			{
				bool nadjen = false;
				int indexOfLastBoughtOrSeen = 0;

				// This scan stops before index 0, so element 0 can only be reached through the
				// second scan or its fallback.
				for (int i = nextElementIndex; i > 0; i--)
				{
					if (catArray[categoryIndex].elements[i].bought || catArray[categoryIndex].elements[i].seen || catArray[categoryIndex].elements[i].showNext)
					{
						indexOfLastBoughtOrSeen = i;
						nadjen = true;
						break;
					}
				}

				if (!nadjen) 
				{
					int j = 0;

					for (int i = nextElementIndex; i >= 0; i--)
					{
						if (
							(catArray[categoryIndex].elements[i].unlockAtLvl != 0 &&
							 catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level) ||
							catArray[categoryIndex].elements[i].seen ||
							catArray[categoryIndex].elements[i].bought
						)
						{
							j = i;
							break;
						}
					}
					nextElementIndex = j;
					currentElementBeforeNextView = nextElementIndex;
				} 
				else 
				{
					nextElementIndex = indexOfLastBoughtOrSeen;
					currentElementBeforeNextView = nextElementIndex;
				}
			}

			ViewElement(categoryIndex, currentElementBeforeNextView);
		}
	}

	/// <summary>
	/// Flags the successor of every active or seen element as showNext; the last element has no
	/// successor. The flags are not saved, so this must run again after OnEnable reloads state.
	/// </summary>
	public void SetItemsVisible()
	{
		for (int i = 0; i < catArray.Length; i++)
		{
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				if (catArray[i].elements[j].active || catArray[i].elements[j].seen)
				{
					if (j < catArray[i].elements.Length - 1)
					{
						catArray[i].elements[j + 1].showNext = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Marks every element with this unlock type bought, in all categories, and writes the bought
	/// arrays. PlayerPrefs.Save is left to SetOnEnd.
	/// </summary>
	public void SetItemsUnlocked(Konstante.DayType kojiDan)
	{
		for (int i = 0; i < catArray.Length; i++)
		{
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				if(catArray[i].elements[j].tipOtklj == kojiDan)
				{
					catArray[i].elements[j].bought = true;
				}
			}
		}
		SetBoughtElements ();
	}

	/// <summary>
	/// Marks every element bought and writes the bought arrays without calling PlayerPrefs.Save.
	/// </summary>
	public void UnlockAllItems()
	{
		for (int i = 0; i < catArray.Length; i++)
		{
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				catArray[i].elements[j].bought = true;
			}
		}
		SetBoughtElements ();
	}

	/// <summary>
	/// Clears bought on everything except the active element, so the applied style stays usable.
	/// Nothing is written to PlayerPrefs here.
	/// </summary>
	public void LockAllItems()
	{
		for (int i = 0; i < catArray.Length; i++)
		{
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				if (!catArray[i].elements[j].active)
				{
					catArray[i].elements[j].bought = false;
				}
			}
		}
	}

	/// <summary>
	/// Returns 1000 when no element is current, and callers index elements with the result, so one
	/// element must already have been viewed.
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
	/// Same 1000 result when no element is active.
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
    /// Uses the current category and element, so ViewElement must have run before this.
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

	//---> Da li je current item locked :) čisto grafički prikaz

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
	/// For a level-reached element (unlockAtLvl not 0), premium needs the full game and a positive
	/// price needs bought. Any other element is selectable only once bought. Example: unlockAtLvl 0
	/// and bought gives true.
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

		if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
        {
            return true;
        }

		return false;
    }

    /// <summary>
    /// True for a chest-type element that is not yet bought.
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

	/// <summary>
	/// Unlock type of the current element, so callers can tell which chest or route applies.
	/// </summary>
	public Konstante.DayType tipKovcega()
    {
		return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj;
    }

	/// <summary>
	/// True for an element given by one of the day 5 to day 30 daily bonuses that is not yet
	/// bought.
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
	/// True for an element from one of the collection unlock types that is not yet bought.
	/// </summary>
	public bool IsCurrentElementForStones()
	{
		if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.ColecctSweetheart || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.ColecctGiggly || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.ColecctDiva || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.ColecctPrincess  || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.BlackandWhiteFur)
		{
			if (!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Diamond timer in progress: priced in diamonds, temp bought, not yet bought, and its level
	/// reached.
	/// </summary>
	public bool IsCurrentElementTempBought()
	{
		if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].diamonds > 0 &&
			!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought &&
			catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].temp_bought &&
			catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0 &&
			catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level
		)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Can still be bought with coins: positive price, neither bought nor temp bought, and its
	/// level reached.
	/// </summary>
	public bool IsCurrentElementBuyable()
	{
		if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 &&
			!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought &&
			!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].temp_bought &&
			catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0 &&
			catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level
		)
		{
			return true;
		}

		return false;
	}

    /// <summary>
    /// True for an install-game unlock type that is not yet bought.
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
    /// Saves at once, so the purchase survives a restart.
    /// </summary>
    public void SetCurrentElementBought()
    {
		catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought = true;
		SetOnEnd();
    }

	/// <summary>
	/// Uses the current element of category 0, and the key has no category part, so timers are
	/// stored per element index. The time is saved as DateTime.ToBinary text, which FromBinary
	/// reads back in the remaining-time methods.
	/// </summary>
	public void SetCurrentElementTempBought()
	{
		catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(0)].temp_bought = true;

		PlayerPrefs.SetString("TimeOfPurchaseDnevna" + getCurrentElementIndex(0).ToString(), System.DateTime.Now.ToBinary().ToString());

		SetOnEnd();
	}

	/// <summary>
	/// Seconds left on the current category 0 element's timer, or -1 once it has passed. Example:
	/// bought 20 min ago with timeForUnlock 3600 gives about 2400. With no stored time, the default
	/// of now gives the full timeForUnlock.
	/// </summary>
	public float GetRemainingTime()
	{
		long temp = Convert.ToInt64(PlayerPrefs.GetString("TimeOfPurchaseDnevna" + getCurrentElementIndex(0).ToString(), System.DateTime.Now.ToBinary().ToString()));

		// Convert the old time from binary to a DataTime variable.
		DateTime oldDate = DateTime.FromBinary(temp);

		// Use the Subtract method and store the result as a timespan variable.
		DateTime newDate = System.DateTime.Now;

		DateTime afterToSchedule = oldDate.AddSeconds(catArray[0].elements[getCurrentElementIndex(0)].timeForUnlock);
		
		TimeSpan difference = afterToSchedule.Subtract(newDate);

		if (difference.TotalSeconds < 0)
		{
			return -1;
		}

		return (float)difference.TotalSeconds;
	}

	/// <summary>
	/// Full duration in seconds, which callers can compare with GetRemainingTime.
	/// </summary>
	public float GetFullTime()
	{
		return catArray[0].elements[getCurrentElementIndex(0)].timeForUnlock;
	}

	/// <summary>
	/// True once the timer for this element index has expired. With no stored time, the default is
	/// now, so the result is true only when timeForUnlock is 0.
	/// </summary>
	private bool GetRemainingTime2(int index)
	{
		// Obtain the stored purchase time. If it doesn't exist, use the current
		// time as a default.
		long temp = Convert.ToInt64(PlayerPrefs.GetString("TimeOfPurchaseDnevna" + index.ToString(), System.DateTime.Now.ToBinary().ToString()));

		// Convert the old time from binary to a DataTime variable.
		DateTime oldDate = DateTime.FromBinary(temp);

		// Use the Subtract method and store the result as a timespan variable.
		DateTime newDate = System.DateTime.Now;

		DateTime afterToSchedule = oldDate.AddSeconds(catArray[0].elements[index].timeForUnlock);

		TimeSpan difference = afterToSchedule.Subtract(newDate);

		if (difference.TotalSeconds < 0)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Returns -1 both when nothing is stored and when the timer has expired. CheckIfTimeIsUp
	/// relies on this to skip scheduling.
	/// </summary>
	public float GetRemainingTime3(int index)
	{
		if (!PlayerPrefs.HasKey("TimeOfPurchaseDnevna" + index.ToString()))
		{
			return -1;
		}

		// Obtain the stored purchase time. If it doesn't exist, use the current
		// time as a default.
		long temp = Convert.ToInt64(PlayerPrefs.GetString("TimeOfPurchaseDnevna" + index.ToString(), System.DateTime.Now.ToBinary().ToString()));

		// Convert the old time from binary to a DataTime variable.
		DateTime oldDate = DateTime.FromBinary(temp);

		// Use the Subtract method and store the result as a timespan variable.
		DateTime newDate = System.DateTime.Now;

		DateTime afterToSchedule = oldDate.AddSeconds(catArray[0].elements[index].timeForUnlock);

		TimeSpan difference = afterToSchedule.Subtract(newDate);

		if (difference.TotalSeconds < 0)
		{
			return -1;
		}

		return (float)difference.TotalSeconds;
	}

    /// <summary>
    /// Changes only the in-memory diamond price; it is not written to PlayerPrefs.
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

	private void SetActiveData()
	{
		PlayerPrefs.SetInt("dnevnaActive0", getCurrentElementIndex(0));

		PlayerPrefs.Save();
	}

	/// <summary>
	/// Reads one bool array per category, keyed by category index, asking for as many entries as
	/// the category has elements so the loop can index every element.
	/// </summary>
	public void GetNotSeenObj()
	{
        for (int i = 0; i < catArray.Length; i++)
        {
			bool[] tempSeen = PlayerPrefsX.GetBoolArray("DnevnaSeen" + i.ToString(), false, catArray[i].elements.Length);
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				catArray[i].elements[j].seen = tempSeen[j];
			}
		}

        for (int i = 0; i < catArray.Length; i++)
        {
			bool[] tempSeen2 = PlayerPrefsX.GetBoolArray("DnevnaSeen2" + i.ToString(), false, catArray[i].elements.Length);
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				catArray[i].elements[j].seen2 = tempSeen2[j];
			}
		}
	}

	/// <summary>
	/// Writes seen and seen2 as one array per category; PlayerPrefs.Save is left to SetOnEnd.
	/// </summary>
	public void SetNotSeenObj()
	{
		for (int i = 0; i < catArray.Length; i++)
		{
			bool[] temp = new bool[catArray[i].elements.Length];
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				temp[j] = catArray[i].elements[j].seen;
			}
			PlayerPrefsX.SetBoolArray("DnevnaSeen" + i.ToString(), temp);
		}

        for (int i = 0; i < catArray.Length; i++)
        {
			bool[] temp = new bool[catArray[i].elements.Length];
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				temp[j] = catArray[i].elements[j].seen2;
			}
			PlayerPrefsX.SetBoolArray("DnevnaSeen2" + i.ToString(), temp);
        }
	}

	/// <summary>
	/// Writes bought and temp_bought per category under their own keys; it does not call
	/// PlayerPrefs.Save.
	/// </summary>
	private void SetBoughtElements()
	{
       for (int i = 0; i < catArray.Length; i++)
        {
			bool[] temp = new bool[catArray[i].elements.Length];
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				temp[j] = catArray[i].elements[j].bought;
			}
			PlayerPrefsX.SetBoolArray("boughtDnevna" + i.ToString(), temp);
        }
        
        for (int i = 0; i < catArray.Length; i++)
        {
			bool[] temp = new bool[catArray[i].elements.Length];
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				temp[j] = catArray[i].elements[j].temp_bought;
			}
			PlayerPrefsX.SetBoolArray("tempboughtDnevna" + i.ToString(), temp);
		}
	}

	/// <summary>
	/// Loads bought and temp_bought, replacing inspector values, with element count as the
	/// requested length.
	/// </summary>
	private void GetBoughtElements()
	{
        for (int i = 0; i < catArray.Length; i++)
        {
			bool[] temp = PlayerPrefsX.GetBoolArray("boughtDnevna" + i.ToString(), false, catArray[i].elements.Length);
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				catArray[i].elements[j].bought = temp[j];
			}
		}

        for (int i = 0; i < catArray.Length; i++)
        {
			bool[] temp = PlayerPrefsX.GetBoolArray("tempboughtDnevna" + i.ToString(), false, catArray[i].elements.Length);
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				catArray[i].elements[j].temp_bought = temp[j];
			}
		}
	}

	/// <summary>
	/// Runs on every enable, so flags changed in memory but not saved are replaced by the saved
	/// values.
	/// </summary>
	private void OnEnable()
	{
		GetNotSeenObj();
		GetBoughtElements();
	}

	/// <summary>
	/// Writes all persisted flags and forces them to disk; purchase methods call it right after
	/// changing flags.
	/// </summary>
	public void SetOnEnd()
	{
		SetNotSeenObj();
		SetBoughtElements();

		PlayerPrefs.Save();
	}

	/// <summary>
	/// Only category 0 is handled: stores its current element as the applied one and applies it
	/// with SetElement.
	/// </summary>
	public void SetActiveDataForCategory(int categoryIndex)
	{
        if (categoryIndex == 0)
		{
			PlayerPrefs.SetInt("dnevnaActive0", getCurrentElementIndex(0));
			SetElement(categoryIndex, getCurrentElementIndex(0));
        }
	}

	/// <summary>
	/// Restores the saved applied element. When none is saved, the element marked active in the
	/// inspector is used, so one must be. The badges are then refreshed.
	/// </summary>
	public void GetActiveData()
	{
		SetElement(0, PlayerPrefs.GetInt("dnevnaActive0", getActiveElementIndex(0)));
		SetNewElementsBadgeMainInterface();
	}

	/// <summary>
	/// Both arrays are indexed by localizationIndex, so they must be longer than the highest index
	/// used.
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
	/// Every category of this screen reports RoomDecor.
	/// </summary>
	public TypeOfDressElement ReturnGlobalType(int category)
	{
		return TypeOfDressElement.RoomDecor;
	}

	/// <summary>
	/// Lists elements that unlock exactly at this level and are not bought, skipping levels 0 and
	/// 1, to match the new-item rules.
	/// </summary>
	public List<LevelElement> ReturnElementsOnLevel(int level)
	{
		List<LevelElement> list = new List<LevelElement>();
		for (int i = 0; i < catArray.Length; i++)
		{
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				if (catArray[i].elements[j].unlockAtLvl == level && catArray[i].elements[j].unlockAtLvl > 1 && !catArray[i].elements[j].bought)
				{
					LevelElement pom = new LevelElement();
					pom.level = level;
					pom.nameOfElementIndex = catArray[i].elements[j].localizationIndex;
					pom.sizeOfName = catArray[i].elements[j].localizationSize;
					pom.typeOfElement = ReturnGlobalType(i);
					list.Add(pom);
				}
			}
		}
		return list;
	}

	/// <summary>
	/// Changes speed by deltaTime per frame. Speeding up stops adding at 1 but stays in ramp mode.
	/// Slowing from 1 takes about 0.75 s to reach 0.25, then ramping stops and the resting layout
	/// returns: sprites 0 and 2 shown, 1 and 3 hidden.
	/// </summary>
	private void Update()
	{
		if (podesavajBrzinuZavesa)
		{
			if (ubrzaj)
			{
				if (pomAnim1.speed < 1)
				{
				pomAnim1.speed += Time.deltaTime;
				pomAnim2.speed += Time.deltaTime;
				}
			}
			else
			{
				if (pomAnim1.speed > 0.25f)
				{
				pomAnim1.speed -= Time.deltaTime;
				pomAnim2.speed -= Time.deltaTime;
				}
				else
				{
					podesavajBrzinuZavesa = false;
					catArray[0].elements[0].sprites.sprajt[1].SetActive(false);
					catArray[0].elements[0].sprites.sprajt[3].SetActive(false);
					catArray[0].elements[0].sprites.sprajt[0].SetActive(true);
					catArray[0].elements[0].sprites.sprajt[2].SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// The first call restores the resting curtain layout. The loop is started by name because
	/// StopCoroutine with a string only stops coroutines started that way, so restarting never
	/// stacks loops.
	/// </summary>
	public void PodesiAnimcijuZavese()
	{
		if(podesiPrviPut)
		{
			podesiPrviPut = false;
			catArray[0].elements[0].sprites.sprajt[1].SetActive(false);
			catArray[0].elements[0].sprites.sprajt[3].SetActive(false);
			catArray[0].elements[0].sprites.sprajt[0].SetActive(true);
			catArray[0].elements[0].sprites.sprajt[2].SetActive(true);
		}
		
		StopCoroutine("AnimirajZavesu");
		StartCoroutine("AnimirajZavesu");
	}

	/// <summary>
	/// One cycle: wait 4-6 s, pick a random layout and speed up, wait 2-4 s, slow down, wait 3-6 s,
	/// then restart through PodesiAnimcijuZavese. It repeats until the object is disabled.
	/// </summary>
	private IEnumerator AnimirajZavesu()
	{
		float rand = UnityEngine.Random.Range(4f, 6f);
		yield return new WaitForSeconds(rand);
		UkljuciAnimacijuZavesa(true);

		float rand2 = UnityEngine.Random.Range(2f, 4f);
		yield return new WaitForSeconds(rand2);

		ubrzaj = false;
		podesavajBrzinuZavesa = true;

		float rand3 = UnityEngine.Random.Range(3f, 6f);
		yield return new WaitForSeconds(rand3);
		PodesiAnimcijuZavese();
	}

	/// <summary>
	/// Integer Random.Range excludes 100, so the three layouts get 33, 33 and 34 percent. With uklj
	/// true, each layout shows a different pair of the four curtain sprites; sprajt needs at least
	/// four entries.
	/// </summary>
	private void UkljuciAnimacijuZavesa(bool uklj)
	{
		int nasumican = UnityEngine.Random.Range(0, 100);

		if (nasumican < 33)
		{
			catArray[0].elements[0].sprites.sprajt[1].SetActive(!uklj);
			catArray[0].elements[0].sprites.sprajt[3].SetActive(uklj);
			catArray[0].elements[0].sprites.sprajt[0].SetActive(uklj);
			catArray[0].elements[0].sprites.sprajt[2].SetActive(!uklj);
		}
		else if (nasumican < 66)
		{
			catArray[0].elements[0].sprites.sprajt[1].SetActive(uklj);
			catArray[0].elements[0].sprites.sprajt[3].SetActive(!uklj);
			catArray[0].elements[0].sprites.sprajt[0].SetActive(!uklj);
			catArray[0].elements[0].sprites.sprajt[2].SetActive(uklj);
		}
		else
		{
			catArray[0].elements[0].sprites.sprajt[1].SetActive(uklj);
			catArray[0].elements[0].sprites.sprajt[3].SetActive(uklj);
			catArray[0].elements[0].sprites.sprajt[0].SetActive(!uklj);
			catArray[0].elements[0].sprites.sprajt[2].SetActive(!uklj);
		}

		ubrzaj = uklj;
		podesavajBrzinuZavesa = true;
	}
}
