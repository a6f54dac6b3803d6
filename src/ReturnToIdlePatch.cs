/*
 * When its animator state starts, passes that state's length to
 * KontrolaAnimacija.VratiUIdlePoPotrebi on the AnimationKontroler object, if that object exists.
 */
using UnityEngine;


public class ReturnToIdlePatch : StateMachineBehaviour {

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (GameObject.Find("AnimationKontroler") != null)
        {
            GameObject.Find("AnimationKontroler").GetComponent<KontrolaAnimacija>().VratiUIdlePoPotrebi(stateInfo.length);
        }
    }
}
