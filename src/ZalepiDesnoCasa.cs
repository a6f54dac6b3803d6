using UnityEngine;

public class ZalepiDesnoCasa : MonoBehaviour {
	
	public Camera GlavnaKamera;	
	private float xPoz;

	public static Vector3 pocPozCetkice;
	/// <summary>
	/// promenljiva koja sadrzi cetkicu
	/// </summary>
	public Transform cetkica; // cetkica koja se pomera
	
	void OnEnable() //aktivira se  skriptica
	{
		pocPozCetkice = cetkica.position; // smesta se trenutna poz cetkice u staticku promenljivu
	}
	
}
