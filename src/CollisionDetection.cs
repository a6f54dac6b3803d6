/*
 * Handles the first 2D collision of a falling block and then removes itself. Names are matched by
 * substring. A "staro" object ends the game, an "InstancaKocke" block starts placement and
 * notifies checkFalling, and a "pod" object reports a floor hit.
 */
using UnityEngine;

public class CollisionDetection : MonoBehaviour {

	private bool jednomPosalji = true; // da se u OnCollsiion tela ovo salje samo jednom i nista vise
	private bool jednomPosalji2 = true;
	
	private void OnCollisionEnter2D(Collision2D coll) {
	    
	    if(coll.gameObject.name.Contains("staro")){ // kada udari u top tower kocke da se signalizira gameover
	    	
	    	if(jednomPosalji2){
	    	
	    		jednomPosalji2 = false;
	    		TowerHolder._instanca.GameOver();
	    	}
	    }else if(coll.gameObject.name.Contains("InstancaKocke")){
	    	if(jednomPosalji){
	    	
	    		jednomPosalji = false;
	    		TowerHolder._instanca.SetUpForLerp();
	    		// A checkFalling component must be on the same object.
	    		GetComponent<checkFalling>().KolizijaSeDesila();
	    	}
	    }else if(coll.gameObject.name.Contains("pod")){
	    	TowerHolder._instanca.FloorCollision();
	    }
	    
	    // The component is removed after any first contact, even one that matched no name. Destroy
	    // is deferred to the end of the frame, and the one-shot flags keep further contacts in
	    // that same frame from repeating the calls.
	    Destroy(gameObject.GetComponent<CollisionDetection>());
	    //uklanja "CollisionDetection" script ovog objekta 
	}
}
