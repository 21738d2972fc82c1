using UnityEngine;

/// <summary>
/// Runs in edit mode so the colliders follow scale and radius changes in the editor too.
/// </summary>
[ExecuteInEditMode()]
public class RoundBoxCollider : MonoBehaviour {

	public float curveRadius;			//the curve radius input
	
	float lastCurveRadius;			//last curve radius, for update optimization
	
	Vector3 lastScale;				//last scale
	
	[Header("Don't change these.")]
	public CapsuleCollider[] capsules;		//aray of all the capsule colliders
	
	public BoxCollider[] boxes;					//array of all the simetrical box colliders
	
	SphereCollider sphere;				//sphere collider (to use when curve is greater than the halfs)
	
	BoxCollider box;					//non-simetrical collider (to use when no curve)
	
	void Start () {
		//fill up variables
		box = GetComponent<BoxCollider>();		
		// Needs a BoxCollider and a SphereCollider on this object. Materials are copied only here,
		// so later changes to the box material are not passed on.
		sphere = GetComponent<SphereCollider>();
		
		//fill up physics material into all colliders
		sphere.material = box.material;		
		foreach (CapsuleCollider cap in capsules) {
			cap.material = box.material;
		}
		
	}
	
	void Update () {
		
		//if scale changes or the curve changes, re-scale the curve
		if(lastScale != transform.lossyScale || lastCurveRadius != curveRadius){
			// A negative radius is written back as 0 before scaling.
			if(curveRadius < 0){		//if the curve is wrong, correct it
				curveRadius = 0;
			}
			Scale();
		}
		
		//update the variables
		lastScale = transform.lossyScale;
		lastCurveRadius = curveRadius;
		
	}
	
