/*
 * Keeps the avatar's dress-up state and applies it to the scene: catArray holds eight categories
 * that the code addresses by fixed position 0 to 7, and their per-element flags (current, active,
 * seen, bought, boolNew) are the state every method reads and writes. Browsing calls ViewElement,
 * which marks one element current and routes it by category type either to material texture swaps
 * (categories 0 and 1) or to GameObject toggling (categories 2 to 7). Committing copies a choice
 * into the active flags and PlayerPrefs through SetActiveDataForCategory, SetElement or BuyItem,
 * and category 2 excludes categories 3 to 7. OnEnable restores seen, bought and active data and
 * re-applies every category, and SetOnEnd writes seen and bought back and saves.
 * PodesiGarderobuZaFotoSobu applies an explicit set of indices to the same objects and materials
 * without touching any flags.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using Malee;
using ArabicSupport;

public class DressCharacter : MonoBehaviour
{
    /// <summary>
    /// When true, OnEnable returns before loading anything, so the catArray flags stay exactly as
    /// set in the inspector and nothing is restored or applied on enable.
    /// </summary>
    public bool FaceBookSoba;

    /// <summary>
    /// Receives the texture named by the materialID of a category 0 element, loaded from
    /// pathToResourcesEyes.
    /// </summary>
    public Material eyesMat;
    /// <summary>
    /// The body material takes a category 1 element's materialID2 from the body folder, while the
    /// three head materials below all take the same element's materialID from the head folder;
    /// every fur swap in this class sets all four together.
    /// </summary>
    public Material avatarMatTelo;
    public Material avatarMatGlava;
    public Material avatarMatGlava2;
    public Material avatarMatGlava3;


    /// <summary>
    /// Set only by ViewElement; every "current element" query (name, lock state, price, unlock
    /// type, colourability) reads this category together with the element flagged current in it.
    /// </summary>
    int currentCategoryIndex;
    /// <summary>
    /// True while a category 2 element other than element 0 is the committed choice;
    /// ResetOtherParts and GetActiveData recompute it. It decides which of categories 2, 3 and 5
    /// SetActiveProp may flag active, and whether matHaljina textures load from the costume folder
    /// or the outfit folder.
    /// </summary>
    bool costumeSelected;

    /// <summary>
    /// Methods index this array by position: 0 and 1 are swapped through the eye and avatar
    /// materials, 2 is the category that excludes 3 to 7, and 5, 6 and 7 use matFrizura, matOgrlice
    /// and matCipele. Reordering the categories in the inspector changes which rules apply to which
    /// list.
    /// </summary>
    [Space(10)]
    public Category[] catArray;
    /// <summary>
    /// One palette serves every colourable element; ColorElement indexes palette.list directly with
    /// the stored colour index, so stored indices must stay below the palette length.
    /// </summary>
    public ColoringPalette palette;

    [Space(10)]
    [Header("KupaciKostim")]
    public GameObject[] kupaciKostim;

    /// <summary>
    /// Shown by the next and previous navigation when they land on an unbought premium-chest
    /// element and hidden otherwise; its zavesaDressUpKontroler component receives
    /// PodesiZavesu(false) when shown and PodesiZavesu(true) after a premium unlock while it is
    /// visible.
    /// </summary>
    public GameObject maskaZaItem;

    /// <summary>
    /// Hidden when the unseen-and-available count from
    /// GetCategoryIndecesAndElementsNumberForUnseenElements is zero, shown otherwise.
    /// </summary>
    public GameObject MainDressUpBadge;

    public Text newElementsCountBadge;

    [Space(10)]
    public DressUpLocalization dressLocalization;

    /// <summary>
    /// Resources.Load paths are relative to a Resources folder and carry no file extension, so each
    /// element's materialID fields must hold a bare file name under one of these folders.
    /// </summary>
    string pathToResourcesEyes = "Avatar/Oci/";
    string pathToResourcesFursGlava = "Avatar/Skinovi/Glava/";
    string pathToResourcesFursTelo = "Avatar/Skinovi/Telo/";
    string pathToResourcesOutFits = "Avatar/OutFits/";
    string pathToResourcesCipele = "Avatar/Cipele/";
    string pathToResourcesCostumes = "Avatar/Kostimi/";
    string pathToResourcesFrizure = "Avatar/Frizure/";
    string pathToResourcesOgrlice = "Avatar/Ogrlice/";



    [Space(10)]
    public bool showNumber = true;
    /// <summary>
    /// finalNextElementIndex and finalPrevElementIndex persist between calls; when a navigation
    /// search finds no suitable element, the value from the previous navigation is returned again.
    /// </summary>
    private int nextElementIndex;
    private int finalNextElementIndex;
    private int prevElementIndex;
    private int finalPrevElementIndex;

    private int lastCategoryNext = -1;
    private int lastCategoryPrev = -1;

    [Serializable]
    public class Category
    {
        public string categoryName;

        [Malee.Reorderable]
        public ElementList elements;

        /// <summary>
        /// ViewElement sends EyeColor and Furs to material swaps, Costumes to
        /// ViewElementCostumeObject, and OutFits, Glasses, Hats, Ogrlice and Cipele to
        /// ViewElementSimpleObject, which then branches on the category position rather than on
        /// this type, so type and position have to agree.
        /// </summary>
        public enum Type
        {
            Costumes,
            Clothes,
            Glasses,
            Furs,
            Hats,
            EyeColor,
            OutFits,
            Ogrlice,
            Cipele
        }

        public Type categoryType;
    }

    [Serializable]
    public class ElementList : ReorderableArray<Element>
    {
        
    }

    [Serializable]
    public class Element
    {
        public string elementName;

        [Header("Sorter")]
        public int sortEl;

        [Header("Booleans")]

        public bool unlocked;
        /// <summary>
        /// bought is persisted under "boughtCharacter" + category index and seen under
        /// "characterSeen" + category index; boolNew is cleared when an element is viewed. active
        /// marks the committed choice, at most one per category because SetActiveProp clears all
        /// before setting one, and current marks the previewed element, managed the same way by
        /// ViewElement and BuyItem.
        /// </summary>
        public bool bought;
        public bool seen;
        public bool boolNew;
        public bool active;
        public bool current;
        public bool premium;
        /// <summary>
        /// Decides which unlock route the IsCurrentElementFor* queries and ReturnButtonType report,
        /// which elements the bulk unlock methods mark bought, and which elements the normal
        /// navigation path skips (PremiumChestCode).
        /// </summary>
        public Konstante.DayType tipOtklj;


        [Header("LevelAndPrice")]
        public int unlockAtLvl;
        public int price;

        [Header("MaterialObjects")]
        public Material matHaljina;
        public Material matCipele;
        public Material matMajica;
        public Material matFrizura;
        public Material matOgrlice;
        /// <summary>
        /// materialID feeds matHaljina (costume or outfit folder) and the eye and head textures,
        /// materialID2 feeds matCipele and the body texture, materialID3 feeds matMajica from the
        /// outfit folder, materialID4 feeds matFrizura and materialID5 feeds matOgrlice.
        /// </summary>
        public string materialID;
        public string materialID2;
        public string materialID3;
        public string materialID4;
        public string materialID5;

        [Header("SimpleObjects")]
        public bool simpleObjects;
        public GameObject Object1;

        [Header("Colors")]
        public bool colorable;
        public bool coloredDress;
        public int currentColorIndex;
        public int colorIndexSpecificDress;
        public int defaultColorIndex;

        [Header("Localisation")]
        public int localizationIndex;
        public float localizationSize = 1f;


        [Header("Costumes&Outfits")]
        public GameObject[] partsOfCostumes;

        [Tooltip("za ustedu koristiti mat iz MaterialObjects kao materijal za deo kome se menja stil")]
        public bool hasDiferentStyles;

    }

    [Serializable]
    public class MaterialProps
    {
        public int xTiling;
        public int yTiling;
        public string pathToResource;
    }

    [Serializable]
    public class ColorCombination
    {
        public Color[] list;
    }

    [Serializable]
    public class ColoringPalette
    {
        public string name;
        public Color[] list;
    }

    public void SetElementNames()
    {
    }

    private void SetNameOfElement(int indexInXML, float textSize)
    {
    }

    /// <summary>
    /// Sums the per-category unseen counts; for counts 0, 2, 1 and five zeros it returns 3.
    /// </summary>
    public int CountNewElements()
    {
        List<int> nelovima = GetCategoryIndecesAndElementsNumberForUnseenElements();
        int ukupno = 0;
        for(int i = 0; i < nelovima.Count; i++)
        {
            ukupno += nelovima[i];
        }

        return ukupno;
    }

    /// <summary>
    /// Computes the same total as CountNewElements, drives the badge's visibility from it and, when
    /// a text field is assigned, shows the number; with a total of 0 the badge is hidden and the
    /// text reads 0.
    /// </summary>
    public void SetNewElementsBadgeMainInterface()
    {
        List<int> nelovima = GetCategoryIndecesAndElementsNumberForUnseenElements();
        int ukupno = 0;
        for (int i = 0; i < nelovima.Count; i++)
        {
            ukupno += nelovima[i];
        }

        if(ukupno == 0)
        {
            MainDressUpBadge.SetActive(false);
        }
        else
        {
            MainDressUpBadge.SetActive(true);
        }

        if(newElementsCountBadge != null)
        {
            newElementsCountBadge.text = ukupno.ToString();
        }
    }

    /// <summary>
    /// Returns one count per category, in catArray order, of elements the player can see but has
    /// not yet viewed. An unseen element counts when its unlockAtLvl is between 1 and
    /// Konstante.magazineLevel, or when unlockAtLvl is 0 and it is bought. Example at magazineLevel
    /// 3: unseen elements with levels 2, 5 and 0-but-unbought give a count of 1.
    /// </summary>
    public List<int> GetCategoryIndecesAndElementsNumberForUnseenElements()
    {
        // Pre-filling zeros lets the second loop assign soba[i] by index instead of appending.
        List<int> soba = new List<int>();
        for(int i = 0; i < catArray.Length;i++)
        {
            soba.Add(0);
        }

        for(int i = 0; i < catArray.Length; i++)
        {
            int brelIzKat = 0;
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                if (!catArray[i].elements[j].seen && Konstante.magazineLevel >= catArray[i].elements[j].unlockAtLvl && catArray[i].elements[j].unlockAtLvl >= 1)
                {
                    brelIzKat++;
                }
                else if(catArray[i].elements[j].unlockAtLvl == 0 && !catArray[i].elements[j].seen && catArray[i].elements[j].bought)
                {
                    brelIzKat++;
                }
            }

            soba[i] = brelIzKat;
        }

        return soba;
    }

    /// <summary>
    /// Returns element indices, in array order, whose boolNew flag is still set.
    /// </summary>
    public List<int> getNewElements(int categoryIndex)
    {
        List<int> elements = new List<int>();

        for(int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if(catArray[categoryIndex].elements[i].boolNew)
            {
                elements.Add(i);
            }
        }

        return elements;
    }

    /// <summary>
    /// Same predicate as the unseen counts, but returns the matching indices of one category;
    /// ViewNextUnseenElement picks the first element that satisfies this same test.
    /// </summary>
    public List<int> getUnseenElements(int categoryIndex)
    {
        List<int> elements = new List<int>();

        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (!catArray[categoryIndex].elements[i].seen && Konstante.magazineLevel >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl >= 1) 
            {
                elements.Add(i);
            }
            else if(catArray[categoryIndex].elements[i].unlockAtLvl == 0 && !catArray[categoryIndex].elements[i].seen && catArray[categoryIndex].elements[i].bought)
            {
                elements.Add(i);
            }
        }
        return elements;
    }

    /// <summary>
    /// Sets only the unlocked flag; nothing is persisted and the element is not marked bought.
    /// </summary>
    public void UnlockElement(int categoryIndex, int elementIndex)
    {
        catArray[categoryIndex].elements[elementIndex].unlocked = true;
    }

    /// <summary>
    /// Hides every object of categories 2 to 7 and clears the textures of the category 6 and 7
    /// materials, leaving categories 0 and 1, which are material-only, untouched. The texture reset
    /// sits inside the parts loop, so it runs only for elements with at least one part.
    /// </summary>
    public void DisableAllEllements()
    {
        for(int i = 0; i < catArray[2].elements.Length; i++)
        {
            for(int j = 0; j < catArray[2].elements[i].partsOfCostumes.Length; j++)
            {
                catArray[2].elements[i].partsOfCostumes[j].SetActive(false);
            }
        }
        for (int i = 0; i < catArray[3].elements.Length; i++)
        {
            for (int j = 0; j < catArray[3].elements[i].partsOfCostumes.Length; j++)
            {
                catArray[3].elements[i].partsOfCostumes[j].SetActive(false);
            }
        }

        for (int i = 0; i < catArray[4].elements.Length; i++)
        {
            for (int j = 0; j < catArray[4].elements[i].partsOfCostumes.Length; j++)
            {
                catArray[4].elements[i].partsOfCostumes[j].SetActive(false);
            }
        }

        for (int i = 0; i < catArray[5].elements.Length; i++)
        {
            for (int j = 0; j < catArray[5].elements[i].partsOfCostumes.Length; j++)
            {
                catArray[5].elements[i].partsOfCostumes[j].SetActive(false);
            }
        }

        for (int i = 0; i < catArray[6].elements.Length; i++)
        {
            for (int j = 0; j < catArray[6].elements[i].partsOfCostumes.Length; j++)
            {
                catArray[6].elements[i].partsOfCostumes[j].SetActive(false);
                if(catArray[6].elements[i].matOgrlice != null)
                {
                    catArray[6].elements[i].matOgrlice.mainTexture = null;
                }
            }
        }

        for (int i = 0; i < catArray[7].elements.Length; i++)
        {
            for (int j = 0; j < catArray[7].elements[i].partsOfCostumes.Length; j++)
            {
                catArray[7].elements[i].partsOfCostumes[j].SetActive(false);
                if (catArray[7].elements[i].matCipele != null)
                {
                    catArray[7].elements[i].matCipele.mainTexture = null;
                }
            }
        }
    }

    public void PodesiKupaciKostim(bool podesi)
    {
        kupaciKostim[0].SetActive(podesi);
    }

    public void UpaliPeskirNaGlavi(bool podesi)
    {
        kupaciKostim[1].SetActive(podesi);
    }

    /// <summary>
    /// Overrides the flag directly; the next ResetOtherParts or GetActiveData recomputes it from
    /// committed data.
    /// </summary>
    public void PodesiCostumesSelectedBool(bool arg)
    {
        costumeSelected = arg;
    }

    /// <summary>
    /// Previews one element: dispatches on the category type to the matching view method, records
    /// the category as current, clears boolNew, may mark the element seen, moves the current flag
    /// to it, and finally unloads assets no longer referenced.
    /// </summary>
    public void ViewElement(int categoryIndex, int elementIndex)
    {
        // 1000 is the value the index lookups return for categories 0 and 1 when no element is
        // flagged; it is turned into element 0 so a preview always shows something.
        if(elementIndex == 1000)
        {
            elementIndex = 0;
        }

        // Every element passes through this loop so the current flag can be cleared on all of
        // them, while the dispatch runs only for the requested index.
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (i == elementIndex)
            {
                //ove kategorije se gledaju kao i u do sada, preko materijala

                if (catArray[categoryIndex].categoryType == Category.Type.EyeColor)
                {
                    ViewElementMaterialObject(categoryIndex, i);
                }
                else if (catArray[categoryIndex].categoryType == Category.Type.Furs)
                {
                    ViewElementMaterialObject(categoryIndex, i);
                }


                //ovde su gledaju preko objekata ili preko materijala i objekata

                else if (catArray[categoryIndex].categoryType == Category.Type.Costumes)
                {
                    ViewElementCostumeObject(categoryIndex, i);
                }
                else if (catArray[categoryIndex].categoryType == Category.Type.OutFits)
                {
                    ViewElementSimpleObject(categoryIndex, i);
                }
                else if (catArray[categoryIndex].categoryType == Category.Type.Glasses)
                {
                    ViewElementSimpleObject(categoryIndex, i);
                }
                else if (catArray[categoryIndex].categoryType == Category.Type.Hats)
                {
                    ViewElementSimpleObject(categoryIndex, i);
                }
                else if (catArray[categoryIndex].categoryType == Category.Type.Ogrlice)
                {
                    ViewElementSimpleObject(categoryIndex, i);
                }
                else if (catArray[categoryIndex].categoryType == Category.Type.Cipele)
                {
                    ViewElementSimpleObject(categoryIndex, i);
                }

                // Recorded so the "current element" queries that follow a preview read this
                // category.
                currentCategoryIndex = categoryIndex;

                if (catArray[categoryIndex].elements[i].boolNew)
                {
                    catArray[categoryIndex].elements[i].boolNew = false;
                }
                
                // Marking seen needs both the level to be reached and either a Level, Diamonds or
                // Video unlock type or a bought element, so chest and reward items stay unseen
                // until owned. Example: a Video element with unlockAtLvl 4 viewed at magazineLevel
                // 3 stays unseen; viewed again at level 4 it becomes seen.
                if(!catArray[categoryIndex].elements[i].seen && Konstante.magazineLevel >= catArray[categoryIndex].elements[i].unlockAtLvl)
                {
                    if (catArray[categoryIndex].elements[i].tipOtklj == Konstante.DayType.Level || catArray[categoryIndex].elements[i].bought ||
                        catArray[categoryIndex].elements[i].tipOtklj == Konstante.DayType.Diamonds || catArray[categoryIndex].elements[i].tipOtklj == Konstante.DayType.Video)
                    {
                        catArray[categoryIndex].elements[i].seen = true;
                    }  
                }
            }
            // Cleared for the requested element too; the assignment after the loop sets it back.
            catArray[categoryIndex].elements[i].current = false;
        }

        // Because 1000 was already mapped to 0 above, this always marks the previewed element
        // current.
        if(elementIndex < 1000)
        {
            catArray[categoryIndex].elements[elementIndex].current = true;
        }


        // Releases assets that nothing references any more, which includes textures replaced by
        // the swaps above.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Rebuilds the committed look of categories 2 to 7 from their active flags after hiding
    /// everything; ViewElementMaterialObject calls it so that previewing eyes or fur shows the
    /// saved clothes underneath.
    /// </summary>
    void ResetOtherParts()
    {
        DisableAllEllements();
        // getActiveElementIndex falls back to 0 for categories from 2 up, so both "element 0
        // active" and "nothing active" in category 2 count as no costume.
        if(getActiveElementIndex(2) == 0)
        {
            costumeSelected = false;
        }
        else
        {
            costumeSelected = true;
        }

          // With no active outfit the fallback index 0 is used, so element 0 of each of categories
          // 3 to 7 is shown in that case.
          int indOutFit = getActiveElementIndex(3);
          if (!costumeSelected)
          {
              // Without a costume, the committed outfit, glasses, category 5, 6 and 7 elements are
              // switched back on and their textures reloaded; with a costume, these categories
              // stay hidden from DisableAllEllements.
              for (int i = 0; i < catArray[3].elements[indOutFit].partsOfCostumes.Length; i++)
              {
                  if (catArray[3].elements[indOutFit].partsOfCostumes[i] != null)
                  {
                      catArray[3].elements[indOutFit].partsOfCostumes[i].SetActive(true);
                  }
                  // The outfit's dress, shoe and top materials get textures only when it has
                  // different styles, always from the outfit folder here since no costume is
                  // selected.
                  if (catArray[3].elements[indOutFit].hasDiferentStyles)
                  {
                      if(catArray[3].elements[indOutFit].matHaljina != null)
                      {
                          catArray[3].elements[indOutFit].matHaljina.mainTexture = Resources.Load(pathToResourcesOutFits + catArray[3].elements[indOutFit].materialID) as Texture2D;
                      }

                      if (catArray[3].elements[indOutFit].matCipele != null)
                      {
                          catArray[3].elements[indOutFit].matCipele.mainTexture = Resources.Load(pathToResourcesCipele + catArray[3].elements[indOutFit].materialID2) as Texture2D;

                      }
                      if (catArray[3].elements[indOutFit].matMajica != null)
                      {
                          catArray[3].elements[indOutFit].matMajica.mainTexture = Resources.Load(pathToResourcesOutFits + catArray[3].elements[indOutFit].materialID3) as Texture2D;
                      }
                  }

                  // Tint order: the user's colour for colorable elements, the fixed colour for
                  // coloredDress elements, white for the rest.
                  if (catArray[3].elements[indOutFit].colorable)
                  {
                      ColorElement(3, indOutFit, getCurrentColorIndex(3, indOutFit));
                  }
                  else if (catArray[3].elements[indOutFit].coloredDress)
                  {
                      ColorElement(3, indOutFit, getColorIndexForSpecificDress(3, indOutFit));
                  }
                  else
                  {
                      ColorElementToWhite(3, indOutFit);
                  }

              }
              
              //                             NAOCARE
              int indNaocare = getActiveElementIndex(4);
              for (int i = 0; i < catArray[4].elements[indNaocare].partsOfCostumes.Length; i++)
              {
                  if (catArray[4].elements[indNaocare].partsOfCostumes[i] != null)
                  {
                      catArray[4].elements[indNaocare].partsOfCostumes[i].SetActive(true);
                  }
              }

              //FRIZURE
              int indexFrizure = getActiveElementIndex(5);
              for (int i = 0; i < catArray[5].elements[indexFrizure].partsOfCostumes.Length; i++)
              {
                  if (catArray[5].elements[indexFrizure].partsOfCostumes[i] != null)
                  {
                      catArray[5].elements[indexFrizure].partsOfCostumes[i].SetActive(true);
                     
                  }

                  // The texture load sits inside the parts loop, so it repeats once per part and
                  // is skipped for an element with no parts.
                  if (catArray[5].elements[indexFrizure].matFrizura != null)
                  {
                      catArray[5].elements[indexFrizure].matFrizura.mainTexture = Resources.Load(pathToResourcesFrizure + catArray[5].elements[indexFrizure].materialID4) as Texture2D;
                  }
              }

              // 6 ogrlice
              int indexOgrlice = getActiveElementIndex(6);
              for (int i = 0; i < catArray[6].elements[indexOgrlice].partsOfCostumes.Length; i++)
              {
                  if (catArray[6].elements[indexOgrlice].partsOfCostumes[i] != null)
                  {
                      catArray[6].elements[indexOgrlice].partsOfCostumes[i].SetActive(true);

                  }
                  if (catArray[6].elements[indexOgrlice].matOgrlice != null)
                  {
                      catArray[6].elements[indexOgrlice].matOgrlice.mainTexture = Resources.Load(pathToResourcesOgrlice + catArray[6].elements[indexOgrlice].materialID5) as Texture2D;
                  }
              }
              // 7 cipele
              int indexCipele = getActiveElementIndex(7);  
              for (int i = 0; i < catArray[7].elements[indexCipele].partsOfCostumes.Length; i++)
              {
                  if (catArray[7].elements[indexCipele].partsOfCostumes[i] != null)
                  {
                      catArray[7].elements[indexCipele].partsOfCostumes[i].SetActive(true);
                  }
                  if (catArray[7].elements[indexCipele].matCipele != null)
                  {
                      catArray[7].elements[indexCipele].matCipele.mainTexture = Resources.Load(pathToResourcesCipele + catArray[7].elements[indexCipele].materialID2) as Texture2D;
                  }
              }

          }

        // The active costume index is looked up whether or not a costume is selected, but it is
        // only used inside the branch below.
        int indCtegory2and4 = getActiveElementIndex(2);
        if (costumeSelected)
        {
            for (int i = 0; i < catArray[2].elements[indCtegory2and4].partsOfCostumes.Length; i++)
            {
                if (catArray[2].elements[indCtegory2and4].partsOfCostumes[i] != null)
                {
                    catArray[2].elements[indCtegory2and4].partsOfCostumes[i].SetActive(true);
                }
                if (catArray[2].elements[indCtegory2and4].hasDiferentStyles)
                {
                    

                    if (catArray[2].elements[indCtegory2and4].matHaljina != null)
                    {
                        // This block runs only when costumeSelected is already true, so the
                        // costume folder is the one used here.
                        if (costumeSelected)
                        {
                            catArray[2].elements[indCtegory2and4].matHaljina.mainTexture = Resources.Load(pathToResourcesCostumes + catArray[2].elements[indCtegory2and4].materialID) as Texture2D;
                        }
                        else
                        {
                            catArray[2].elements[indCtegory2and4].matHaljina.mainTexture = Resources.Load(pathToResourcesOutFits + catArray[2].elements[indCtegory2and4].materialID) as Texture2D;
                        }
                    }

                    if (catArray[2].elements[indCtegory2and4].matCipele != null)
                    {
                        catArray[2].elements[indCtegory2and4].matCipele.mainTexture = Resources.Load(pathToResourcesCipele + catArray[2].elements[indCtegory2and4].materialID2) as Texture2D;
                    }

                    if (catArray[2].elements[indCtegory2and4].matMajica != null)
                    {
                        catArray[2].elements[indCtegory2and4].matMajica.mainTexture = Resources.Load(pathToResourcesOutFits + catArray[2].elements[indCtegory2and4].materialID3) as Texture2D;
                    }
                    if (catArray[2].elements[indCtegory2and4].matFrizura != null)
                    {
                        catArray[2].elements[indCtegory2and4].matFrizura.mainTexture = Resources.Load(pathToResourcesFrizure + catArray[2].elements[indCtegory2and4].materialID4) as Texture2D;
                    }

                }

            }
            
        }

        

    }

    /// <summary>
    /// Switches the committed elements of categories 4, 5, 6, 7 and finally 3 back on and reloads
    /// their textures and outfit colour. It hides nothing itself, so callers hide everything first,
    /// as ViewElementSimpleObject does with DisableAllEllements just before calling it.
    /// </summary>
    public void VratiPrethodneNaocareOutFiteKape()
    {
        int indexNaocare = getActiveElementIndex(4);
        for (int i = 0; i < catArray[4].elements[indexNaocare].partsOfCostumes.Length; i++)
        {
            if (catArray[4].elements[indexNaocare].partsOfCostumes[i] != null)
            {
                catArray[4].elements[indexNaocare].partsOfCostumes[i].SetActive(true);
            }
        }

        int indexFrizure = getActiveElementIndex(5);
        for (int i = 0; i < catArray[5].elements[indexFrizure].partsOfCostumes.Length; i++)
        {
            if (catArray[5].elements[indexFrizure].partsOfCostumes[i] != null)
            {
                catArray[5].elements[indexFrizure].partsOfCostumes[i].SetActive(true);
            }

            if (catArray[5].elements[indexFrizure].matFrizura != null)
            {
                catArray[5].elements[indexFrizure].matFrizura.mainTexture = Resources.Load(pathToResourcesFrizure + catArray[5].elements[indexFrizure].materialID4) as Texture2D;
            }
        }

        int indexOgrlice = getActiveElementIndex(6);
        for (int i = 0; i < catArray[6].elements[indexOgrlice].partsOfCostumes.Length; i++)
        {
            if (catArray[6].elements[indexOgrlice].partsOfCostumes[i] != null)
            {
                catArray[6].elements[indexOgrlice].partsOfCostumes[i].SetActive(true);
            }
            if (catArray[6].elements[indexOgrlice].matOgrlice != null)
            {
                catArray[6].elements[indexOgrlice].matOgrlice.mainTexture = Resources.Load(pathToResourcesOgrlice + catArray[6].elements[indexOgrlice].materialID5) as Texture2D;
            }
        }

        int indexCipele = getActiveElementIndex(7);
        for (int i = 0; i < catArray[7].elements[indexCipele].partsOfCostumes.Length; i++)
        {
            if (catArray[7].elements[indexCipele].partsOfCostumes[i] != null)
            {
                catArray[7].elements[indexCipele].partsOfCostumes[i].SetActive(true);
            }
            if (catArray[7].elements[indexCipele].matCipele != null)
            {
                catArray[7].elements[indexCipele].matCipele.mainTexture = Resources.Load(pathToResourcesCipele + catArray[7].elements[indexCipele].materialID2) as Texture2D;
            }
        }

        //vrati prethodni outfit
        int indexOutFits = getActiveElementIndex(3);
            // The outfit is handled last, with the same style and colour rules as in
            // ResetOtherParts.
            for (int i = 0; i < catArray[3].elements[indexOutFits].partsOfCostumes.Length; i++)
            {
                if (catArray[3].elements[indexOutFits].partsOfCostumes[i] != null)
                {
                    catArray[3].elements[indexOutFits].partsOfCostumes[i].SetActive(true);
                }
                if (catArray[3].elements[indexOutFits].hasDiferentStyles)
                {
                    if (catArray[3].elements[indexOutFits].matHaljina != null)
                    {
                        catArray[3].elements[indexOutFits].matHaljina.mainTexture = Resources.Load(pathToResourcesOutFits + catArray[3].elements[indexOutFits].materialID) as Texture2D;
                    }

                    if (catArray[3].elements[indexOutFits].matCipele != null)
                    {
                        catArray[3].elements[indexOutFits].matCipele.mainTexture = Resources.Load(pathToResourcesCipele + catArray[3].elements[indexOutFits].materialID2) as Texture2D;

                    }
                    if (catArray[3].elements[indexOutFits].matMajica != null)
                    {
                        catArray[3].elements[indexOutFits].matMajica.mainTexture = Resources.Load(pathToResourcesOutFits + catArray[3].elements[indexOutFits].materialID3) as Texture2D;
                    }
                }

                if (catArray[3].elements[indexOutFits].colorable)
                {
                    ColorElement(3, indexOutFits, getCurrentColorIndex(3, indexOutFits));
                }
                else if (catArray[3].elements[indexOutFits].coloredDress)
                {
                    ColorElement(3, indexOutFits, getColorIndexForSpecificDress(3, indexOutFits));
                }
                else
                {
                    ColorElementToWhite(3, indexOutFits);
                }
            }
}

    /// <summary>
    /// Re-applies the committed fur and eye textures, undoing any earlier preview in categories 0
    /// and 1. Both categories need an active element, since the 1000 fallback these lookups return
    /// for them is not a valid index into their lists.
    /// </summary>
    public void VratiPrethodnoKrznoIOci()
    {
        int indexSkinGlava = getActiveElementIndex(1);
        // The three head materials receive the same head texture; avatarMatGlava2 is set through
        // SetTexture on "_MainTex" rather than through mainTexture.
        avatarMatGlava.mainTexture = Resources.Load(pathToResourcesFursGlava + catArray[1].elements[indexSkinGlava].materialID) as Texture2D;
        avatarMatGlava3.mainTexture = Resources.Load(pathToResourcesFursGlava + catArray[1].elements[indexSkinGlava].materialID) as Texture2D;
        avatarMatGlava2.SetTexture("_MainTex", Resources.Load(pathToResourcesFursGlava + catArray[1].elements[indexSkinGlava].materialID) as Texture2D);
        avatarMatTelo.mainTexture = Resources.Load(pathToResourcesFursTelo + catArray[1].elements[indexSkinGlava].materialID2) as Texture2D;

        // Category 0 drives the eye material only through the element's materialID.
        int indexSlava = getActiveElementIndex(0);
        eyesMat.mainTexture = Resources.Load(pathToResourcesEyes + catArray[0].elements[indexSlava].materialID) as Texture2D;
    }

    /// <summary>
    /// Previews an element of categories 3 to 7. Committed fur and eyes are re-applied first, so a
    /// pending preview in those categories is dropped. Without a costume, everything is hidden and
    /// the committed elements of 3 to 7 are restored, so the new element replaces only its own
    /// category's item; with a costume, that restore is skipped. Then every element of the
    /// requested category is hidden and the requested one is shown, with its textures and colour.
    /// </summary>
    public void ViewElementSimpleObject(int categoryIndex, int elementIndex)
    {
        VratiPrethodnoKrznoIOci();

        if (!costumeSelected)
        {
            // This branch runs only for categories 3 to 7, so a preview of any other category
            // never restores the committed clothes here.
            if (categoryIndex == 3 || categoryIndex == 4 || categoryIndex == 5 || categoryIndex == 6 || categoryIndex == 7)
            {
                for (int i = 0; i < catArray[2].elements.Length; i++)
                {
                    for (int j = 0; j < catArray[2].elements[i].partsOfCostumes.Length; j++)
                    {
                        catArray[2].elements[i].partsOfCostumes[j].SetActive(false);
                    }
                }


                DisableAllEllements();
                // Restoring the committed set before the per-category swap below is what keeps,
                // for example, the saved glasses on while a new outfit is being previewed.
                VratiPrethodneNaocareOutFiteKape();
            }
        }

        if (categoryIndex == 3)
        {
            // All objects of the category are hidden first so that only the previewed element
            // remains visible.
            for (int i = 0; i < catArray[3].elements.Length; i++)
            {
                for (int j = 0; j < catArray[categoryIndex].elements[i].partsOfCostumes.Length; j++)
                {
                    catArray[3].elements[i].partsOfCostumes[j].SetActive(false);

                }
            }

            for (int i = 0; i < catArray[categoryIndex].elements[elementIndex].partsOfCostumes.Length; i++)
            {
                catArray[categoryIndex].elements[elementIndex].partsOfCostumes[i].SetActive(true);
            }
            if (catArray[categoryIndex].elements[elementIndex].hasDiferentStyles)
            {
                if (catArray[categoryIndex].elements[elementIndex].matHaljina != null)
                {
                    // With a costume committed, the outfit's dress texture is looked up in the
                    // costume folder instead of the outfit folder, under the same materialID.
                    if (costumeSelected)
                    {
                        catArray[categoryIndex].elements[elementIndex].matHaljina.mainTexture = Resources.Load(pathToResourcesCostumes + catArray[categoryIndex].elements[elementIndex].materialID) as Texture2D;
                    }
                    else
                    {
                        catArray[categoryIndex].elements[elementIndex].matHaljina.mainTexture = Resources.Load(pathToResourcesOutFits + catArray[categoryIndex].elements[elementIndex].materialID) as Texture2D;
                    }
                }

                if (catArray[categoryIndex].elements[elementIndex].matCipele != null)
                {
                    catArray[categoryIndex].elements[elementIndex].matCipele.mainTexture = Resources.Load(pathToResourcesCipele + catArray[categoryIndex].elements[elementIndex].materialID2) as Texture2D;
                }

                if (catArray[categoryIndex].elements[elementIndex].matMajica != null)
                {
                    catArray[categoryIndex].elements[elementIndex].matMajica.mainTexture = Resources.Load(pathToResourcesOutFits + catArray[categoryIndex].elements[elementIndex].materialID3) as Texture2D;
                }
            }

            // Applies the outfit's tint with the same precedence used everywhere else: user
            // colour, then fixed colour, then white.
            if (catArray[categoryIndex].elements[elementIndex].colorable)
            {
                ColorElement(categoryIndex, elementIndex, getCurrentColorIndex(categoryIndex, elementIndex));
            }
            else if (catArray[categoryIndex].elements[elementIndex].coloredDress)
            {
                ColorElement(categoryIndex, elementIndex, getColorIndexForSpecificDress(categoryIndex, elementIndex));
            }
            else
            {
                ColorElementToWhite(categoryIndex, elementIndex);
            }
        }

        else if (categoryIndex == 4)
        {

            // Category 4 elements are shown or hidden only; no texture or colour is applied.
            for (int i = 0; i < catArray[4].elements.Length; i++)
            {
                for (int j = 0; j < catArray[categoryIndex].elements[i].partsOfCostumes.Length; j++)
                {
                    catArray[4].elements[i].partsOfCostumes[j].SetActive(false);

                }
            }

            for (int i = 0; i < catArray[categoryIndex].elements[elementIndex].partsOfCostumes.Length; i++)
            {
                catArray[categoryIndex].elements[elementIndex].partsOfCostumes[i].SetActive(true);
            }
        }
        //for frizura
        else if(categoryIndex == 5)
        {
            // Category 5 swaps objects and loads materialID4 into matFrizura once for each visible
            // part.
            for (int i = 0; i < catArray[5].elements.Length; i++)
            {
                for (int j = 0; j < catArray[categoryIndex].elements[i].partsOfCostumes.Length; j++)
                {
                    catArray[5].elements[i].partsOfCostumes[j].SetActive(false);

                }
            }

            for (int i = 0; i < catArray[categoryIndex].elements[elementIndex].partsOfCostumes.Length; i++)
            {
                catArray[categoryIndex].elements[elementIndex].partsOfCostumes[i].SetActive(true);
                if (catArray[categoryIndex].elements[elementIndex].matFrizura != null)
                {
                    catArray[categoryIndex].elements[elementIndex].matFrizura.mainTexture = Resources.Load(pathToResourcesFrizure + catArray[categoryIndex].elements[elementIndex].materialID4) as Texture2D;
                }
            }
        }
        //ogrlice
        else if (categoryIndex == 6)
        {
            // Category 6 also clears every element's matOgrlice texture before loading the chosen
            // one, so a shared material never keeps a texture from another element.
            for (int i = 0; i < catArray[6].elements.Length; i++)
            {
                for (int j = 0; j < catArray[categoryIndex].elements[i].partsOfCostumes.Length; j++)
                {
                    catArray[6].elements[i].partsOfCostumes[j].SetActive(false);
                    if(catArray[6].elements[i].matOgrlice != null)
                    {
                        catArray[6].elements[i].matOgrlice.mainTexture = null;
                    }
                }
            }

            for (int i = 0; i < catArray[categoryIndex].elements[elementIndex].partsOfCostumes.Length; i++)
            {
                catArray[categoryIndex].elements[elementIndex].partsOfCostumes[i].SetActive(true);
                if (catArray[categoryIndex].elements[elementIndex].matOgrlice != null)
                {
                    catArray[categoryIndex].elements[elementIndex].matOgrlice.mainTexture = Resources.Load(pathToResourcesOgrlice + catArray[categoryIndex].elements[elementIndex].materialID5) as Texture2D;
                }
            }
        }
        //cipele
        else if (categoryIndex == 7)
        {
            // Category 7 follows the same clear-then-load pattern using matCipele and materialID2.
            for (int i = 0; i < catArray[7].elements.Length; i++)
            {
                for (int j = 0; j < catArray[categoryIndex].elements[i].partsOfCostumes.Length; j++)
                {
                    catArray[7].elements[i].partsOfCostumes[j].SetActive(false);
                    if (catArray[7].elements[i].matCipele != null)
                    {
                        catArray[7].elements[i].matCipele.mainTexture = null;
                    }
                }
            }

            for (int i = 0; i < catArray[categoryIndex].elements[elementIndex].partsOfCostumes.Length; i++)
            {
                catArray[categoryIndex].elements[elementIndex].partsOfCostumes[i].SetActive(true);
                if (catArray[categoryIndex].elements[elementIndex].matCipele != null)
                {
                    catArray[categoryIndex].elements[elementIndex].matCipele.mainTexture = Resources.Load(pathToResourcesCipele + catArray[categoryIndex].elements[elementIndex].materialID2) as Texture2D;
                }
            }
        }
    }

    /// <summary>
    /// Previews an eye or fur element. Committed fur and eyes are re-applied first and the
    /// committed clothes rebuilt, and only then is the one previewed material overwritten, so
    /// previewing eyes drops an earlier fur preview and the reverse.
    /// </summary>
    public void ViewElementMaterialObject(int categoryIndex, int elementIndex)
    {
        VratiPrethodnoKrznoIOci();
        ResetOtherParts();

        // Fur sets the same four avatar materials as VratiPrethodnoKrznoIOci, but from the
        // previewed element instead of the active one.
        if (catArray[categoryIndex].categoryType == Category.Type.Furs)
        {
            avatarMatGlava.mainTexture = Resources.Load(pathToResourcesFursGlava + catArray[categoryIndex].elements[elementIndex].materialID) as Texture2D;
            avatarMatGlava3.mainTexture = Resources.Load(pathToResourcesFursGlava + catArray[categoryIndex].elements[elementIndex].materialID) as Texture2D;
            avatarMatGlava2.SetTexture("_MainTex", Resources.Load(pathToResourcesFursGlava + catArray[categoryIndex].elements[elementIndex].materialID) as Texture2D);
            avatarMatTelo.mainTexture = Resources.Load(pathToResourcesFursTelo + catArray[categoryIndex].elements[elementIndex].materialID2) as Texture2D;
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.EyeColor)
        {
            eyesMat.mainTexture = Resources.Load(pathToResourcesEyes + catArray[categoryIndex].elements[elementIndex].materialID) as Texture2D;
        }
    }

    /// <summary>
    /// Previews a costume: hides every object of categories 3 to 7 and 2, clears the category 6 and
    /// 7 material textures, then shows the costume's parts, resets its tint to white and loads its
    /// style textures. The hiding and style loading run for whatever category index is passed,
    /// while showing parts and the white tint happen only for category 2.
    /// </summary>
    public void ViewElementCostumeObject(int categoryIndex, int elementIndex)
    {
        // Fur and eyes are re-applied first, as in the other preview paths, so the costume preview
        // sits on the committed skin.
        VratiPrethodnoKrznoIOci();
        for (int i = 0; i < catArray[3].elements.Length; i++)
        {
            for (int j = 0; j < catArray[3].elements[i].partsOfCostumes.Length; j++)
            {
                catArray[3].elements[i].partsOfCostumes[j].SetActive(false);
            }
        }
        for (int i = 0; i < catArray[4].elements.Length; i++)
        {
            for (int j = 0; j < catArray[4].elements[i].partsOfCostumes.Length; j++)
            {
                catArray[4].elements[i].partsOfCostumes[j].SetActive(false);
            }
        }
        for (int i = 0; i < catArray[5].elements.Length; i++)
        {
            for (int j = 0; j < catArray[5].elements[i].partsOfCostumes.Length; j++)
            {
                catArray[5].elements[i].partsOfCostumes[j].SetActive(false);
            }
        }
        for (int i = 0; i < catArray[6].elements.Length; i++)
        {
            for (int j = 0; j < catArray[6].elements[i].partsOfCostumes.Length; j++)
            {
                catArray[6].elements[i].partsOfCostumes[j].SetActive(false);
                if (catArray[6].elements[i].matOgrlice != null)
                {
                    catArray[6].elements[i].matOgrlice.mainTexture = null;
                }
            }
        }
        for (int i = 0; i < catArray[7].elements.Length; i++)
        {
            for (int j = 0; j < catArray[7].elements[i].partsOfCostumes.Length; j++)
            {
                catArray[7].elements[i].partsOfCostumes[j].SetActive(false);
                if (catArray[7].elements[i].matCipele != null)
                {
                    catArray[7].elements[i].matCipele.mainTexture = null;
                }
            }
        }

        for (int i = 0; i < catArray[2].elements.Length; i++)
        {
            for (int j = 0; j < catArray[2].elements[i].partsOfCostumes.Length; j++)
            {
                catArray[2].elements[i].partsOfCostumes[j].SetActive(false);
            }
        }

        if (categoryIndex == 2)
        {
            for (int i = 0; i < catArray[categoryIndex].elements[elementIndex].partsOfCostumes.Length; i++)
            {
                catArray[categoryIndex].elements[elementIndex].partsOfCostumes[i].SetActive(true);
            }

            ColorElementToWhite(categoryIndex, elementIndex);
        }

        if (catArray[categoryIndex].elements[elementIndex].hasDiferentStyles)
        {
            if (catArray[categoryIndex].elements[elementIndex].matHaljina != null)
            {
                // costumeSelected still reflects the committed state during a preview, so a
                // costume previewed while no costume is committed takes its dress texture from the
                // outfit folder.
                if (costumeSelected)
                {
                    catArray[categoryIndex].elements[elementIndex].matHaljina.mainTexture = Resources.Load(pathToResourcesCostumes + catArray[categoryIndex].elements[elementIndex].materialID) as Texture2D;
                }
                else
                {
                    catArray[categoryIndex].elements[elementIndex].matHaljina.mainTexture = Resources.Load(pathToResourcesOutFits + catArray[categoryIndex].elements[elementIndex].materialID) as Texture2D;
                }
            }
            if (catArray[categoryIndex].elements[elementIndex].matFrizura != null)
            {
                catArray[categoryIndex].elements[elementIndex].matFrizura.mainTexture = Resources.Load(pathToResourcesFrizure + catArray[categoryIndex].elements[elementIndex].materialID4) as Texture2D;
            }

            if (catArray[categoryIndex].elements[elementIndex].matCipele != null)
            {
                catArray[categoryIndex].elements[elementIndex].matCipele.mainTexture = Resources.Load(pathToResourcesCipele + catArray[categoryIndex].elements[elementIndex].materialID2) as Texture2D;
            }

            if (catArray[categoryIndex].elements[elementIndex].matMajica != null)
            {
                catArray[categoryIndex].elements[elementIndex].matMajica.mainTexture = Resources.Load(pathToResourcesOutFits + catArray[categoryIndex].elements[elementIndex].materialID3) as Texture2D;
            }
        }
    }

    public int getDefaultColorIndex(int categoryIndex, int elementIndex)
    {
        return catArray[categoryIndex].elements[elementIndex].defaultColorIndex;
    }

    /// <summary>
    /// Looks up the current element of the current category; the same lookup feeds every "current
    /// element" query below.
    /// </summary>
    public bool ReturnIsColorableElement()
    {
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].colorable;
    }

    /// <summary>
    /// White is the neutral tint here, used whenever an element should show its texture without a
    /// palette colour; elements without matHaljina are left alone.
    /// </summary>
    public void ColorElementToWhite(int categoryIndex, int elementIndex)
    {
        if(catArray[categoryIndex].elements[elementIndex].matHaljina != null)
        {
            catArray[categoryIndex].elements[elementIndex].matHaljina.color = Color.white;
        }
    }

    public int getCurrentCategoryIndex()
    {
        return currentCategoryIndex;
    }

    /// <summary>
    /// Only OutFits-type categories are tinted; for colorable or coloredDress elements matHaljina
    /// must be assigned and palletteColorIndex must be below palette.list.Length, since both are
    /// used without checks.
    /// </summary>
    public void ColorElement(int categoryIndex, int elementIndex, int palletteColorIndex)
    {
        if (catArray[categoryIndex].categoryType == Category.Type.OutFits)
        {
            if (catArray[categoryIndex].elements[elementIndex].colorable)
            {
                catArray[categoryIndex].elements[elementIndex].matHaljina.color = palette.list[palletteColorIndex];
            }
            else if (catArray[categoryIndex].elements[elementIndex].coloredDress)
            {
                catArray[categoryIndex].elements[elementIndex].matHaljina.color = palette.list[palletteColorIndex];
            }
            else
            {
                ColorElementToWhite(categoryIndex, elementIndex);
            }
        }
    }

    public int getCurrentColorIndex(int categoryIndex, int elementIndex)
    {
        return catArray[categoryIndex].elements[elementIndex].currentColorIndex;
    }

    public int getColorIndexForSpecificDress(int categoryIndex, int elementIndex)
    {
        return catArray[categoryIndex].elements[elementIndex].colorIndexSpecificDress;
    }

    /// <summary>
    /// Stores the colour on the element and under a key built from both indices, for example
    /// category 3, element 5 gives "colorActiveCharacterC3E5"; the value reaches disk only when
    /// PlayerPrefs is saved, as SetOnEnd does.
    /// </summary>
    public void setCurrentColorIndex(int categoryIndex, int elementIndex, int colorIndex)
    {
        catArray[categoryIndex].elements[elementIndex].currentColorIndex = colorIndex;
        PlayerPrefs.SetInt("colorActiveCharacterC" + categoryIndex + "E" + elementIndex, colorIndex);

    }

    /// <summary>
    /// These three length getters all return the shared palette length whatever argument is passed.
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

    public void ResetujeIndekse()
    {
        lastCategoryNext = -1;
        lastCategoryPrev = -1;
    }

    /// <summary>
    /// Returns the array index of the element after the current one in sortEl order and shows or
    /// hides the premium mask for it. The target position is the current element's sortEl plus one,
    /// wrapped before the search to 0, or to 1 in category 2 so element 0 is skipped there. With
    /// the "PokupioNagradaZa7dana" key present, the first existing position from the target upward
    /// is taken; otherwise PremiumChestCode elements are skipped. The search never wraps a second
    /// time.
    /// </summary>
    public int getNextElementIndex(int categoryIndex)
    {
        nextElementIndex = catArray[categoryIndex].elements[getCurrentElementIndex(categoryIndex)].sortEl;
        nextElementIndex++;
        Debug.Log("Next element index : " + nextElementIndex);

        // Example with 10 elements: a current sortEl of 9 gives 10, which is above 9 and wraps to
        // 0, or to 1 in category 2.
        if (nextElementIndex > catArray[categoryIndex].elements.Length - 1)
        {
            if (categoryIndex == 2)
            {
                nextElementIndex = 1;
            }
            else
            {
                nextElementIndex = 0;
            }
        }

        Debug.Log("Next element index 2: " + nextElementIndex);
        
        // The presence of this key switches to a search that does not skip PremiumChestCode
        // elements and masks those that are unbought.
        if (PlayerPrefs.HasKey("PokupioNagradaZa7dana"))
        {
            // Each candidate position needs a linear scan for the element holding that sortEl, so
            // the search costs up to Length squared comparisons.
            for (int i = nextElementIndex; i < catArray[categoryIndex].elements.Length; i++)
            {
                int sortIndeks = 0;
                bool setresetBool = false;
                for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
                {
                   
                    if(catArray[categoryIndex].elements[j].sortEl == i)
                    {
                        sortIndeks = j;
                        setresetBool = true;
                        break;
                    }
                }
                Debug.Log("sortIndeks pokupio 7 dana je : " + sortIndeks);
                if (setresetBool)
                {
                    setresetBool = false;
                    finalNextElementIndex = sortIndeks;
                    nextElementIndex = i;
                    break;
                }
            }

            // In this path the mask covers unbought PremiumChestCode elements, since they can be
            // reached here.
            if(catArray[categoryIndex].elements[finalNextElementIndex].tipOtklj == Konstante.DayType.PremiumChestCode && !catArray[categoryIndex].elements[finalNextElementIndex].bought)
            {
                maskaZaItem.GetComponent<zavesaDressUpKontroler>().PodesiZavesu(false);
                maskaZaItem.SetActive(true);
            }
            else
            {
                maskaZaItem.SetActive(false);
            }
            Debug.Log("finalNextElementIndex pokupio 7 dana je : " + finalNextElementIndex);
            return finalNextElementIndex;
        }
        if(categoryIndex == 5 && nextElementIndex == 29)
        {
            nextElementIndex = 0;
        }


        // Positions are tried upward from the target. A position held by a PremiumChestCode
        // element is skipped, and a position with no matching element resolves to array index 0.
        // If every remaining position is skipped, finalNextElementIndex keeps its value from the
        // previous call.
        for (int i = nextElementIndex; i < catArray[categoryIndex].elements.Length; i++)
        {
            int sortIndeks = 0;
            for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
            {

                if (catArray[categoryIndex].elements[j].sortEl == i)
                {
                    sortIndeks = j;
                    break;
                }
            }
            Debug.Log("sortIndeks je : " + sortIndeks);
            // Example: target 4 held by a PremiumChestCode element, position 5 held by a Level
            // element at array index 2: the result is 2 and nextElementIndex becomes 5.
            if (catArray[categoryIndex].elements[sortIndeks].tipOtklj != Konstante.DayType.PremiumChestCode)
            {
                finalNextElementIndex = sortIndeks;
                nextElementIndex = i;
                break;
            }

        }

        // In the normal path only unbought PremiumChes7Days elements are masked, since
        // PremiumChestCode ones are never returned here.
        if(catArray[categoryIndex].elements[finalNextElementIndex].tipOtklj == Konstante.DayType.PremiumChes7Days && !catArray[categoryIndex].elements[finalNextElementIndex].bought)
        {
            maskaZaItem.GetComponent<zavesaDressUpKontroler>().PodesiZavesu(false);
            maskaZaItem.SetActive(true);
        }
        else
        {
            maskaZaItem.SetActive(false);
        }

        Debug.Log("finalNextElementIndex: " + finalNextElementIndex);
        return finalNextElementIndex;
    }

    /// <summary>
    /// Mirror of getNextElementIndex: the target is the current sortEl minus one and the search
    /// runs downward with the same key-dependent rules. Category 2 wraps at 0 as well as below, so
    /// its sortEl 0 element is never reached going backward.
    /// </summary>
    public int getPreviousElementIndex(int categoryIndex)
    {
        prevElementIndex = catArray[categoryIndex].elements[getCurrentElementIndex(categoryIndex)].sortEl;
        prevElementIndex--;
        // Example with 8 elements in category 2: a current sortEl of 1 gives 0, which wraps to 7;
        // in another category 0 would be kept and only -1 wraps to 7.
        if (categoryIndex == 2)
        {
            if (prevElementIndex <= 0)
            {
                prevElementIndex = catArray[categoryIndex].elements.Length - 1;
            }
        }
        else
        {
            if (prevElementIndex < 0)
            {
                prevElementIndex = catArray[categoryIndex].elements.Length - 1;
            }
        }

        if (PlayerPrefs.HasKey("PokupioNagradaZa7dana"))
        {
           
            // Downward search with the same lookup as the upward one, taking the first position
            // that has an element.
            for (int i = prevElementIndex; i >= 0; i--)
            {
                int sortIndeks = 0;
                bool setresetBool = false;
                for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
                {
                    
                    if (catArray[categoryIndex].elements[j].sortEl == i)
                    {
                        sortIndeks = j;
                        setresetBool = true;
                        break;
                    }
                }
                if (setresetBool)
                {
                    setresetBool = false;
                    finalPrevElementIndex = sortIndeks;
                    prevElementIndex = i;
                    break;
                }
            }
            if (catArray[categoryIndex].elements[finalPrevElementIndex].tipOtklj == Konstante.DayType.PremiumChestCode && !catArray[categoryIndex].elements[finalPrevElementIndex].bought)
            {
                maskaZaItem.GetComponent<zavesaDressUpKontroler>().PodesiZavesu(false);
                maskaZaItem.SetActive(true);
            }
            else
            {
                maskaZaItem.SetActive(false);
            }
            return finalPrevElementIndex;
        }


        // Positions are tried downward, skipping PremiumChestCode elements; a position with no
        // matching element resolves to array index 0, and if nothing qualifies the previous result
        // is returned again.
        for (int i = prevElementIndex; i >= 0; i--)
        {

            int sortIndeks = 0;
            for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
            {

                if (catArray[categoryIndex].elements[j].sortEl == i)
                {
                    sortIndeks = j;
                    break;
                }
            }
            if (catArray[categoryIndex].elements[sortIndeks].tipOtklj != Konstante.DayType.PremiumChestCode)
            {
                finalPrevElementIndex = sortIndeks;
                prevElementIndex = i;
                break;
            }
        }

        // Same masking rule as the normal next path: unbought PremiumChes7Days elements are
        // masked.
        if (catArray[categoryIndex].elements[finalPrevElementIndex].tipOtklj == Konstante.DayType.PremiumChes7Days && !catArray[categoryIndex].elements[finalPrevElementIndex].bought)
        {
            maskaZaItem.GetComponent<zavesaDressUpKontroler>().PodesiZavesu(false);
            maskaZaItem.SetActive(true);
        }
        else
        {
            maskaZaItem.SetActive(false);
        }

        return finalPrevElementIndex;
    }

    /// <summary>
    /// Returns a new array holding a copy of the palette colours, so changes by the caller do not
    /// alter the palette.
    /// </summary>
    public Color[] getColorsForElement(int categoryIndex, int elementIndex)
    {
        Color[] combo = new Color[getColorPaletteLengthForCurrentElement(elementIndex)];

        for (int i = 0; i < getColorPaletteLengthForCurrentElement(elementIndex); i++)
        {
            combo[i] = palette.list[i];
        }

        return combo;
    }

    /// <summary>
    /// True for the chest, install-game and DayN reward types, false for every other unlock type.
    /// </summary>
    private bool IsElementGetNotOnLevel(int cat, int index)
    {
        if (catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest1 ||
            catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest2 ||
            catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest3 ||
            catArray[cat].elements[index].tipOtklj == Konstante.DayType.InstallGame1 ||
            catArray[cat].elements[index].tipOtklj == Konstante.DayType.InstallGame2 ||
            catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day5 ||
            catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day10 ||
            catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day15 ||
            catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day20 ||
            catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day25 ||
            catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day30)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Previews the first element in array order, not sortEl order, that still has boolNew set;
    /// does nothing when none does.
    /// </summary>
    public void ViewNextNewElement(int categoryIndex)
    {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (catArray[categoryIndex].elements[i].boolNew)
            {
                catArray[categoryIndex].elements[i].boolNew = false;
                ViewElement(categoryIndex, i);
                return;
            }
        }
    }

    /// <summary>
    /// Previews the first element, in array order, that counts toward the unseen badge, using the
    /// same two conditions; does nothing when none qualifies.
    /// </summary>
    public void ViewNextUnseenElement(int categoryIndex)
    {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (!catArray[categoryIndex].elements[i].seen && Konstante.magazineLevel >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl >= 1)
            {
                ViewElement(categoryIndex, i);
                return;
            }
            else if (catArray[categoryIndex].elements[i].unlockAtLvl == 0 && !catArray[categoryIndex].elements[i].seen && catArray[categoryIndex].elements[i].bought)
            {
                ViewElement(categoryIndex, i);
                return;
            }
        }
    }

    /// <summary>
    /// The navigation call runs first, so the premium mask is updated before the preview.
    /// </summary>
    public void ViewNextElement(int categoryIndex)
    {
        ViewElement(categoryIndex, getNextElementIndex(categoryIndex));
    }

    public void ViewPrevElement(int categoryIndex)
    {
        ViewElement(categoryIndex, getPreviousElementIndex(categoryIndex));
    }

    /// <summary>
    /// Marks every element of the given unlock type, in all categories, as bought and writes the
    /// bought arrays to PlayerPrefs without saving them to disk.
    /// </summary>
    public void SetItemsUnlocked(Konstante.DayType kojiDan)
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                if (catArray[i].elements[j].tipOtklj == kojiDan)
                {
                    catArray[i].elements[j].bought = true;
                }
            }
        }

        SetBoughtElements();
    }

    /// <summary>
    /// Marks every element bought in every category, then writes the bought arrays the same way.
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

        SetBoughtElements();
    }

    /// <summary>
    /// Unlocks every PremiumChes7Days element, lifts the mask if it is on screen, and plays
    /// interface sound 107.
    /// </summary>
    public void UnlockItemsAfter7Days()
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                if (catArray[i].elements[j].tipOtklj == Konstante.DayType.PremiumChes7Days)
                {
                    catArray[i].elements[j].bought = true;
                }
            }
        }

        SetBoughtElements();

        if (maskaZaItem.activeInHierarchy)
        {
            maskaZaItem.GetComponent<zavesaDressUpKontroler>().PodesiZavesu(true);
        }
        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(107);

    }

    /// <summary>
    /// Same as UnlockItemsAfter7Days but for PremiumChestCode elements.
    /// </summary>
    public void UnlockItemsChestCode()
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                if (catArray[i].elements[j].tipOtklj == Konstante.DayType.PremiumChestCode)
                {
                    catArray[i].elements[j].bought = true;
                }
            }
        }

        SetBoughtElements();

        if (maskaZaItem.activeInHierarchy)
        {
            maskaZaItem.GetComponent<zavesaDressUpKontroler>().PodesiZavesu(true);
        }
        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(107);

    }

    /// <summary>
    /// Clears bought on every element except the active ones, so committed items stay usable;
    /// nothing is persisted here, and the next SetOnEnd writes the cleared flags.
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
    /// Returns the first element flagged current. With none flagged it returns 0 for categories
    /// from 2 up and 1000 for categories 0 and 1; ViewElement maps 1000 to 0, but code that indexes
    /// the list directly needs a real index.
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

        //default
        if (categoryIndex >= 2)
        {
            return 0;
        }

        return 1000;
    }

    /// <summary>
    /// Same search and fallbacks as getCurrentElementIndex, but on the active flag, which is the
    /// committed choice rather than the preview.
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

        //default
        if (categoryIndex >= 2)
        {
            return 0;
        }

        return 1000;
    }

    /// <summary>
    /// Commits the current preview of a category. A choice in 3 to 7 stores 0 for category 2 and
    /// clears its active flags; a choice in category 2 stores 0 for 3 to 7 and clears theirs. The
    /// current index is then saved as the category's active element, and outfits also save their
    /// colour.
    /// </summary>
    public void SetActiveDataForCategory(int categoryIndex)
    {
        Debug.Log("Zobe SetActiveDataForCategory - kad se kupi nesto ili vec kupljeno: " + categoryIndex);
        if(categoryIndex == 3 || categoryIndex == 4 || categoryIndex == 5 || categoryIndex == 6 || categoryIndex == 7)
        {
            // Storing 0 here makes the next GetActiveData read costumeSelected as false.
            PlayerPrefs.SetInt("characterActive" + 2, 0);
            SetActiveProp(2, 1000);
        }
        else if(categoryIndex == 2)
        {
            PlayerPrefs.SetInt("characterActive" + 3, 0);
            PlayerPrefs.SetInt("characterActive" + 4, 0);
            PlayerPrefs.SetInt("characterActive" + 5, 0);
            PlayerPrefs.SetInt("characterActive" + 6, 0);
            PlayerPrefs.SetInt("characterActive" + 7, 0);

            SetActiveProp(3, 1000);
            SetActiveProp(4, 1000);
            SetActiveProp(5, 1000);
            SetActiveProp(6, 1000);
            SetActiveProp(7, 1000);
        }
        
        PlayerPrefs.SetInt("characterActive" + categoryIndex, getCurrentElementIndex(categoryIndex));

        if (catArray[categoryIndex].categoryType == Category.Type.OutFits)
        {
            PlayerPrefs.SetInt("colorActiveCharacterC" + categoryIndex + "E" + getCurrentElementIndex(categoryIndex), catArray[categoryIndex].elements[getCurrentElementIndex(categoryIndex)].currentColorIndex);
        }
        // The current element is re-applied and flagged active; the current index
        // saved above is what GetActiveData restores on the next OnEnable.
        SetElement(categoryIndex, getCurrentElementIndex(categoryIndex));
    }

    /// <summary>
    /// Preview first, then flag active; SetActiveProp reads costumeSelected, which the preview does
    /// not change.
    /// </summary>
    public void SetElement(int categoryIndex, int elementIndex)
    {
        ViewElement(categoryIndex, elementIndex);
        SetActiveProp(categoryIndex, elementIndex);
    }

    /// <summary>
    /// Clears every active flag in the category, then sets one according to the costume rule:
    /// categories 3 and 5 only without a costume, category 2 only with one, and all others always.
    /// Index 1000 leaves the category with nothing active. Example: with costumeSelected true,
    /// SetActiveProp(3, 4) leaves category 3 with no active element.
    /// </summary>
    public void SetActiveProp(int categoryIndex, int elementIndex)
    {

        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            catArray[categoryIndex].elements[i].active = false;
        }

        if (elementIndex != 1000 && categoryIndex != 2)
        {
            if (categoryIndex == 3 || categoryIndex == 5)
            {
                if (!costumeSelected)
                {
                    catArray[categoryIndex].elements[elementIndex].active = true;
                }
            }
            else if (categoryIndex == 7)
            {
                catArray[categoryIndex].elements[elementIndex].active = true;
            }
            else
            {
                catArray[categoryIndex].elements[elementIndex].active = true;
            }
        }
        else if (elementIndex != 1000 && categoryIndex == 2)
        {
            if (costumeSelected)
            {
                catArray[categoryIndex].elements[elementIndex].active = true;
            }
        }
    }

    public void GetActiveData()
    {
        // The stored category 2 index decides costumeSelected before any category is applied,
        // because SetActiveProp and the texture folders depend on it; 0, or no stored value, means
        // no costume.
        int yaraka = PlayerPrefs.GetInt("characterActive" + 2, 0);
        if(yaraka != 0)
        {
            costumeSelected = true;
        }
        else
        {
            costumeSelected = false;
        }
        Debug.Log("GetActiveData dressup-Kostim na ulazu: " + costumeSelected);

        // Categories are applied from the last down to 0. Category 2 is applied after 3 to 7, so a
        // costume's preview, which hides them, has the last word, and eyes and fur come last.
        for (int i = catArray.Length - 1; i >= 0; i--)
        {
            // With no stored value the currently flagged active element is used, which for
            // categories 2 and up falls back to 0.
            SetElement(i, PlayerPrefs.GetInt("characterActive" + i, getActiveElementIndex(i)));
        }

        // The badge is refreshed after restoring, since it depends on the seen and bought flags
        // loaded just before.
        SetNewElementsBadgeMainInterface();
    }

    public void ResetCategory(int categoryIndex)
    {
        Debug.Log("ResetCategory " + categoryIndex);
    }

    /// <summary>
    /// Looks up the display text through dressLocalization using the element's localizationIndex.
    /// </summary>
    public string GetElementName(int categoryIndex, int elementIndex)
    {
        return dressLocalization.VratiMiTekstBezEntera(catArray[categoryIndex].elements[elementIndex].localizationIndex);
    }

    /// <summary>
    /// The queries from here on use the current category and its current element, so a category 0
    /// or 1 with nothing flagged current gives the 1000 index, which the element list cannot hold.
    /// </summary>
    public string GetCurrentElementName()
    {
        return dressLocalization.VratiMiTekstBezEntera(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].localizationIndex);
    }

    /// <summary>
    /// True when the previewed element is also the committed one.
    /// </summary>
    public bool IsCurrentElementSelected()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].active)
        { 
            return true;
        }
        return false;
    }

    /// <summary>
    /// Checks in order: reached level means not locked; premium and unbought means not locked;
    /// otherwise an unbought element with a non-negative price that is not a premium-chest type is
    /// locked. Example: unlockAtLvl 6 at magazineLevel 4, price 0, Level type, not bought gives
    /// true, and once bought gives false.
    /// </summary>
    public bool IsCurrentElementLocked()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.magazineLevel)
        {
            return false;
        }

        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
        {
            return false;
        }

        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price >= 0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought
            && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj != Konstante.DayType.PremiumChes7Days
            && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj != Konstante.DayType.PremiumChestCode)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// For an element with a non-zero unlockAtLvl that the level has reached and that is not a
    /// Video type, it can be selected unless it is premium without Konstante.fullGame or paid and
    /// unbought. Any other element, including those with unlockAtLvl 0, needs bought. Example:
    /// unlockAtLvl 2 at level 5, price 50, unbought gives false, and true once bought.
    /// </summary>
    public bool IsCurrentElementSelect()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.magazineLevel 
            && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0 
            && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj != Konstante.DayType.Video)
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

    public bool IsCurrentElementPremium()
    {
        return false;
    }

    /// <summary>
    /// Returns the current element's unlock type so the caller can pick the matching unlock flow.
    /// </summary>
    public Konstante.DayType tipKovcega()
    {
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj;
    }

    /// <summary>
    /// True only for an unbought element whose unlock type is one of the Day5 to Day30 rewards.
    /// </summary>
    public bool IsCurrentElementForDialyBonus()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day5 ||
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day10 ||
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day15 ||
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day20 ||
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day25 ||
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day30)
        {
            if (!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True only for an unbought element with an InstallGame1 or InstallGame2 unlock type.
    /// </summary>
    public bool IsCurrentElementForInstallGame()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.InstallGame1 
            || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.InstallGame2)
        {
            if (!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A video unlock is offered only when the element is unbought and the level has reached it.
    /// </summary>
    public bool IsCurrentElementForVideo()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Video
            && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought
            && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.magazineLevel)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// True for an unbought PremiumChestCode element, whatever the level.
    /// </summary>
    public bool IsCurrentElementForPremiumChestCode()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.PremiumChestCode&& !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// True for an unbought PremiumChes7Days element, whatever the level.
    /// </summary>
    public bool IsCurrentElementForPremiumChest7Days()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.PremiumChes7Days && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The ordinary purchase route: positive price, unbought, level reached, and neither Diamonds
    /// nor Video type, so it never overlaps IsCurrentElementBuyableForDiamonds.
    /// </summary>
    public bool IsCurrentElementBuyable()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought 
            && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.magazineLevel
            && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj != Konstante.DayType.Diamonds
            && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj != Konstante.DayType.Video)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same conditions as IsCurrentElementBuyable but for Diamonds-type elements only.
    /// </summary>
    public bool IsCurrentElementBuyableForDiamonds()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought
            && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.magazineLevel
            && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Diamonds)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Marks the current element bought and then saves seen and bought data to disk through
    /// SetOnEnd.
    /// </summary>
    public void SetCurrentElementBought()
    {
        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought = true;
        SetOnEnd();
    }

    public int getCurrentElementPrice()
    {
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
    }

    public int getCurrentElementUnlockLvl()
    {
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;
    }

    public void UnlockAllUntilLvl(int lvl)
    {
    }

    /// <summary>
    /// Restores seen flags per category. Only true entries are copied, so a false entry leaves the
    /// inspector value in place; positions past the stored array's length are reset to unseen.
    /// </summary>
    public void GetNotSeenObj()
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            bool[] arr = PlayerPrefsX.GetBoolArray("characterSeen" + i, false, catArray[i].elements.Length);

            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                if (j < arr.Length)
                {
                    if (arr[j])
                    {
                        catArray[i].elements[j].seen = arr[j];
                    }
                }
                else
                {
                    catArray[i].elements[j].seen = false;
                }
            }
        }
    }

    /// <summary>
    /// Writes each category's seen flags as a bool array indexed like catArray[i].elements, so
    /// reordering elements shifts which item each stored flag belongs to.
    /// </summary>
    public void SetNotSeenObj()
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            bool[] seen = new bool[catArray[i].elements.Length];

            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                seen[j] = catArray[i].elements[j].seen;
            }

            PlayerPrefsX.SetBoolArray("characterSeen" + i, seen);
        }
    }

    /// <summary>
    /// Writes each category's bought flags under "boughtCharacter" + category index, in element
    /// order.
    /// </summary>
    private void SetBoughtElements()
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            bool[] bought = new bool[catArray[i].elements.Length];

            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                bought[j] = catArray[i].elements[j].bought;
            }

            PlayerPrefsX.SetBoolArray("boughtCharacter" + i, bought);
        }
    }

    /// <summary>
    /// Restores bought flags the same way as seen flags; only true entries are copied, so loading
    /// can never clear a flag already set in the inspector.
    /// </summary>
    private void GetBoughtElements()
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            bool[] arr = PlayerPrefsX.GetBoolArray("boughtCharacter" + i, false, catArray[i].elements.Length);

            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                if (j < arr.Length)
                {
                    if (arr[j])
                    {
                        catArray[i].elements[j].bought = arr[j];
                    }
                }
                else
                {

                }
            }
        }
    }

    void Awake()
    {
    }

    void Start()
    {
        if (FaceBookSoba)
        {
            return;
        }
    }

    /// <summary>
    /// Loads seen and bought before GetActiveData because it ends by refreshing the badge, which
    /// reads both.
    /// </summary>
    void OnEnable()
    {
        if (FaceBookSoba)
        {
            return;
        }

        Debug.Log("****************** on enable dress character Logic *****************");

        GetNotSeenObj();
        GetBoughtElements();
        GetActiveData();
    }

    /// <summary>
    /// Writes seen and bought arrays and then calls PlayerPrefs.Save, which flushes these and any
    /// other pending PlayerPrefs values, such as colours and active indices, to disk.
    /// </summary>
    public void SetOnEnd()
    {
        lastCategoryNext = -1;
        lastCategoryPrev = -1;

        SetNotSeenObj();
        SetBoughtElements();

        PlayerPrefs.Save();
    }

    private void PrintBoolArray(bool[] array)
    {
        string log = string.Empty;

        for (int i = 0; i < array.Length; i++)
            log += " " + array[i].ToString();
    }

    void OnApplicationPause(bool paused)
    {
        if (FaceBookSoba)
        {
            return;
        }
    }

    void OnDisable()
    {
    }

    /// <summary>
    /// Commits an element without previewing it: flags it active under the costume rule, current,
    /// seen and bought, saves to disk, then stores the active indices. The active indices are
    /// written after the save call, so they reach disk at the next save.
    /// </summary>
    public void BuyItem(int kategorija, int element)
    {
        Debug.Log("BuyItem: " + kategorija + " el: " + element);
        SetActiveProp(kategorija, element);
        for (int i = 0; i < catArray[kategorija].elements.Length; i++)
        {
            catArray[kategorija].elements[i].current = false;
        }
        catArray[kategorija].elements[element].current = true;
        catArray[kategorija].elements[element].seen = true;
        catArray[kategorija].elements[element].bought = true;
        SetOnEnd();

        SetActiveDataForCategoryPhotoRoom(kategorija);
    }

    /// <summary>
    /// Does the same PlayerPrefs bookkeeping and cross-category clearing as
    /// SetActiveDataForCategory, but without re-applying any element to the scene.
    /// </summary>
    public void SetActiveDataForCategoryPhotoRoom(int categoryIndex)
    {
        Debug.Log("Zobe SetActiveDataForCategory - kad se kupi nesto ili vec kupljeno: " + categoryIndex);
        if (categoryIndex == 3 || categoryIndex == 4 || categoryIndex == 5 || categoryIndex == 6 || categoryIndex == 7)
        {
            PlayerPrefs.SetInt("characterActive" + 2, 0);
            SetActiveProp(2, 1000);
        }
        else if (categoryIndex == 2)
        {
            PlayerPrefs.SetInt("characterActive" + 3, 0);
            PlayerPrefs.SetInt("characterActive" + 4, 0);
            PlayerPrefs.SetInt("characterActive" + 5, 0);
            PlayerPrefs.SetInt("characterActive" + 6, 0);
            PlayerPrefs.SetInt("characterActive" + 7, 0);

            SetActiveProp(3, 1000);
            SetActiveProp(4, 1000);
            SetActiveProp(5, 1000);
            SetActiveProp(6, 1000);
            SetActiveProp(7, 1000);
        }

        PlayerPrefs.SetInt("characterActive" + categoryIndex, getCurrentElementIndex(categoryIndex));

        if (catArray[categoryIndex].categoryType == Category.Type.OutFits)
        {
            PlayerPrefs.SetInt("colorActiveCharacterC" + categoryIndex + "E" + getCurrentElementIndex(categoryIndex), catArray[categoryIndex].elements[getCurrentElementIndex(categoryIndex)].currentColorIndex);
        }
    }

    /// <summary>
    /// Returns the price of an element addressed by category and index rather than through the
    /// current selection.
    /// </summary>
    public int ReturnPriceForItem(int kategorija, int element)
    {   
        return catArray[kategorija].elements[element].price;
    }

    /// <summary>
    /// Maps the unlock type to a button kind: 1 for Video, 2 for Diamonds, 0 for everything else.
    /// </summary>
    public int ReturnButtonType(int kategorija, int element)
    {
        int a = 0;
        if (catArray[kategorija].elements[element].tipOtklj == Konstante.DayType.Video)
        {
            a = 1;
        }
        else if (catArray[kategorija].elements[element].tipOtklj == Konstante.DayType.Diamonds)
        {
            a = 2;
        }
        else
        {
            a = 0;
        }
        return a;
    }

    // podesi garderobu za svaki od tih itema na fotografiji koja ce biti otvorena u fotosobi

    public void PodesiGarderobuZaFotoSobu(int ociIndex, int krznaIndex, int kostimIndex, int outfitIndex, int naocareIndex, int frizuraIndex, int cipelaIndex)
    {
            // Applies a photo's outfit directly to objects and materials, leaving current, active
            // and saved data untouched; -1 in any slot leaves that part as it is. Glasses are
            // always hidden first, so -1 for naocareIndex ends with no glasses shown.
            for (int i = 0; i < catArray[4].elements.Length; i++)
            {
                for (int j = 0; j < catArray[4].elements[i].partsOfCostumes.Length; j++)
                {
                    catArray[4].elements[i].partsOfCostumes[j].SetActive(false);
                }
            }
            //OCI
            if(ociIndex != -1)
            {
                // Sets only the eye texture; eye objects do not exist in this code.
                eyesMat.mainTexture = Resources.Load(pathToResourcesEyes + catArray[0].elements[ociIndex].materialID) as Texture2D;
            }
            
            //KRZNA
            if (krznaIndex != -1)
            {
                // Uses the same four-material fur swap as the preview path, from the given fur
                // index.
                avatarMatGlava.mainTexture = Resources.Load(pathToResourcesFursGlava + catArray[1].elements[krznaIndex].materialID) as Texture2D;
                avatarMatGlava3.mainTexture = Resources.Load(pathToResourcesFursGlava + catArray[1].elements[krznaIndex].materialID) as Texture2D;
                avatarMatGlava2.SetTexture("_MainTex", Resources.Load(pathToResourcesFursGlava + catArray[1].elements[krznaIndex].materialID) as Texture2D);
                avatarMatTelo.mainTexture = Resources.Load(pathToResourcesFursTelo + catArray[1].elements[krznaIndex].materialID2) as Texture2D;
            }
            //KOSTIM
            if(kostimIndex != -1)
            {
                // A costume index hides categories 3, 6, 7, 2 and 5 and clears the category 6 and
                // 7 textures before showing the costume, whatever costumeSelected says.
                for (int i = 0; i < catArray[3].elements.Length; i++)
                {
                    for (int j = 0; j < catArray[3].elements[i].partsOfCostumes.Length; j++)
                    {
                        catArray[3].elements[i].partsOfCostumes[j].SetActive(false);
                    }
                }
                for (int i = 0; i < catArray[6].elements.Length; i++)
                {
                    for (int j = 0; j < catArray[6].elements[i].partsOfCostumes.Length; j++)
                    {
                        catArray[6].elements[i].partsOfCostumes[j].SetActive(false);
                        if (catArray[6].elements[i].matOgrlice != null)
                        {
                            catArray[6].elements[i].matOgrlice.mainTexture = null;
                        }
                    }
                }
                for (int i = 0; i < catArray[7].elements.Length; i++)
                {
                    for (int j = 0; j < catArray[7].elements[i].partsOfCostumes.Length; j++)
                    {
                        catArray[7].elements[i].partsOfCostumes[j].SetActive(false);
                        if (catArray[7].elements[i].matCipele != null)
                        {
                            catArray[7].elements[i].matCipele.mainTexture = null;
                        }
                    }
                }

                for (int i = 0; i < catArray[2].elements.Length; i++)
                {
                    for (int j = 0; j < catArray[2].elements[i].partsOfCostumes.Length; j++)
                    {
                        catArray[2].elements[i].partsOfCostumes[j].SetActive(false);
                    }
                }
                //FRIZURE
                for (int i = 0; i < catArray[5].elements.Length; i++)
                {
                    for (int j = 0; j < catArray[5].elements[i].partsOfCostumes.Length; j++)
                    {
                        catArray[5].elements[i].partsOfCostumes[j].SetActive(false);
                    }
                }


                for (int i = 0; i < catArray[2].elements[kostimIndex].partsOfCostumes.Length; i++)
                {
                    catArray[2].elements[kostimIndex].partsOfCostumes[i].SetActive(true);
                }

                // The costume is reset to white before its style textures load, as in the costume
                // preview.
                ColorElementToWhite(2, kostimIndex);

                if (catArray[2].elements[kostimIndex].hasDiferentStyles)
                {
                    if (catArray[2].elements[kostimIndex].matHaljina != null)
                    {
                        catArray[2].elements[kostimIndex].matHaljina.mainTexture = Resources.Load(pathToResourcesCostumes + catArray[2].elements[kostimIndex].materialID) as Texture2D;
                    }
                    // za frizuru
                    if (catArray[2].elements[kostimIndex].matFrizura != null)
                    {
                        catArray[2].elements[kostimIndex].matFrizura.mainTexture = Resources.Load(pathToResourcesFrizure + catArray[2].elements[kostimIndex].materialID4) as Texture2D;
                    }
                    // end za frizuru
                    if (catArray[2].elements[kostimIndex].matCipele != null)
                    {
                        catArray[2].elements[kostimIndex].matCipele.mainTexture = Resources.Load(pathToResourcesCipele + catArray[2].elements[kostimIndex].materialID2) as Texture2D;
                    }

                    if (catArray[2].elements[kostimIndex].matMajica != null)
                    {
                        catArray[2].elements[kostimIndex].matMajica.mainTexture = Resources.Load(pathToResourcesOutFits + catArray[2].elements[kostimIndex].materialID3) as Texture2D;
                    }

            }
        }
            //OUTFIT
            if(outfitIndex != -1)
            {
                // An outfit index hides categories 6, 7, 3 and 2, and category 5 only when a hair
                // index is also given; if both a costume and an outfit are given, this pass hides
                // the costume shown above.
                for (int i = 0; i < catArray[6].elements.Length; i++)
                {
                    for (int j = 0; j < catArray[6].elements[i].partsOfCostumes.Length; j++)
                    {
                        catArray[6].elements[i].partsOfCostumes[j].SetActive(false);
                        if (catArray[6].elements[i].matOgrlice != null)
                        {
                            catArray[6].elements[i].matOgrlice.mainTexture = null;
                        }
                    }
                }
                for (int i = 0; i < catArray[7].elements.Length; i++)
                {
                    for (int j = 0; j < catArray[7].elements[i].partsOfCostumes.Length; j++)
                    {
                        catArray[7].elements[i].partsOfCostumes[j].SetActive(false);
                        if (catArray[7].elements[i].matCipele != null)
                        {
                            catArray[7].elements[i].matCipele.mainTexture = null;
                        }
                    }
                }
                for (int i = 0; i < catArray[3].elements.Length; i++)
                {
                    for (int j = 0; j < catArray[3].elements[i].partsOfCostumes.Length; j++)
                    {
                        catArray[3].elements[i].partsOfCostumes[j].SetActive(false);
                    }
                }

                for (int i = 0; i < catArray[2].elements.Length; i++)
                {
                    for (int j = 0; j < catArray[2].elements[i].partsOfCostumes.Length; j++)
                    {
                        catArray[2].elements[i].partsOfCostumes[j].SetActive(false);
                    }
                }
                if (frizuraIndex != -1)
                {
                    for (int i = 0; i < catArray[5].elements.Length; i++)
                    {
                        for (int j = 0; j < catArray[5].elements[i].partsOfCostumes.Length; j++)
                        {
                            catArray[5].elements[i].partsOfCostumes[j].SetActive(false);
                        }
                    }
                }

            // The outfit then gets the same style textures and tint precedence as the outfit
            // preview.
            for (int i = 0; i < catArray[3].elements[outfitIndex].partsOfCostumes.Length; i++)
                {
                    catArray[3].elements[outfitIndex].partsOfCostumes[i].SetActive(true);
                }
                if (catArray[3].elements[outfitIndex].hasDiferentStyles)
                {
                    if (catArray[3].elements[outfitIndex].matHaljina != null)
                    {
                        catArray[3].elements[outfitIndex].matHaljina.mainTexture = Resources.Load(pathToResourcesOutFits + catArray[3].elements[outfitIndex].materialID) as Texture2D;
                    }

                    if (catArray[3].elements[outfitIndex].matCipele != null)
                    {
                        catArray[3].elements[outfitIndex].matCipele.mainTexture = Resources.Load(pathToResourcesCipele + catArray[3].elements[outfitIndex].materialID2) as Texture2D;
                    }

                    if (catArray[3].elements[outfitIndex].matMajica != null)
                    {
                        catArray[3].elements[outfitIndex].matMajica.mainTexture = Resources.Load(pathToResourcesOutFits + catArray[3].elements[outfitIndex].materialID3) as Texture2D;
                    }
                }

                if (catArray[3].elements[outfitIndex].colorable)
                {
                    ColorElement(3, outfitIndex, getCurrentColorIndex(3, outfitIndex));
                }
                else if (catArray[3].elements[outfitIndex].coloredDress)
                {
                    ColorElement(3, outfitIndex, getColorIndexForSpecificDress(3, outfitIndex));
                }
                else
                {
                    ColorElementToWhite(3, outfitIndex);
                }
            }

            //NAOCARE
            if (naocareIndex != -1)
            {
                // Glasses are only switched on here because they were all hidden at the start of
                // the method.
                for (int i = 0; i < catArray[4].elements[naocareIndex].partsOfCostumes.Length; i++)
                {
                    catArray[4].elements[naocareIndex].partsOfCostumes[i].SetActive(true);
                }
            }

            //FRIZURE
            if(frizuraIndex != -1)
            {
                // Every category 5 object is hidden before one is shown; -100 stops after hiding,
                // leaving no element of this category visible.
                for (int i = 0; i < catArray[5].elements.Length; i++)
                {
                    for (int j = 0; j < catArray[5].elements[i].partsOfCostumes.Length; j++)
                    {
                        catArray[5].elements[i].partsOfCostumes[j].SetActive(false);
                    }
                }
                if(frizuraIndex != -100)
                {
                    for (int i = 0; i < catArray[5].elements[frizuraIndex].partsOfCostumes.Length; i++)
                    {
                        catArray[5].elements[frizuraIndex].partsOfCostumes[i].SetActive(true);
                        if (catArray[5].elements[frizuraIndex].matFrizura != null)
                        {
                            // Indices 2 and 20 load the fixed texture names below instead of the
                            // element's materialID4.
                            if (frizuraIndex == 2)
                            {
                                string actualPath = "Black and white gear hair";
                                catArray[5].elements[frizuraIndex].matFrizura.mainTexture = Resources.Load(pathToResourcesFrizure + actualPath) as Texture2D;
                            }
                            else if (frizuraIndex == 20)
                            {
                                string actualPath = "Bridal set hair";
                                catArray[5].elements[frizuraIndex].matFrizura.mainTexture = Resources.Load(pathToResourcesFrizure + actualPath) as Texture2D;
                            }
                            else
                            {
                                catArray[5].elements[frizuraIndex].matFrizura.mainTexture = Resources.Load(pathToResourcesFrizure + catArray[5].elements[frizuraIndex].materialID4) as Texture2D;
                            }

                        }
                    }
                }
                
            }
            
            //CIPELE
            if (cipelaIndex != -1 && kostimIndex == -1)
            {
                // Applied only when no costume index is given, so with a costume the category 7
                // objects stay as the costume pass left them.
                for (int i = 0; i < catArray[7].elements.Length; i++)
                {
                    for (int j = 0; j < catArray[7].elements[i].partsOfCostumes.Length; j++)
                    {
                        catArray[7].elements[i].partsOfCostumes[j].SetActive(false);
                        if (catArray[7].elements[i].matCipele != null)
                        {
                            catArray[7].elements[i].matCipele.mainTexture = null;
                        }
                    }
                }

                // Clears every category 7 texture first, then shows the chosen element and loads
                // its materialID2 into its matCipele once per part.
                for (int i = 0; i < catArray[7].elements[cipelaIndex].partsOfCostumes.Length; i++)
                {
                    Debug.Log("Palim Cipele: ind: " + cipelaIndex + "_" + catArray[7].elements[cipelaIndex].partsOfCostumes[i].name);
                    catArray[7].elements[cipelaIndex].partsOfCostumes[i].SetActive(true);
                    if (catArray[7].elements[cipelaIndex].matCipele != null)
                    {
                        catArray[7].elements[cipelaIndex].matCipele.mainTexture = Resources.Load(pathToResourcesCipele + catArray[7].elements[cipelaIndex].materialID2) as Texture2D;
                    }
                }
            }
    }

    public enum TipModela
    {
        VelikiModel,
        MaliModel

    }

    public enum TipSobeZaDressUp
    {
        DressUp,
        Dnevna,
        Kuhinja,
        Kupatilo,
        Spavaca,
        SminkanjeSoba

    }
}
