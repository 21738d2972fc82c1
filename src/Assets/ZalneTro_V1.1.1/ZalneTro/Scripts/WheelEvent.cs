using UnityEngine;

public class WheelEvent : StateMachineBehaviour {
	
	public bool isRetracting;			//if we are retracting the gear
	public GameObject wheels;			//reference to the wheels
	
	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		
		// Looked up on every state entry. This needs an object named "Visual models" with
		// GearAnimation and SoundManager below it.
		wheels = GameObject.Find("Visual models").GetComponentInChildren<GearAnimation>().wheels;			//get ref
		// Wheels are hidden for retraction and shown for extension as the state starts.
		if(isRetracting){						//disable and enable wheels, since hey are colliding
			wheels.SetActive(false);
		}else{
			wheels.SetActive(true);
		}
		GameObject.Find("Visual models").GetComponentInChildren<SoundManager>().Gear();						//do sound
	}
}
