/*
 * Passes the ZavrsioAnimOkret call to the assigned StackJumpModelAnimator, which ends its turning
 * state.
 */
using UnityEngine;

public class zavrsioAnimOkret : MonoBehaviour {
	
	public StackJumpModelAnimator animModela;
	
	public void ZavrsioAnimOkret(){
		animModela.ZavrsioOkret();
	}
}
