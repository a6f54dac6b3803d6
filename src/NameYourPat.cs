/*
 * Lets the player name the pet. On enable it loads the saved "imeAvatara" (defaulting to "Masha")
 * into the input field and focuses it. Tapping "OkDugme" saves the text, with "Masha" replacing an
 * empty entry, raises posleTutorijaFlag and shows the loader after a short delay. Escape shows the
 * loader without saving.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NameYourPat : MonoBehaviour {
	public Camera HudCamera;
	private string imeSlona = "Masha";
	public InputField inputField;

	private string rez2dKamera;

	private Komunikacija kom;

	public GameObject loader;

	void OnEnable() {
		UpaliTastaturu ();
	}

	private void UpaliTastaturu() {
		imeSlona = PlayerPrefs.GetString ("imeAvatara", "Masha");
		Debug.Log (imeSlona);
		// An empty saved name leaves the field's current text in place.
		if (string.IsNullOrEmpty (imeSlona)) {
		} else {
			inputField.text = imeSlona.ToString ();
		}
		inputField.ActivateInputField ();
	}
	void Update() {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			loader.SetActive (true);
		}
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
		} else if (Input.GetMouseButtonUp (0)) {
			string pom = RaycastFunct2DCamera (Input.mousePosition);
			// A tap counts only when press and release hit the same non-empty name.
			if (rez2dKamera == pom && pom != string.Empty) {
				KlikNa2DObjekat (pom);
			}
		}
	}

	private void KlikNa2DObjekat(string imeObjekta) {
		KontrolaZvuka.kontrolaZvuka.PustiZvuk (0);
		StartCoroutine ("SacekajZbogZvukaDugmeta",(object)imeObjekta);
	}

	IEnumerator SacekajZbogZvukaDugmeta(string imeObjekta) {
		// The 0.1 second wait lets the button sound start before the loader appears; names other
		// than OkDugme do nothing.
		yield return new WaitForSeconds (0.1f);
		if (imeObjekta == "OkDugme") {
			Konstante.posleTutorijaFlag = true;
			string pom = inputField.text.ToString();
			if (string.IsNullOrEmpty (pom)) {
				pom = "Masha";
			}
			PlayerPrefs.SetString ("imeAvatara", pom);

			loader.SetActive (true);
		}
	}

	/// <summary>
	/// Raycast funkcija koja meri udarac ili tap objekata na ekranu koji su dodeljeni kameri.
	/// </summary>
	/// <returns>The name2 d.</returns>
	/// <param name="tach">Tach.</param>
	private string RaycastFunct2DCamera(Vector3 tach) {
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit, 30f)) {
			return hit.transform.name;
		} else {
			return string.Empty;
		}

	}
}
