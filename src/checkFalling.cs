/*
 * Sits on a Tower block. CollisionDetection calls KolizijaSeDesila when the block lands on the
 * tower; from then on, a block that drops more than dozvoljenPad below where it landed has fallen
 * off the tower, and the game ends.
 */
using UnityEngine;

public class checkFalling : MonoBehaviour
{
	public float dozvoljenPad = 0.5f;

	private bool proveravaj;
	private float visinaSletanja;

	public void KolizijaSeDesila()
	{
		visinaSletanja = transform.position.y;
		proveravaj = true;
	}

	void Update()
	{
		if (proveravaj && transform.position.y < visinaSletanja - dozvoljenPad)
		{
			proveravaj = false;
			TowerHolder._instanca.GameOver();
		}
	}
}