	/// <summary>
	/// Capsules 0-3 sit on edges parallel to X, 4-7 parallel to Y, 8-11 parallel to Z. Each is
	/// inset by the radius in world units. E.g. radius 0.5 and lossy y 4 give 0.5 - 0.125 = 0.375
	/// local, which is 1.5 world units, 0.5 inside the 2-unit half-extent.
	/// </summary>
	void Scale () {
		
		/* 
		 * This thing here is a bit... "hard" to explain.
		 * First, the capsule colliders ARE NOT affect by whatever there is in the parent:
		 * Scale, tag, layers, etc.
		 * So, eventhough this script run in editor, it still apply the scales to
		 * the value of the box, because of the clause "this.transform.lossyScale", which changes the global value.
		 * 
		 * Then, we basically take the curver radius, and use the inverese of lossy scale.
		 * This way, every pixel is actually corrected, and the box works properly.
		 * Since there are a lot of colliders, there is a lot of operations, but this is to have
		 * a true-round box collider.
		 * 
		 * 
		 */
		
		capsules[0].transform.localPosition = new Vector3(0,0.5f -(curveRadius/transform.lossyScale.y),0.5f-(curveRadius/transform.lossyScale.z));
		capsules[1].transform.localPosition = new Vector3(0,0.5f -(curveRadius/transform.lossyScale.y),-0.5f+(curveRadius/transform.lossyScale.z));
		capsules[2].transform.localPosition = new Vector3(0,-0.5f +(curveRadius/transform.lossyScale.y),-0.5f+(curveRadius/transform.lossyScale.z));
		capsules[3].transform.localPosition = new Vector3(0,-0.5f +(curveRadius/transform.lossyScale.y),0.5f-(curveRadius/transform.lossyScale.z));
		
		capsules[4].transform.localPosition = new Vector3(0.5f-(curveRadius/transform.lossyScale.x),0,0.5f-(curveRadius/transform.lossyScale.z));
		capsules[5].transform.localPosition = new Vector3(0.5f-(curveRadius/transform.lossyScale.x),0,-0.5f+(curveRadius/transform.lossyScale.z));
		capsules[6].transform.localPosition = new Vector3(-0.5f+(curveRadius/transform.lossyScale.x),0,-0.5f+(curveRadius/transform.lossyScale.z));
		capsules[7].transform.localPosition = new Vector3(-0.5f+(curveRadius/transform.lossyScale.x),0,0.5f-(curveRadius/transform.lossyScale.z));
		
		capsules[8].transform.localPosition = new Vector3(0.5f-(curveRadius/transform.lossyScale.x),0.5f-(curveRadius/transform.lossyScale.y),0);
		capsules[9].transform.localPosition = new Vector3(-0.5f+(curveRadius/transform.lossyScale.x),0.5f-(curveRadius/transform.lossyScale.y),0);
		capsules[10].transform.localPosition = new Vector3(-0.5f+(curveRadius/transform.lossyScale.x),-0.5f+(curveRadius/transform.lossyScale.y),0);
		capsules[11].transform.localPosition = new Vector3(0.5f-(curveRadius/transform.lossyScale.x),-0.5f+(curveRadius/transform.lossyScale.y),0);
		
		
		// The inverse lossy scale on two axes cancels the parent's scale there, so cap.radius acts
		// in world units. E.g. lossy y 4 gives 0.25.
		capsules[0].transform.localScale = new Vector3(1/transform.lossyScale.y,1,1/transform.lossyScale.z);
		capsules[1].transform.localScale = new Vector3(1/transform.lossyScale.y,1,1/transform.lossyScale.z);
		capsules[2].transform.localScale = new Vector3(1/transform.lossyScale.y,1,1/transform.lossyScale.z);
		capsules[3].transform.localScale = new Vector3(1/transform.lossyScale.y,1,1/transform.lossyScale.z);
		
		capsules[4].transform.localScale = new Vector3(1/transform.lossyScale.x,1,1/transform.lossyScale.z);
		capsules[5].transform.localScale = new Vector3(1/transform.lossyScale.x,1,1/transform.lossyScale.z);
		capsules[6].transform.localScale = new Vector3(1/transform.lossyScale.x,1,1/transform.lossyScale.z);
		capsules[7].transform.localScale = new Vector3(1/transform.lossyScale.x,1,1/transform.lossyScale.z);
		
		capsules[8].transform.localScale = new Vector3(1/transform.lossyScale.x,1,1/transform.lossyScale.y);
		capsules[9].transform.localScale = new Vector3(1/transform.lossyScale.x,1,1/transform.lossyScale.y);
		capsules[10].transform.localScale = new Vector3(1/transform.lossyScale.x,1,1/transform.lossyScale.y);
		capsules[11].transform.localScale = new Vector3(1/transform.lossyScale.x,1,1/transform.lossyScale.y);
		
		
		//Change radius of all capsule colliders, based on curve radius input
		//If curve is negative, or smaller than any side, it disables the capsule colliders
		foreach (CapsuleCollider cap in capsules) {
			cap.radius = curveRadius;         						//transfer radius from input to radius
			// Capsules are off when the radius is 0 or the diameter reaches any side. E.g. radius
			// 0.5 turns them off on any side of 1 or less.
			if(cap.radius == 0 || transform.lossyScale.x <= curveRadius*2 || transform.lossyScale.y <= curveRadius*2 || transform.lossyScale.z <= curveRadius*2){
				cap.enabled = false;
			}else if(cap.enabled == false){
				cap.enabled = true;
			}
		}
		// There are three modes. Radius 0 uses only the plain box. A diameter reaching any side
		// uses only the sphere. Otherwise the three inner boxes and the capsules are used.
		if(curveRadius == 0){						//if no curve
			boxes[0].enabled = false;				//disable simetrical colliders
			boxes[1].enabled = false;
			boxes[2].enabled = false;
			box.enabled = true;						//enable basic collider
			sphere.enabled = false;
		}else if(transform.lossyScale.x <= curveRadius*2 || transform.lossyScale.y <= curveRadius*2 || transform.lossyScale.z <= curveRadius*2){  //if curve
			boxes[0].enabled = false;				//disable simetrical colliders
			boxes[1].enabled = false;
			boxes[2].enabled = false;
			sphere.enabled = true;					//enable sphere collider
			box.enabled = false;
		}else if(boxes[0].enabled == false){					//else, enable curved box colliders (3 simetyrical colliders)
			boxes[0].enabled = true;
			boxes[1].enabled = true;
			boxes[2].enabled = true;
			box.enabled = false;
			sphere.enabled = false;
		}
		
		/*
		 * This thing here is easier to explain, since the simetrical colliders are pieces scaled;
		 * first, it calculates how much scale is occupied by the capsules
		 * second, takes out the full value, leaving only the scale that the capsules are NOT using
		 * End of the story: subtract the scale that capsules are using and apply to plane
		 */
		boxes[0].transform.localScale = new Vector3(1,1 - ((curveRadius*2)/transform.lossyScale.y), 1 - ((curveRadius*2)/transform.lossyScale.z));
		boxes[1].transform.localScale = new Vector3(1 - ((curveRadius*2)/transform.lossyScale.x),1,1 - ((curveRadius*2)/transform.lossyScale.z));
		boxes[2].transform.localScale = new Vector3(1 - ((curveRadius*2)/transform.lossyScale.x),1 - ((curveRadius*2)/transform.lossyScale.y),1);
		
	}
}
