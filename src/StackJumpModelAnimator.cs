/*
 * Watches the body's vertical speed and reports game over once, on a fall faster than 100 units
 * per second. It also drives two animators: an integer jump state on the first, and a turning flag
 * on the second. UpaliAnimacijaOkretanja raises the flag, and ZavrsioOkret, reached through
 * zavrsioAnimOkret, clears it.
 */
using UnityEngine;

public class StackJumpModelAnimator : MonoBehaviour {
	public Animator animator;
	public Animator animator2;
	
	private bool aktivnaAnim;
	
	// Use this for initialization
	void Start () {
	
	}
	
	private bool jednomPosalji = true;
	// Update is called once per frame
	void Update () {
		
		float brzina = GetComponent<Rigidbody2D>().velocity.y;
		// jednomPosalji limits GameOverStackJump to one call for the life of this component.
		if(brzina < -100f && jednomPosalji){
			jednomPosalji = false;
			KontrolaBlokova._instanca.GameOverStackJump(false,true);
		}
	
	}
	
	public void SetAnimationState(int arg){
		animator.SetInteger("skokZvezdica", arg);
	}
	
	/// <summary>
	/// arg is ignored. The flag is set only when no turn is active, so repeated calls during a turn
	/// don't trigger it again.
	/// </summary>
	public void UpaliAnimacijaOkretanja(bool arg){
		if(!aktivnaAnim){
			animator2.SetBool("stanjeOkreta", true);
		}
		
		aktivnaAnim = true;
	}
	
	public void ZavrsioOkret(){
		aktivnaAnim = false;
		animator2.SetBool("stanjeOkreta", false);
	}
}
