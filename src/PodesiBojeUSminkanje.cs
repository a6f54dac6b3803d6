/*
 * Holds two material references, donjiMaterijal and gornjiMaterijal; Start does nothing.
 */
using UnityEngine;

public class PodesiBojeUSminkanje : MonoBehaviour
{
    public Material donjiMaterijal;
    public Material gornjiMaterijal;

	// Use this for initialization
	void Start ()
    {
	}

}
