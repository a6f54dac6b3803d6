/*
 * Once AktivirajKretanje is called, objekat moves toward target and shrinks toward zero scale
 * every frame. Disabling resets objekat to its local origin at unit scale.
 */
using UnityEngine;

public class KretanjeObjektaKaCiljuUI : MonoBehaviour 
{
	public RectTransform target;
	public RectTransform objekat;
	
	public float speed;

	bool kretanje;

	void OnEnable()
	{
		kretanje = false;

	}

	void OnDisable()
	{
		objekat.localPosition = Vector3.zero;
		objekat.localScale = Vector3.one;

	}
	
	public void AktivirajKretanje()
	{
		kretanje = true;
	}

	void Update () 
	{
		if(kretanje)
		{
			float step = speed * Time.deltaTime;
			Vector3 tGet = Vector3.Lerp(objekat.position, target.position, step);
			objekat.position = tGet;
			Vector3 tGetScale = Vector3.Lerp(objekat.localScale, Vector3.zero, step);
			objekat.localScale = tGetScale;
		}
	}
}
