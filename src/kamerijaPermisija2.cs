/*
 * Shows a second permission prompt with OkDugme and xDugme. Each plays PustiZvuk(0) and closes
 * every dialog, and OkDugme logs a debug message first. Escape is ignored. A click needs press and
 * release raycasts from HudCamera to hit the same non-empty name. Konstante.dialogActive mirrors
 * whether the component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class kamerijaPermisija2 : MonoBehaviour {

	public Camera HudCamera;
	
	string rez2dKamera;
	
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	
	private string pom = string.Empty;
	

	void OnEnable(){
		
		Konstante.dialogActive = true;
	}
	
	void OnDisable(){
		
		Konstante.dialogActive = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string rez2ndKamera = RaycastFunct2DCamera(Input.mousePosition);
			
			// Misses are filtered out here because the click handler plays a sound before checking
			// which button was hit.
			if (rez2dKamera == rez2ndKamera && rez2ndKamera != string.Empty) {
				KlikNa2DObjekat (rez2ndKamera);
			}
			
			AnimacijaDugmeta(rez2dKamera,1);
		} 
		
		
		
	}
	
	
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
		// Played before the name checks, so any matched name gets the sound.
		KontrolaZvuka.kontrolaZvuka.PustiZvuk (0);
		
		if (imeObjekta == "OkDugme")
		{
			Debug.Log("Zove iz Unityja istu funkciju kao i za privacy mikrofona");
			kontrolaProtoka.UgasiSveDijaloge();
		}
		else if (imeObjekta =="xDugme")
		{
			kontrolaProtoka.UgasiSveDijaloge();
		}
	}
	
	
	
	private void AnimacijaDugmeta(string arg,int on)
	{
		if(on == 0)
		{
			// The press remembers the button in pom so the later release, whatever arg it
			// receives, resets that same Animator.
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}
		else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	
	
	
	string RaycastFunct2DCamera(Vector3 tach)
	{
		
		RaycastHit hit;
		
		// Buttons need 3D colliders within 30 units. The hit object's name is what the click
		// handler compares.
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		
		if(Physics.Raycast(ray, out hit, 30.0f))
		{
			return hit.transform.name;
		}
		
		return string.Empty;
	}
}
