/*
 * Animator state behaviour whose OnStateExit override has an empty body.
 */
using UnityEngine;

public class StateBehavior : StateMachineBehaviour
{
    

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }

}
