using UnityEngine;

public class SkriptaZaStanjaSlushanjamakeUp : StateMachineBehaviour
{
    float entryTime;
    float currentTime;
    float timeSpentInState;
    float durrationOfAnim;
    float timeToTryToListen;
    int count;
    int brojacSlusanja=1;


    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        entryTime = Time.time;
        durrationOfAnim = stateInfo.length;
        timeToTryToListen = 5;

    }


    // OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }
}
