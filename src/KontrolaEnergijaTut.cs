/*
 * Tracks four room meters plus a teeth-cleanliness bonus as integers, and eases each room button's
 * progress bar toward them every frame. Tutorial steps are chained through coroutines. Petting
 * fills the living-room meter, then empties the kitchen meter and unlocks the kitchen button.
 * Eating fills the kitchen, and later flags dirty teeth and unlocks the bathroom; brushing and
 * sleeping fill the rest. The Proveri methods turn meter values into the shared Konstante flags,
 * and the bathroom bar always shows room energy plus tooth cleanliness.
 */
using UnityEngine;
using System.Collections;

public class KontrolaEnergijaTut : MonoBehaviour {
    #region PRATIMO
    public KontrolaProtokaKrozEkraneTut otvoriSobu;

    private int energijaDnevnaSoba = 100;
    private int energijaKuhinjaSoba = 100;
    private int energijaKupatiloSoba = 20;
    private int energijaSpavacaSoba = 100;
    private int trenutnaVrednostCistoceZuba = 25;

    public DugmeSoba dnevnaDugme;
    public DugmeSoba kuhinjaDugme;
    public DugmeSoba kupatiloDugme;
    public DugmeSoba spavacaDugme;

    private bool palimIgru = true;
    #endregion

    /// <summary>
    /// Displayed values start at -1 so they differ from every target and the first Update starts
    /// easing. For example, the living room eases from -1 toward 10 as -1 + 0.1 * 11 = 0.1 on the
    /// first frame, so the bar briefly drops below what Awake pushed before it climbs.
    /// </summary>
    private float trenutnaVrednostDnevna = -1f;
    private float trenutnaVrednostKuhinja = -1f;
    private float trenutnaVrednostKupatilo = -1f;
    private float trenutnaVrednostSpavaca = -1f;

    /// <summary>
    /// Fraction of the remaining gap closed per frame, so each frame leaves 90% of the gap and
    /// easing speed depends on frame rate.
    /// </summary>
    private float brzinaLerpa = 0.1f;
    private bool poceoMazenje;

    private void Awake()
    {
        // Awake overrides the field initializers so every meter starts nearly empty, and it pushes
        // these values straight to the buttons before Update's easing takes over.
        energijaDnevnaSoba = 10;
        energijaKuhinjaSoba = 10;
        energijaKupatiloSoba = 10;
        energijaSpavacaSoba = 10;
        trenutnaVrednostCistoceZuba = 0;

        dnevnaDugme.PodesiProgress(energijaDnevnaSoba);
        kuhinjaDugme.PodesiProgress(energijaKuhinjaSoba);
        kupatiloDugme.PodesiProgress(energijaKupatiloSoba+trenutnaVrednostCistoceZuba);
        spavacaDugme.PodesiProgress(energijaSpavacaSoba);
    }

    private void Start()
	{
		Konstante.gladanJe = false;
		Konstante.prljavJe = false;
		Konstante.umoranJe = false;
		Konstante.prljaviZubi = false;

		palimIgru = false;
	}

    public void Mazenje()
    {
        // The flag is never cleared, so petting runs its fill only once for the lifetime of this
        // component.
        if (!poceoMazenje)
        {
            poceoMazenje = true;
            StartCoroutine("DodajEnergijuDnevnaza3sec");
        }
    }

	IEnumerator DodajEnergijuDnevnaza3sec()
	{
		// Starting from 10, razlika is 90 and integer 90 / 4 = 22, so four steps 0.5 s apart give
		// 32, 54, 76 and 98; the assignment after the loop covers the lost remainder.
		int razlika = 100 - energijaDnevnaSoba;
		for (int i = 0; i < 4; i++)
		{
            energijaDnevnaSoba += (razlika/4);
			ProveriEnergijuDnevna();
			yield return new WaitForSeconds(0.5f);
		}

       

        energijaDnevnaSoba = 100;
        ProveriEnergijuDnevna();
        yield return new WaitForSeconds(2.5f);

        // Dropping the kitchen to 0 makes ProveriEnergijuKuhinja raise gladanJe, which moves the
        // tutorial on to feeding.
        energijaKuhinjaSoba = 0;
		ProveriEnergijuKuhinja();
		otvoriSobu.UpaliDugmeKuhinja();
	}

	public void PrekinioMazenje()
	{
		// Stopping by name works because the coroutine was started by name. The end state matches
		// the coroutine's own ending, so an interrupted pet still unlocks the kitchen.
		StopCoroutine("DodajEnergijuDnevnaza3sec");
        energijaDnevnaSoba = 100;
		ProveriEnergijuDnevna();
		energijaKuhinjaSoba = 0;
		ProveriEnergijuKuhinja();
		otvoriSobu.UpaliDugmeKuhinja();
	}

