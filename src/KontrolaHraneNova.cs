using UnityEngine;

// Tanjiri u kuhinji. Na svakom tanjiru je jedna vrsta hrane iz frizidera: prva namirnica te vrste koje ima
// na stanju (kolicine koje FoodShop cuva u "kolicinaNamirnica<Vrsta>"), a kad te vrste nema, tanjir "Prazno".
// Strelice pomeraju vrste po tanjirima, a PojeoHranu skida jednu namirnicu sa stanja.
public class KontrolaHraneNova : MonoBehaviour {

	public Transform[] tanjiri;
	public GameObject[] prazniTanjiri;
	// Svi objekti hrane, imenovani kao sto ih KuhinjaSoba cita: HranaDrinks0, HranaFast3, HranaPotions1...
	public Transform holderHrane;

	string[] vrsteHrane = { "HranaDrinks", "HranaFast", "HranaFruits", "HranaMeals", "HranaSweet", "HranaVeggies", "HranaPotions" };
	string[] kljucevi = { "kolicinaNamirnicaDrinks", "kolicinaNamirnicaFastFood", "kolicinaNamirnicaFruits", "kolicinaNamirnicaMeals", "kolicinaNamirnicaSweets", "kolicinaNamirnicaVeggies", "kolicinaNamirnicaPotions" };
	int prvaVrsta;

	void OnEnable()
	{
		PrikaziHranu();
	}

	int[] Kolicine(int vrsta)
	{
		return PlayerPrefsX.GetIntArray(kljucevi[vrsta], 0, vrsta == 6 ? 3 : 8);
	}

	void PrikaziHranu()
	{
		for (int i = 0; i < holderHrane.childCount; i++)
		{
			holderHrane.GetChild(i).gameObject.SetActive(false);
		}

		for (int t = 0; t < tanjiri.Length; t++)
		{
			int vrsta = (prvaVrsta + t) % vrsteHrane.Length;
			int redniBroj = System.Array.FindIndex(Kolicine(vrsta), kolicina => kolicina > 0);

			prazniTanjiri[t].SetActive(redniBroj == -1);
			if (redniBroj != -1)
			{
				Transform hrana = holderHrane.Find(vrsteHrane[vrsta] + redniBroj);
				hrana.position = tanjiri[t].position;
				hrana.GetChild(1).gameObject.SetActive(true);
				hrana.gameObject.SetActive(true);
			}
		}
	}

	public void StrelicaLevo()
	{
		prvaVrsta = (prvaVrsta + vrsteHrane.Length - 1) % vrsteHrane.Length;
		PrikaziHranu();
	}

	public void StrelicaDesno()
	{
		prvaVrsta = (prvaVrsta + 1) % vrsteHrane.Length;
		PrikaziHranu();
	}

	public void PojeoHranu(string ime)
	{
		for (int i = 0; i < vrsteHrane.Length; i++)
		{
			if (ime.StartsWith(vrsteHrane[i]))
			{
				int[] kolicine = Kolicine(i);
				kolicine[int.Parse(ime.Substring(vrsteHrane[i].Length))]--;
				PlayerPrefsX.SetIntArray(kljucevi[i], kolicine);
			}
		}
		PrikaziHranu();
	}
}
