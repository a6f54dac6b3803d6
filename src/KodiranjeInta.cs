/*
 * Packs six small integers into one int as mixed-radix digits, then unpacks them again and logs
 * the results. Kodiranje multiplies by each following entry of maksimumi and adds the next value.
 * VratiNazad reverses this with remainders and divisions by the same bases in reverse order. The
 * round trip holds only while every value from index 1 onward is below its base.
 */
using UnityEngine;
using UnityEngine.UI;

public class KodiranjeInta : MonoBehaviour {

   private int[] trenutneVrednosti ={14,7,1,19,12, 16};

    /// <summary>
    /// The product 15·8·26·20·13·19 = 15412800 bounds the packed value, which fits in an int.
    /// </summary>
    private int[] maksimumi = {15,8,26,20,13,19}; // maksimalno omj inta planiramo da vratimo

    // Use this for initialization
    void Start () {
        Kodiranje(trenutneVrednosti[0]);
	}
	
	private int Kodiranje( int pocetna)
    {
        int finalnaBrojka = pocetna;

        // Trace with the shown values: 14 → 119 → 3095 → 61919 → 804959 → 15294237.
        for(int i = 1; i < 6;i++)
        {
            finalnaBrojka = finalnaBrojka* maksimumi[i ] + trenutneVrednosti [i];
        }
         
        Debug.Log("Proizvod: " + finalnaBrojka);

        VratiNazad(finalnaBrojka);
        return finalnaBrojka;
    }

    private void VratiNazad(int finalnaBrojka)
    {
        int finalnaBrojka1,finalnaBrojka2,finalnaBrojka3,finalnaBrojka4,finalnaBrojka5,finalnaBrojka6;

        // Peeling off from the last base: 15294237 % 19 = 16, then 804959 % 13 = 12, 61919 % 20 =
        // 19, 3095 % 26 = 1, 119 % 8 = 7, and 14 % 15 = 14, which returns the values in reverse
        // order.
        finalnaBrojka1 = finalnaBrojka % 19;
        finalnaBrojka2 = finalnaBrojka / 19;

        finalnaBrojka3 = finalnaBrojka2 % 13;
        finalnaBrojka4 = finalnaBrojka2 / 13;

        finalnaBrojka5 = finalnaBrojka4 % 20;
        finalnaBrojka6 = finalnaBrojka4 / 20;

        int finalnaBrojka7, finalnaBrojka8, finalnaBrojka9, finalnaBrojka10, finalnaBrojka11;
        finalnaBrojka7 = finalnaBrojka6 % 26;
        finalnaBrojka8 = finalnaBrojka6 / 26;

        finalnaBrojka9 = finalnaBrojka8 % 8;
        finalnaBrojka10 = finalnaBrojka8 / 8;

        finalnaBrojka11 = finalnaBrojka10 % 15;

        // The logs print the unpacked values from last to first.
        Debug.Log("finalnaBrojka:" + finalnaBrojka1);
        Debug.Log("finalnaBrojka2:" + finalnaBrojka3);
        Debug.Log("finalnaBrojka3:" + finalnaBrojka5);
        Debug.Log("finalnaBrojka4:" + finalnaBrojka7);
        Debug.Log("finalnaBrojka4:" + finalnaBrojka9);
        Debug.Log("finalnaBrojka4:" + finalnaBrojka11);

    }
}
