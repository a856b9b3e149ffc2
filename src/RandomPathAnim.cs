/*
 * Each time the state machine is entered, WalkAnimID is set to a random integer from 0 to 11.
 */
using UnityEngine;

public class RandomPathAnim : StateMachineBehaviour
{
	private int mIndex;
	private int[] mRandomIndex = { 0,1,6,2,10,4,7,3,9,11,5,8 };

	public override void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
	{
		animator.SetInteger("WalkAnimID", UnityEngine.Random.Range(0,12));
	}
}
