using UnityEngine;

public class SoundManager : MonoBehaviour {
	
	public AudioSource engineInside;		//sound from inside the plane engine
	
	public AudioSource engineIdle;			//sound from outside the plane engine (low)
	public AudioSource engineFull;			//sound from outside the plane engine (full)
	
	public AudioSource gearStart;			//sound from gear deployment, start
	public AudioSource gearMiddle;			//sound from gear deployment, middle
	public AudioSource gearEnd;				//sound from gear deployment, end
	
	public AudioSource crash;				//sound from crashes
	public AudioSource crashWater;			//sound from crashes, in water (splash)
	
	public AudioSource checkPoint;			//sound from checkpoint

	ThrottleReplicator throttle;			//throttle replicator ref

	public float gearTime = 3;				// gear animation time

	float deployTime;						//time of deployment
	bool gear;								//if gear is deployed
	
	public bool prop;						//if it's a prop
	
	bool inside;							//camera is inside
	/// <summary>
	/// Starts true and Death clears it, so Death plays its sounds only on the first call.
	/// </summary>
	bool isDead = true;
	
	// Use this for initialization
	void Start () {
		throttle = GetComponent<ThrottleReplicator>();
		
		//Enable sounds, since they're playing silent.
		engineFull.enabled = true;
		engineIdle.enabled = true;

		
	}
	
	// Update is called once per frame
	void LateUpdate () {
		
		//if camera is inside, change sound to the inside one
		if(inside){
			// Throttle 0 to 1 moves pitch from 0.75 to 1.5 and volume from 0.5 to 1, times the
			// saved Sound level.
			engineInside.pitch = (0.75f + (throttle.throttle*0.75f)) ;
			engineInside.volume = ((0.5f + (throttle.throttle*0.5f))*PlayerPrefs.GetFloat("Sound"));
		}else if(prop){																			//if prop do prop sound
			engineIdle.pitch = 1 + (throttle.throttle*0.2f);
			engineIdle.volume = ((0.8f + (throttle.throttle*0.2f))*PlayerPrefs.GetFloat("Sound"));
			
			engineFull.pitch = 0.5f + (throttle.throttle*0.5f);
			engineFull.volume = ((0.5f + (throttle.throttle*0.5f))*PlayerPrefs.GetFloat("Sound"));
		}else{																					//else, expand sound outside
			// Outside a jet, the idle source fades from 0.75 to 0.25 and drops in pitch while the
			// full source rises from 0.25 to 0.75.
			engineIdle.pitch = 1 - (throttle.throttle*0.5f);
			engineIdle.volume = ((0.75f - (throttle.throttle*0.5f))*PlayerPrefs.GetFloat("Sound"));
			
			engineFull.pitch = 0.5f + (throttle.throttle*0.75f);
			engineFull.volume = ((0.25f + (throttle.throttle*0.5f))*PlayerPrefs.GetFloat("Sound"));
		}
			
			
		
		//Gear sound logic
		if(gear){
			// The middle gear sound starts 1 s after Gear() and restarts if it ends before
			// gearTime.
			if(Time.time >= deployTime + 1 && gearMiddle.isPlaying == false)
				gearMiddle.Play();					//at 1 second, play middle sound
			if(Time.time >= deployTime + gearTime){
				//Lower volume, and pich of the middle sound
				if(inside){
					gearMiddle.volume-= 0.1f*Time.deltaTime*PlayerPrefs.GetFloat("Sound");
				}else{
					gearMiddle.volume-= 1*Time.deltaTime*PlayerPrefs.GetFloat("Sound");
				}
				
				// Pitch falls by 1 per second, so from pitch 1 the sound stops about a second
				// after gearTime.
				gearMiddle.pitch-= 1*Time.deltaTime;
				
				if(gearMiddle.pitch < 0){			//if pitch is under zero, stop the audio
					gearMiddle.Stop();
					gearMiddle.pitch = 1;
					// Resets for the next deployment. The volume copies gearStart, which Inside
					// sets to 0.1 or 1.
					gearMiddle.volume = gearStart.volume;
				

					gearEnd.Play();					//play end sound
				
					gear = false;					//make sure we don't use this again until next click
				}
			}
		}
		
		
		
	}
	
	public void Inside(){
		// Each call flips between inside and outside. Sources and volumes change only while the
		// object is active.
		inside = !inside;

		if(gameObject.active == true){
			//Enable / disable visual sources
			if(inside){
				engineFull.enabled = false;
				engineIdle.enabled = false;
				engineInside.enabled = true;
				gearStart.volume = 0.1f;
				gearMiddle.volume = 0.1f;
				gearEnd.volume = 0.1f;
			}else{
				engineFull.enabled = true;
				engineIdle.enabled = true;
				engineInside.enabled = false;
				gearStart.volume = 1;
				gearMiddle.volume = 1;
				gearEnd.volume = 1;
			}
		}
	}
	
	public void Gear(){
		gearStart.Play();
		gear = true;
		// Calling again during a deployment restarts the timing from now.
		deployTime = Time.time;
	}
	
	public void Death(bool water = false){
		if(isDead){
			isDead = false;
			//Play his death audio
			if(water){
				crashWater.Play();
			}
			
			crash.Play();
			engineFull.Stop();
			engineIdle.Stop();
			engineInside.Stop();
			gearStart.Stop();
			gearMiddle.Stop();
			gearEnd.Stop();
		}
	}
	
	public void CheckPoint(){
		checkPoint.Play();
	}
}
