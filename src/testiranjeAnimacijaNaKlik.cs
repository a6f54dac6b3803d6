/*
 * Holds a KontrolaAnimacija reference set in the inspector; Start and Update have empty bodies.
 */
using UnityEngine;

public class testiranjeAnimacijaNaKlik : MonoBehaviour {
    public KontrolaAnimacija anim;

	void Start () {
	
	}
	
	void Update () {

    }
}
