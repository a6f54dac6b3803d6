/*
 * Plays the interface sound at index kojiZvuk or kojiZvukPokupljen, both 17 by default, through
 * two public methods. When enabled, it also plays kojiZvuk if DailyBonusEkran is set.
 */
using UnityEngine;

public class zvukZaNovcice : MonoBehaviour {

	public bool DailyBonusEkran;

	public int kojiZvuk = 17;
	public int kojiZvukPokupljen = 17;

	public void ZvukZaNovcic () {
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(kojiZvuk);
	}

	public void ZvukZaNovcicPokupljen()
	{
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(kojiZvukPokupljen);
	}

	void OnEnable()
	{
		if(DailyBonusEkran)
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(kojiZvuk);
		}


	}
}
