/*
 * Ends the game when the first bottom block is hit by a block after the first one.
 */
using UnityEngine;

public class CollisionDetectionFloar : MonoBehaviour {
	
	private bool jednomPosalji = true;
	       
	//pomocni skript kojeg ima samo prva kocka bottom tower, ovaj skripts daje game over ukoliko posle prve kreirane kocke padne na pod
	private void OnCollisionEnter2D(Collision2D coll) {
	    
	    // The first block contact is treated as the expected landing and only clears the flag.
	    // Every later block contact calls GameOver again, since nothing guards it after that.
	    if(coll.gameObject.name.Contains("InstancaKocke")){
	    	
	    	if(jednomPosalji){
	    	
	    		jednomPosalji = false;
	    	}else{
	    		TowerHolder._instanca.GameOver();
	    	}
	    }
	}
}
