/*
 * Moves this transform up by 0.05 every frame and leapfrogs two background groups. Each time the y
 * position enters a new 15-unit sector, one group is moved 6000 up. Group 1 moves on even sectors
 * and group 2 on odd ones, and sector 1 moves neither.
 */
using UnityEngine;

public class testPozadina : MonoBehaviour { // scroll pozadine koja je u 2 dela, prvo se skroluje u 1 jedan grupa1Poz ;
	public RectTransform grupa1Poz;
	public RectTransform grupa2Poz;
	// Use this for initialization
	void Start () {
	
	}
	
	private int zadnjaGranica;
	// Update is called once per frame
	void Update () {
	
		PodesiPozadinu();
		
		// The step is per frame and not scaled by time, so the scroll speed depends on the frame
		// rate and ignores timeScale.
		transform.Translate(new Vector3(0f, 0.05f, 0f));
	}
	
	private void PodesiPozadinu(){
		// Example: y = 31 gives 31 / 15 ≈ 2.07, which rounds up to sector 3. That is odd, so
		// grupa2Poz moves once, and the sector is then recorded in zadnjaGranica.
		int vrednostSektora = Mathf.CeilToInt(transform.localPosition.y / 15f);
	
		if(vrednostSektora > zadnjaGranica){
		
			Debug.Log("sektor " + vrednostSektora);
			Debug.Log(transform.localPosition.y);
			
			zadnjaGranica = vrednostSektora;
			
			// The first sector is only recorded, so both groups keep their starting positions at
			// first.
			if(zadnjaGranica == 1){
				return;
			}
			
			if(zadnjaGranica % 2 == 0){
				grupa1Poz.localPosition = new Vector3(grupa1Poz.localPosition.x, grupa1Poz.localPosition.y + 6000f, grupa1Poz.localPosition.z);
			}else{
				grupa2Poz.localPosition = new Vector3(grupa2Poz.localPosition.x, grupa2Poz.localPosition.y + 6000f, grupa2Poz.localPosition.z);
			}
		}
		
		
	}
}
