/*
 * Keeps a static reference to itself for the brushing controller, and reports brushing done only
 * when none of its food objects is active.
 */
using UnityEngine;

public class KontrolaStrokeNaZubima : MonoBehaviour {

    public GameObject[] komadiciHrane;
    public static KontrolaStrokeNaZubima _instanca;
    /// <summary>
    /// Assigned in the constructor, so _instanca holds the most recently constructed component.
    /// </summary>
    public KontrolaStrokeNaZubima()
    {
        _instanca = this;
    }

    public void PodesiKomadiceHrane(bool stanje)
    {
        for(int i = 0; i < komadiciHrane.Length; i++)
        {
            komadiciHrane[i].SetActive(stanje);
        }
    }
	
	//kad se zavrsi pranje onda vraca true u suprotnom vraca false
	public bool ZavrsioPranje()
    {
        int brojac = 0;
        for(int i = 0; i < komadiciHrane.Length; i++)
        {
            if (komadiciHrane[i].activeSelf) brojac++;
        }
        if (brojac == 0) return true;
        return false;
    }

}
