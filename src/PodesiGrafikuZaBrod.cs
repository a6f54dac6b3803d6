/*
 * Shows one of three ship graphics at random and hides every other entry in deloviBroda.
 */
using UnityEngine;

public class PodesiGrafikuZaBrod : MonoBehaviour {
	public GameObject[] deloviBroda;
	
	public void PodesiGrafikuBroda(){
		// Range(0,100) returns 0 to 99. Values 0 to 32 pick part 0, 33 to 65 pick part 1, and 66
		// to 99 pick part 2, so the odds are 33, 33 and 34 percent.
		int podesiGrafiku = Random.Range(0,100);
		
		if(podesiGrafiku < 33){
			UpaliDeo(0);
		} else if(podesiGrafiku < 66){
			UpaliDeo(1);
		} else {
			UpaliDeo(2);
		}
	}
	
	private void UpaliDeo(int arg){ // argument je koji deo da se upali
		for(int i = 0; i < deloviBroda.Length; i++){
			deloviBroda[i].SetActive(false);
		}
		
		// deloviBroda needs at least three entries for index 2.
		deloviBroda[arg].SetActive(true);
	}
}
