/*
 * Builds the level-up popup for the current Konstante.level and pays out its reward. SetLevelUp
 * gathers the items that unlock at that level from the four room decor controllers and the food
 * shop. It fills one popup slot per item with its icon and localized name, starts a timed sound
 * sequence sized to what is shown, and adds the level's coins and diamonds through CoinsKontroler.
 * The reward tables are read by level and capped at their last entry. A separate count of unseen
 * items from the rooms and the character feeds the new-stuff badge.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ItemsControllScript : MonoBehaviour {
	public DecorDnevna livingControll;
	public DecorKuhinja kitchenControll;
	public DecorKupatilo bathroomControll;
	public DecorSpavaca bedroomControll;
	public FoodShop foodShopControll;
	public DressCharacter characterControll;
	public CoinsKontroler kontrolaNovcica;
	public DressUpLocalization dressLocalization;
	public xmlParserKojiVracaTekst xmlparser;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	/// <summary>
	/// Both tables are indexed by level minus 1 for levels 1 to 30; later levels get the last
	/// value. Example: level 4 gives 150 coins and 4 diamonds, and level 35 gives 1450 coins and 20
	/// diamonds.
	/// </summary>
	private int[] brojKoinaPolevelu = {50,50,100,150,200,250,300,350,400,450,500,550,600,650,700,750,800,850,900,950
		,1000,1050,1100,1150,1200,1250,1300,1350,1400,1450};
	private int[] brojDijamanataPolevelu = {1,2,2,4,4,4,6,6,6,8,8,8,10,10,10,12,12,12,14,14,14,16,16,16,18,18,18,20,20,20};

	[Header( "Level Up")]
	public GameObject[] levelUpItem;
	public Text levelNumber;
	public Text brojKoina1LevelUp;
	public Text brojDijamanata1LevelUp;
	public GameObject Reward3HolderVideo;

	private int pomIndex = 2;
	public GameObject magazinNotif;
	void Start () {
	}

	/// <summary>
	/// Concatenates in a fixed order (livingControll, kitchenControll, bathroomControll,
	/// bedroomControll, foodShopControll). That order decides which popup slot each item lands in.
	/// </summary>
	List<LevelElement> CheckAllElementsOnLevel(int level)
	{
		 List<LevelElement> d1elem = new List<LevelElement>();
	
		List<LevelElement> d2elem = new List<LevelElement>();
		List<LevelElement> d3elem = new List<LevelElement>();
		List<LevelElement> d4elem = new List<LevelElement>();
		List<LevelElement> d5elem = new List<LevelElement>();
	 
		d1elem = livingControll.ReturnElementsOnLevel (level);
		d2elem = kitchenControll.ReturnElementsOnLevel (level);
		d3elem = bathroomControll.ReturnElementsOnLevel (level);
		d4elem = bedroomControll.ReturnElementsOnLevel (level);
		d5elem = foodShopControll.ReturnElementsOnLevel (level);

		List<LevelElement> AllKostimi = new List<LevelElement>();
		
		
		AllKostimi.AddRange (d1elem);
		AllKostimi.AddRange (d2elem);
		AllKostimi.AddRange (d3elem);
		AllKostimi.AddRange (d4elem);
		AllKostimi.AddRange (d5elem);
		return AllKostimi;
	}
	
	public int DodajKoine(int level)
	{
        if (level <= brojKoinaPolevelu.Length)
        {
            return brojKoinaPolevelu[level - 1];
        }

		return brojKoinaPolevelu [brojKoinaPolevelu.Length-1];
		}
	
	public int DodajDijamente(int level)
	{
        if (level <= brojDijamanataPolevelu.Length)
        {
            return brojDijamanataPolevelu[level - 1];
        }

        return brojDijamanataPolevelu[brojDijamanataPolevelu.Length - 1];
	}

	public int ReturnCoinsForLevel()
	{
		return DodajKoine(Konstante.level );
	}
	public void SetLevelUp()
	{
		List<LevelElement> kostimi = new List<LevelElement>();
		kostimi = CheckAllElementsOnLevel (Konstante.level);
		levelNumber.text = Konstante.level.ToString ();
		
		// All slots are hidden first, so slots left over from an earlier level-up with more items
		// do not stay visible.
		for (int i =0; i<levelUpItem.Length; i++) {
						levelUpItem [i].SetActive (false);
				}

		// Item i goes into slot i, so levelUpItem needs at least as many slots as items unlock at
		// any one level.
		for (int i = 0; i < kostimi.Count; i++) {
			levelUpItem [i].SetActive (true);
			int r =ChangeTypeToIconIndex( kostimi[i].typeOfElement);
			string elementName;
			// Food names come from the XML text parser and every other type from the dress-up
			// localization, both looked up by nameOfElementIndex.
			if(kostimi[i].typeOfElement == TypeOfDressElement.Food)
			{
				elementName = xmlparser.VratiMiTekstInterfejs(kostimi[i].nameOfElementIndex);
			}
			else{
				elementName = dressLocalization.VratiMiTekst (kostimi [i].nameOfElementIndex);
			}
			levelUpItem[i].GetComponent<ElementsToUnlockInterface>().SetElement(r,elementName);
		}
		// The sound count is the item count plus one, plus one more when the video reward holder
		// is shown. Example: 2 items with video gives 4.
		int kolikoImaZvuka = kostimi.Count +1 ;
		if (Konstante.imaVideoReklame) {
			kolikoImaZvuka++;
			Reward3HolderVideo.SetActive (true);
		} else {
			Reward3HolderVideo.SetActive (false);
		}
		// Started by name, so it can also be stopped by name with StopCoroutine.
		StartCoroutine ("PustiZvukeLevelUp",kolikoImaZvuka);

		int brojDijamanata = DodajDijamente (Konstante.level);
		int brojKoina = DodajKoine (Konstante.level);

		kontrolaNovcica.PovecajBrojDijamanata (brojDijamanata);
		brojDijamanata1LevelUp.text = "+ " + brojDijamanata;
		kontrolaNovcica.PovecajBrojKoina (brojKoina);
		brojKoina1LevelUp.text = "+ " + brojKoina;
	}

	/// <summary>
	/// A count of 1 plays two sounds 2.3 s apart. A count of 2 plays three sounds, with the longer
	/// 2.3 s gap only when video ads are on. Any higher count plays the same four sounds one second
	/// apart, so counts of 3 and 6 sound the same.
	/// </summary>
	IEnumerator PustiZvukeLevelUp(int kolikoImaZvuka)
	{
		if(kolikoImaZvuka == 1)
		{
			
			yield return new WaitForSeconds (0.4f);
			KontrolaZvuka.kontrolaZvuka.PustiZvuk (6);
			yield return new WaitForSeconds (2.3f);
			KontrolaZvuka.kontrolaZvuka.PustiZvuk (108);
			yield return new WaitForSeconds (1f);
		}
		else if(kolikoImaZvuka == 2)
		{
			if(Konstante.imaVideoReklame){
			yield return new WaitForSeconds (0.4f);
			KontrolaZvuka.kontrolaZvuka.PustiZvuk (6);
			yield return new WaitForSeconds (2.3f);
			KontrolaZvuka.kontrolaZvuka.PustiZvuk (108);
			yield return new WaitForSeconds (1f);
				KontrolaZvuka.kontrolaZvuka.PustiZvuk (109);
			yield return new WaitForSeconds (1f);
			}
			else{
				yield return new WaitForSeconds (0.4f);
				KontrolaZvuka.kontrolaZvuka.PustiZvuk (6);
				yield return new WaitForSeconds (1f);
				KontrolaZvuka.kontrolaZvuka.PustiZvuk (108);
				yield return new WaitForSeconds (1f);
				KontrolaZvuka.kontrolaZvuka.PustiZvuk (109);
				yield return new WaitForSeconds (1f);
			}
		}
		else 
		{
			yield return new WaitForSeconds (0.4f);
			KontrolaZvuka.kontrolaZvuka.PustiZvuk (6);
			yield return new WaitForSeconds (1f);
			KontrolaZvuka.kontrolaZvuka.PustiZvuk (108);
			yield return new WaitForSeconds (1f);
			KontrolaZvuka.kontrolaZvuka.PustiZvuk (109);
			yield return new WaitForSeconds (1f);
			KontrolaZvuka.kontrolaZvuka.PustiZvuk (110);
			yield return new WaitForSeconds (1f);
		}
	}

		
	public void UnlockBoughtItems(Konstante.DayType kojiTip)
	{
		
	}
	public void UnlockAllItems()
	{
		Debug.Log ("Pozvao UnlockAllItems");
	}
	public void LockAllItems()
	{
		Debug.Log ("Pozvao LockAllItems");
	}
	public void ResetDressUpState()
	{
		characterControll.GetActiveData ();
	}

		/// <summary>
		/// The badge total is one if magazinNotif is showing, plus the new elements from the four
		/// rooms and the character. The food shop is not counted. The total is passed to Binder as
		/// text.
		/// </summary>
		void PrebrojNevidjeneStvari()
	{
		int brojNovihStvari = 0;
		if(magazinNotif.activeInHierarchy)
		{
			brojNovihStvari++;
		}
		brojNovihStvari += livingControll.CountNewElements ();
		brojNovihStvari += kitchenControll.CountNewElements ();
		brojNovihStvari += bathroomControll.CountNewElements ();
		brojNovihStvari += bedroomControll.CountNewElements ();
		brojNovihStvari += characterControll.CountNewElements ();
		
		Debug.Log("UKUPNO NOVIH ELEMENATA: "+brojNovihStvari);
		Binder.PodesiBadgeNewStuff(brojNovihStvari.ToString());
	}
	void OnApplicationPause(bool paused)
	{
	}

	/// <summary>
	/// Must match the icon order in ElementsToUnlockInterface.icons: Food uses icon 1, and
	/// RoomDecor and every other type use icon 0.
	/// </summary>
	int ChangeTypeToIconIndex(TypeOfDressElement type)
	{
		switch(type)
		{
			case TypeOfDressElement.RoomDecor:
				return 0;
			case TypeOfDressElement.Food:
				return 1;
			default:
				return 0;
		}
	}


}
