/*
 * A brush in a PodesiCetke carousel (eye shadow, blush or lipstick). The children of pozicije are
 * the carousel's slots; PromeniStanje moves the brush into the given slot, so the brush shows
 * where, and only while, that slot does.
 */
using UnityEngine;

public class CetkaSenka : MonoBehaviour
{
	public Transform pozicije;

	public void PromeniStanje(int novoStanje)
	{
		transform.SetParent(pozicije.GetChild(novoStanje));
		transform.localPosition = Vector3.zero;
	}
}
