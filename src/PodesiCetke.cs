/*
 * Rotates a carousel of brushes. stanje is an offset, and each brush in cetke gets its index plus
 * that offset, wrapped by this object's child count. The arrow methods step the offset by one with
 * wrap-around, and Start applies offset zero.
 */
using UnityEngine;

public class PodesiCetke : MonoBehaviour 
{
    public bool senkaJeHolder;
    public bool rumeniloJeHolder;
    public bool ruzJeHolder;
        
    // Use this for initialization

	void Start () 
    {
            PodesiStanja(0);
	}	

    public void PomeriSveDesno()
    {

        int stateIzracunavanje = stanje + 1;

        if(stateIzracunavanje == transform.childCount)
        {
            stateIzracunavanje = 0;
        }

        PodesiStanja(stateIzracunavanje);

    }

    public void PomeriSveLevo()
    {

        int stateIzracunavanje = stanje - 1;

        if (stateIzracunavanje == -1)
        {
            stateIzracunavanje = transform.childCount-1;
        }

        PodesiStanja(stateIzracunavanje);
    }

    private int stanje;

    void PodesiStanja(int novoStanje)
    {
        stanje = novoStanje;

        for (int i = 0; i < cetke.Length; i++)
        {
            // With 5 children and stanje 3, brushes 0, 1 and 2 get states 3, 4 and 0. One
            // subtraction is enough only while cetke has no more entries than there are children.
            int novalista = i + stanje;

            if (novalista > transform.childCount-1)
            {
                novalista -= transform.childCount;
            }

            cetke[i].PromeniStanje(novalista);
        }
    }
	
	public CetkaSenka[] cetke;
}
