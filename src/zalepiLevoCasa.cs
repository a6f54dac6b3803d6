using UnityEngine;

public class zalepiLevoCasa : MonoBehaviour {
	
	public Camera GlavnaKamera;			
	private float xPoz;

	public static Vector3 pocPozCetkice;
	/// <summary>
	/// promenljiva koja sadrzi cetkicu
	/// </summary>
	public Transform cetkica;
	
	void OnEnable() //aktivira se  skriptica
	{
		pocPozCetkice = cetkica.position; // smesta se trenutna poz cetkice u staticku promenljivu
	}
}
