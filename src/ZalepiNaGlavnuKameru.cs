/*
 * Once at Start, moves the object along x to the right or left screen edge as seen by Camera.main
 * at depth daljinaOdKamere, keeping its y and z.
 */
using UnityEngine;

public class ZalepiNaGlavnuKameru : MonoBehaviour {
	public float daljinaOdKamere;
	public bool desnaStrana = true;
	private void Start() {
		Vector3 pomocna;

		if (desnaStrana) {
			pomocna = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, daljinaOdKamere));
		} else {
			pomocna = Camera.main.ScreenToWorldPoint(new Vector3(0f, 0, daljinaOdKamere));
		}

		transform.position = new Vector3(pomocna.x, transform.position.y, transform.position.z);
	}
}
