/*
 * Each frame, the object eases toward the target's position, scale and rotation. Half a second
 * after being enabled, it deactivates itself and restores the pose it had when enabled, ready for
 * the next activation.
 */
using UnityEngine;
using System.Collections;

public class KretanjeObjektaKaCilju : MonoBehaviour {
	
	public Transform target;
	public float speed;

	private Vector3 pocPoz;
	private Vector3 pocVel;
	private Vector3 pocRot;

	void Awake()
	{
	}
	
	void OnEnable()
	{
		
		if(gameObject.activeInHierarchy)
		{
			Debug.Log("Aktivan je: "+transform.position +" : "+gameObject.name);
			pocPoz = transform.position;
			pocVel = transform.localScale;
			pocRot = transform.eulerAngles;
		}
		else
		{
			Debug.Log("nije aktivan: "+gameObject.name);
		}
		
		StartCoroutine ("UnistiSe");
	}
	
	IEnumerator UnistiSe()
	{
		yield return new WaitForSeconds(0.5f);
		gameObject.SetActive(false);
		
		transform.position = pocPoz;
		transform.localScale = pocVel;
		transform.eulerAngles = pocRot;
	}
	
	void Update () 
	{
		// Lerping by this fraction closes part of the remaining gap each frame, so motion slows as
		// the object nears the target.
		float step = speed * Time.deltaTime;
		transform.position = Vector3.Lerp(transform.position, target.position, step);
		transform.localScale = Vector3.Lerp(transform.localScale, target.localScale, step);
		transform.rotation = Quaternion.Lerp(transform.rotation, target.rotation, step);
	}
}