	public float VratiEnergijuDnevna()
	{
		return energijaDnevnaSoba;
	}


	public void PojeoHranuTut()
	{
		StartCoroutine("DodajEnergijuKuhinjaza1sec");
	}

	IEnumerator DodajEnergijuKuhinjaza1sec()
	{
		int razlika = 100 - energijaKuhinjaSoba;	
		// The delays pace the tutorial: the meter fills 1.5 s after eating, and 4.5 s later dirty
		// teeth are flagged and the bathroom is unlocked.
		yield return new WaitForSeconds(1.5f);
		energijaKuhinjaSoba = 100;
		ProveriEnergijuKuhinja();
		yield return new WaitForSeconds(4.5f);
        Konstante.prljaviZubi = true;
        otvoriSobu.UpaliDugmeKupatilo();
    }

	#region PISKIO

	public void Pishkio()
	{
		StartCoroutine("PovecavajPostpeneo");
	}

	IEnumerator PovecavajPostpeneo()
	{
		// Starting from 10, each step adds 90 / 5 = 18 once per second, reaching 82 after four
		// steps; the meter then jumps straight to 100.
		int razlika = 100 - energijaKupatiloSoba;
		for (int i = 0; i < 4; i++)
		{
			energijaKupatiloSoba += (razlika/5);
			ProveriEnergijuKupatilo();
			yield return new WaitForSeconds(1f);
		}
		
		energijaKupatiloSoba = 100;
		ProveriEnergijuKupatilo();
	}
	#endregion
	public void VratioSeIzPranjeZuba()
	{
		// Together with OpraniZubi this sets the bathroom bar's target to 100 + 25 = 125.
		energijaKupatiloSoba = 100;
		ProveriEnergijuKupatilo();
		OpraniZubi();
	}

	#region SPAVANJE
	public void SpavaTut()
	{
		energijaSpavacaSoba = 100;
		ProveriEnergijuSpavanje();
	}
	
	#endregion
	#region OBICNE
	void ProveriEnergijuDnevna()
	{
		// Below 10 the flag is raised, otherwise it is cleared; the kitchen and sleep checks
		// follow the same rule.
		if (energijaDnevnaSoba < 10)
		{
			Konstante.smorenJe = true;
		}
		else
		{
			Konstante.smorenJe = false;
		}
	}

	void ProveriEnergijuKuhinja()
	{

		if (energijaKuhinjaSoba < 10)
		{
			Konstante.gladanJe = true;
		}
		else
		{
			Konstante.gladanJe = false;
		}
	}

	void ProveriEnergijuKupatilo()
	{
		if (energijaKupatiloSoba < 5)
		{
		}
		if (energijaKupatiloSoba < 30)
		{
			if (PlayerPrefs.HasKey("Pisa"))
			{
			}
		}
		else
		{
		}
	}

	void ProveriEnergijuSpavanje()
	{
		if (energijaSpavacaSoba < 10)
		{
			Konstante.umoranJe = true;
		}
		else
		{
			Konstante.umoranJe = false;
		}
	}

	void ProveriEnergijuCistoceZuba()
	{
		if (trenutnaVrednostCistoceZuba < 5)
		{
		}
		Debug.Log("Vrednost Cistoce Zuba " + trenutnaVrednostCistoceZuba);
	}

	void ProveriDnevnuSobu()
	{

	}
	void ProveriKuhinju()
	{

	}
	void ProveriKupatilo()
	{

	}
	void ProveriSpavacu()
	{

	}
	void ProveriCistocu()
	{

	}
	void ProveriCistocuZuba()
	{

	}

	void Tajmer()
	{

	}

	void SmanjiDnevnuZa1()
	{
		if (energijaDnevnaSoba > 0)
		{
			energijaDnevnaSoba--;
		}
		ProveriEnergijuDnevna();
	}

	void PovecajDnevnuZa1()
	{
		if (energijaDnevnaSoba < 100)
		{
			energijaDnevnaSoba+=3;
		}
		if (energijaDnevnaSoba >= 100)
		{
			energijaDnevnaSoba = 100;
		}
		ProveriEnergijuDnevna();
	}

	void SmanjiKuhinjuZa1()
	{
		if (energijaKuhinjaSoba > 0)
		{
			energijaKuhinjaSoba--;
		}
		ProveriEnergijuKuhinja();
	}

	void SmanjiSpavacuZa1()
	{
		if (energijaSpavacaSoba > 0)
		{
			energijaSpavacaSoba--;
		}
		ProveriEnergijuSpavanje();
	}

