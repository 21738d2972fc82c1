/*
 * Switches a rotor assembly between running and stopped by easing three values each frame at one
 * unit per second: scale (0.2 to 1) stretches the first two rotors along z, scale2 (0 to 1) scales
 * this object, and speed (0 to 1) drives the spin.
 */
using UnityEngine;

public class Rotor : MonoBehaviour {

public Transform[] rotors;

float scale;
float scale2;

float speed;

public float maxSpeed = 1080;

public bool isOn;

	// Use this for initialization
	void Start () {
		// When it starts stopped, the rotors begin at their rest depth of 0.2.
		if(isOn == false){
			rotors[0].localScale = new Vector3(1,1,0.2f);
			rotors[1].localScale = new Vector3(1,1,0.2f);
			scale = 0.2f;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		if(isOn == true){
			if(scale < 1){
				scale += 1*Time.deltaTime;
				if(scale > 1){
					scale = 1;
				}
			}
			
			if(scale2 < 1){
				scale2 += 1*Time.deltaTime;
				if(scale2 > 1){
					scale2 = 1;
				}
			}
			
			
			if(speed < 1){
				speed += 1*Time.deltaTime;
				if(speed > 1){
					speed = 1;
				}
			}
		}
		else{
			if(scale > 0.2f){
				scale -= 1*Time.deltaTime; 
				if(scale < 0.2f){
					scale = 0.2f;
				}
			}
			
			if(scale2 > 0){
				scale2 -= 1*Time.deltaTime; 
				if(scale2 < 0){
					scale2 = 0;
				}
			}
			
			if(speed > 0){
				speed -= 1*Time.deltaTime;
				if(speed < 0){
					speed = 0;
				}
			}
		}
		
		this.transform.localScale = Vector3.one * scale2;
		rotors[0].localScale = new Vector3(1,1,scale);
		rotors[1].localScale = new Vector3(1,1,scale);
		// The spin in degrees per second is speed times maxSpeed, so full speed with the default
		// 1080 gives three turns per second.
		this.transform.localEulerAngles = new Vector3(0,(this.transform.localEulerAngles.y + speed*maxSpeed*Time.deltaTime),0);
		
	}
}
