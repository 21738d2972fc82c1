using UnityEngine;

public class ThrottleReplicator : MonoBehaviour {
	
	GAircraft aircraft;				//reference to aircraft
	public float throttle;			//throttle value

	public Afterburner[] burners;	//burner ref

	// Use this for initialization
	void Start () {
		aircraft = GetComponentInParent<GAircraft>();				//get aircraft script
	}
	
	// Update is called once per frame
	void Update () {
		
		if(throttle != aircraft.inputThrottle_output){				//if input has changes
			// Closes the gap in proportion to its size and deltaTime, so throttle approaches the
			// target gradually. E.g. at 60 fps about 1.7% of the gap closes per frame.
			throttle += (aircraft.inputThrottle_output- throttle)*Time.deltaTime;			//change on a straight line at a time
			Mathf.Clamp(throttle, 0,1);						//Don't do anything
		}

		foreach (Afterburner burner in burners) {
			// Afterburner size follows the smoothed throttle every frame.
			burner.size = throttle;
		}
	}
}