	void PovecajSpavacuZa1()
	{
		if (energijaSpavacaSoba < 100)
		{
			energijaSpavacaSoba++;
		}
		ProveriEnergijuSpavanje();
	}

	#endregion

	private void Update()
	{
		// Keyboard shortcuts add 5 to a meter through the clamped Dodaj methods.
		if (Input.GetKeyUp(KeyCode.A))
		{
			DodajEnergijuDnevna(5);
		}
		if (Input.GetKeyUp(KeyCode.L))
		{
		}
		if (Input.GetKeyUp(KeyCode.S))
		{
			DodajEnergijuKuhinja(5);
		}
		if (Input.GetKeyUp(KeyCode.D))
		{
		}
		if (Input.GetKeyUp(KeyCode.F))
		{
			DodajEnergijuSpavanje(5);
		}


		// Each bar eases only while it is more than 0.01 from its target, so PodesiProgress stops
		// being called once the bar has settled.
		if (Mathf.Abs(trenutnaVrednostDnevna - energijaDnevnaSoba) > 0.01f)
		{
			trenutnaVrednostDnevna = Mathf.Lerp(trenutnaVrednostDnevna, energijaDnevnaSoba, brzinaLerpa);
			dnevnaDugme.PodesiProgress(trenutnaVrednostDnevna);
		}

		if (Mathf.Abs(trenutnaVrednostKuhinja - energijaKuhinjaSoba) > 0.01f)
		{
			trenutnaVrednostKuhinja = Mathf.Lerp(trenutnaVrednostKuhinja, energijaKuhinjaSoba, brzinaLerpa);
			kuhinjaDugme.PodesiProgress(trenutnaVrednostKuhinja);
		}

		// The bathroom bar's target is the sum of two values, so clean teeth can push it past 100.
		if (Mathf.Abs(trenutnaVrednostKupatilo - (energijaKupatiloSoba+trenutnaVrednostCistoceZuba)) > 0.01f)
		{
			trenutnaVrednostKupatilo = Mathf.Lerp(trenutnaVrednostKupatilo, energijaKupatiloSoba+trenutnaVrednostCistoceZuba, brzinaLerpa);
			kupatiloDugme.PodesiProgress(trenutnaVrednostKupatilo);
		}

		if (Mathf.Abs(trenutnaVrednostSpavaca - energijaSpavacaSoba) > 0.01f)
		{
			trenutnaVrednostSpavaca = Mathf.Lerp(trenutnaVrednostSpavaca, energijaSpavacaSoba, brzinaLerpa);
			spavacaDugme.PodesiProgress(trenutnaVrednostSpavaca);
		}
	}

	#region OSTALO
	public void DodajEnergijuDnevna(int en)
	{
		// Only the upper bound is clamped here.
		energijaDnevnaSoba += en;
		if (energijaDnevnaSoba > 100)
		{
			energijaDnevnaSoba = 100;
		}
		ProveriEnergijuDnevna();
	}

	public void DodajEnergijuKuhinja(int en)
	{
		energijaKuhinjaSoba += en;
		if (energijaKuhinjaSoba > 100)
		{
			energijaKuhinjaSoba = 100;
		}
		ProveriEnergijuKuhinja();
	}

	public void OpraniZubi()
	{
		// Resetting the displayed sleep value to 0 makes the sleep bar drop and glide back up to
		// the unchanged sleep energy. umoranJe is set directly, not through
		// ProveriEnergijuSpavanje.
		trenutnaVrednostCistoceZuba = 25;
		Konstante.prljaviZubi = false;
		Konstante.umoranJe = true;
		trenutnaVrednostSpavaca = 0;
		
	}
	public void DodajEnergijuSpavanje(int en)
	{
		Debug.Log("dodaje " + en);
		energijaSpavacaSoba += en;
		if (energijaSpavacaSoba > 100)
		{
			energijaSpavacaSoba = 100;
		}
		ProveriEnergijuSpavanje();
	}

	public void SmanjiEnergijuSpavanje(int en)
	{
		// Clamped at 0 from below.
		energijaSpavacaSoba -= en;
		if (energijaSpavacaSoba < 0)
		{
			energijaSpavacaSoba = 0;
		}
		ProveriEnergijuSpavanje();
	}

	public void PopioPotionEnergijaSpavanje()
	{
		energijaSpavacaSoba = 100;
		ProveriEnergijuSpavanje();
	}

	public void PopioPotionHungry()
	{
		energijaKuhinjaSoba = 100;
		ProveriEnergijuKuhinja();
	}
	#endregion
}
