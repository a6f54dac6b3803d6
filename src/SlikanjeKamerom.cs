/*
 * Shows the live device camera on a quad behind the character, sized and rotated to fill the
 * screen, and handles taps on its 3D buttons. OnEnable picks a device index and starts the
 * StartCamera coroutine. StartCamera creates the WebCamTexture, waits for real frames, then scales
 * and turns SlikaHolder to match the camera's orientation and facing. Update turns each press and
 * each release into a raycast through HudCamera, and a button acts only when the press and the
 * release hit the same object. Switching cameras stops the texture and reruns StartCamera with the
 * other index.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SlikanjeKamerom : MonoBehaviour
{
	public Camera HudCamera;
	public PodesavanjeModela podModela;
	public ScreenShotKontroler screenShootKontroler;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaAnimacija animacije;
	private bool KameraAktivna;
	private WebCamTexture TeksturaKamera;
	/// <summary>
	/// Index into WebCamTexture.devices; only 0 or 1 is ever assigned.
	/// </summary>
	private int red_brojKamere;
	public string deviceName;
	public RawImage SlikaMaterial;
	public GameObject SlikaHolder;
	public GameObject switchCameraDugme;
	/// <summary>
	/// Name of the object hit on the last press, or empty; it is compared with the release hit, so
	/// dragging off a button does nothing.
	/// </summary>
	private string rez = string.Empty;
	/// <summary>
	/// World-unit size given to the pinned axis of SlikaHolder; StartCamera derives the other axis
	/// from it.
	/// </summary>
	public float fiksnaVisinaEkrana = 21f;

	private string pom = string.Empty;
	/// <summary>
	/// Static, shared across instances: true while a press that started on a hit object is held,
	/// cleared on release.
	/// </summary>
	public static bool klinkuoNaDugme = false;

	private void OnEnable()
	{
		Konstante.fullScreenActive = true;
		podModela.PodesiModelDnevna();
		animacije.PustiIdleDressUpIzSobe();
		WebCamDevice[] array = WebCamTexture.devices;
		// With two or more devices index 1 is used first; otherwise the only device at index 0 is
		// used.
		if (array.Length < 2)
		{
			red_brojKamere = 0;
		}
		else
		{

      red_brojKamere = 1;


		}
		StartCoroutine(StartCamera());
	}

	private void OnDisable()
	{
		Konstante.fullScreenActive = false;
		KameraAktivna = false;
		if (TeksturaKamera != null)
		{
			TeksturaKamera.Stop();
		}
	}

	private IEnumerator StartCamera()
	{

		Resources.UnloadUnusedAssets();
		yield return new WaitForSeconds(0.2f);
		// Hidden while the new texture starts, so no unscaled image shows until the scale below is
		// applied.
		SlikaHolder.SetActive(false);
		WebCamDevice[] devices = WebCamTexture.devices;
		try
		{

			  if (WebCamTexture.devices != null)
				{
					deviceName = devices[red_brojKamere].name;
				}
				// A single camera leaves nothing to switch to, so the switch button is hidden.
				if (devices.Length < 2)
				{
					if (switchCameraDugme != null)
					{
						switchCameraDugme.SetActive (false);
					}
				}
				TeksturaKamera = new WebCamTexture (devices[red_brojKamere].name, Screen.width, Screen.height);

					TeksturaKamera.Play();
					KameraAktivna = true;
					SlikaMaterial.texture = TeksturaKamera;

		}
		catch (Exception ex)
		{
			Debug.Log(ex.ToString());
			yield break;
		}
		// Checks every second frame until the texture reports a height of at least 50, because the
		// scaling below needs the real frame size.
		while (TeksturaKamera.height < 50)
		{
			Debug.Log(" TeksturaKamera.height<50 ");
			yield return null;
			yield return null;
		}
		bool rotiranaSlika = false;
		float odnosKamere;
		// At 90 or 270 degrees the frame is shown sideways, so width and height swap roles in the
		// ratio compared with the screen's height/width.
		if (TeksturaKamera.videoRotationAngle == 90 || TeksturaKamera.videoRotationAngle == 270)
		{
			rotiranaSlika = true;
			odnosKamere = (float)TeksturaKamera.width / (float)TeksturaKamera.height;
		}
		else
		{
			rotiranaSlika = false;
			odnosKamere = (float)TeksturaKamera.height / (float)TeksturaKamera.width;
		}
		float odnosEkrana = (float)Screen.height / (float)Screen.width;
		Debug.Log(" odnosEkrana " + odnosEkrana);
		Debug.Log(" odnosKamere " + odnosKamere);
		float pomY;
		float pomX;
		// When the screen is taller than the image, height is pinned to fiksnaVisinaEkrana and
		// width follows. Example: a 1080x1920 screen gives 1.778, and an unrotated 1280x720 feed
		// gives 0.5625, so pomY = 21 and pomX = 21*720/1280 = 11.8125.
		if (odnosEkrana > odnosKamere)
		{
			Debug.Log(" odnosEkrana>odnosKamere YFIX");
			pomY = fiksnaVisinaEkrana;
			if (rotiranaSlika)
			{
				pomX = pomY * (float)TeksturaKamera.width / (float)TeksturaKamera.height;
				Debug.Log("Rotirana slika " + pomX);
			}
			else
			{
				pomX = pomY * (float)TeksturaKamera.height / (float)TeksturaKamera.width;
				Debug.Log("Nije Rotirana slika " + pomX);
			}
		}
		else
		{
			Debug.Log(" odnosEkrana<odnosKamere XFIX");
			// Otherwise width is pinned to fiksnaVisinaEkrana times the screen's height/width,
			// e.g. 21*1920/1080 = 37.33, and height follows from the camera ratio.
			pomX = fiksnaVisinaEkrana * (float)Screen.height / (float)Screen.width;
			if (rotiranaSlika)
			{
				pomY = pomX * (float)TeksturaKamera.height / (float)TeksturaKamera.width;
				Debug.Log("Rotirana slika " + pomY);
			}
			else
			{
				pomY = pomX * (float)TeksturaKamera.width / (float)TeksturaKamera.height;
				Debug.Log("NIJE Rotirana slika " + pomY);
			}
		}
		SlikaHolder.SetActive(true);
    Debug.Log(TeksturaKamera.videoRotationAngle);
		// Both cameras undo videoRotationAngle, but the scale signs differ: an unrotated back
		// camera negates both axes, while the front camera negates exactly one axis, which mirrors
		// its image.
		if (!devices[red_brojKamere].isFrontFacing)
		{
			SlikaHolder.transform.localRotation = Quaternion.Euler(SlikaHolder.transform.localEulerAngles.x, SlikaHolder.transform.localEulerAngles.y, -TeksturaKamera.videoRotationAngle);
			if (rotiranaSlika)
			{
				SlikaHolder.transform.localScale = new Vector3(pomX, pomY, 1f);
			}
			else
			{
				SlikaHolder.transform.localScale = new Vector3(-pomX, -pomY, 1f);
			}
			Debug.Log("Zadnja Kamera " + pomX + " " + (0f - pomY));
			Debug.Log("SlikaPrava " + SlikaHolder.transform.localScale);
		}
		else
		{
			Debug.Log("Prednja Kamera");
			SlikaHolder.transform.localRotation = Quaternion.Euler(SlikaHolder.transform.localEulerAngles.x, SlikaHolder.transform.localEulerAngles.y, -TeksturaKamera.videoRotationAngle);
			if (rotiranaSlika)
			{
				SlikaHolder.transform.localScale = new Vector3(pomX, 0f - pomY, 1f);
			}
			else
			{
				SlikaHolder.transform.localScale = new Vector3(-pomX, pomY, 1f);
			}
			Debug.Log("Prednja Kamera " + pomX + " " + pomY);
			Debug.Log("SlikaPrava " + SlikaHolder.transform.localScale);
		}
	}

	private void Update()
	{

		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (!Konstante.Chartboost) {
			if (TeksturaKamera != null)
			{
				TeksturaKamera.Stop();
			}
			kontrolaProtoka.UpaliPrethodnuSobu();
		}
		}


		// A press records the hit name and animates that button down; a release raycasts again and
		// acts only if it hits the same name.
		if (!Input.GetMouseButtonDown(0))
		{
			if (Input.GetMouseButtonUp(0))
			{
			klinkuoNaDugme = false;
			string text = RaycastFunct2DCamera(Input.mousePosition);
			if (rez == text)
			{
				// The hit object's name selects the action, so these strings must match the scene
				// object names exactly.
				if (text == "SwitchCameraDugme")
				{
					if (TeksturaKamera != null)
					{
						TeksturaKamera.Stop();
					}
					if (red_brojKamere == 0)
					{
						red_brojKamere = 1;
					}
					else
					{
						red_brojKamere = 0;
					}
					StartCoroutine(StartCamera());
				}
				else if (text == "DonePhotoDugme")
				{
					Konstante.screenShootEkranIzSlikanjaSaKamerom = true;
					screenShootKontroler.Slikaj();
				}
				else if (text == "CloseDuggme")
				{
					if (TeksturaKamera != null)
					{
						TeksturaKamera.Stop();
					}
					kontrolaProtoka.UpaliPrethodnuSobu();
				}
			}
			// The release animation runs whether or not an action fired, clearing the button
			// stored on press.
			AnimacijaDugmeta(rez, 1);
			}
		}
		else
		{
			rez = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez, 0);
			if (rez != string.Empty)
			{
				klinkuoNaDugme = true;
			}
		}
	}

	private void AnimacijaDugmeta(string arg, int on)
	{
		// A press (on == 0) stores arg in pom and sets dugmePritisnuto; any other value ignores
		// arg and clears the stored pom, so press and release address the same object.
		if (on == 0)
		{
			pom = arg;
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
		{
			GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
		}
	}

	/// <summary>
	/// Casts a ray from HudCamera through the screen point, up to 30 units, against 3D colliders;
	/// returns the hit transform's name or an empty string.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
	Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit
		, 30f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
