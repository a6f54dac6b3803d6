using UnityEngine;
using UnityEngine.UI;

// Skrol po stranama: svako dete sadrzaja ScrollRect-a je jedna strana. NextScreen/PreviousScreen
// menjaju stranu, a sadrzaj klizi dok ta strana ne stane na mesto prve.
public class ScrollSnapRect : MonoBehaviour {

	// Pocetna strana se postavlja samo prvi put u igri; posle ucitavanja sacuvane igre se vraca na false
	public static bool neRadiPrviPut = false;

	public ScrollRect scrollRect;
	public int pocetnaStrana;
	public float brzina = 10f;

	int trenutnaStrana;
	Vector2 cilj;

	void OnEnable()
	{
		if (!neRadiPrviPut)
		{
			neRadiPrviPut = true;
			trenutnaStrana = pocetnaStrana;
		}
		PodesiCilj();
	}

	void Update()
	{
		scrollRect.content.anchoredPosition = Vector2.Lerp(scrollRect.content.anchoredPosition, cilj, brzina * Time.deltaTime);
	}

	void PodesiCilj()
	{
		RectTransform sadrzaj = scrollRect.content;
		cilj = new Vector2(sadrzaj.GetChild(0).localPosition.x - sadrzaj.GetChild(trenutnaStrana).localPosition.x, sadrzaj.anchoredPosition.y);
	}

	public void NextScreen()
	{
		if (trenutnaStrana < scrollRect.content.childCount - 1)
		{
			trenutnaStrana++;
			PodesiCilj();
		}
	}

	public void PreviousScreen()
	{
		if (trenutnaStrana > 0)
		{
			trenutnaStrana--;
			PodesiCilj();
		}
	}

	// Strana -1 (nema je) ostavlja trenutnu; izabrana strana zamenjuje i pocetnu
	public void IdiNaStranu(int strana)
	{
		if (strana < 0) return;
		neRadiPrviPut = true;
		trenutnaStrana = strana;
		PodesiCilj();
	}

	public int ReturnPageIndex()
	{
		return trenutnaStrana;
	}
}
