using UnityEngine;

public class ShadowCaster : MonoBehaviour {

public GameObject aircraft;			//reference to aircraft
public GameObject shadowCasterLoc;	//position of object (aircraft adjusted)
public GameObject lightDirection;	//reference to directional light (assigned in start)
public GameObject shadow;			//shadow

public GameObject[] shadows;
int curPlane;

public int shadowDistance = 5000;		//shadow distance

	// Use this for initialization
	void Start () {
		aircraft = GameObject.Find("Airplane");										//reference to airplane
		lightDirection = GameObject.Find("LightDirection");							//reference to directional light
		curPlane = GameObject.Find("GameManager").GetComponent<GameManager>().CurrentPlane;
		// Activates only the shadow for the plane index chosen in GameManager, so shadows needs an
		// entry at that index.
		shadows[curPlane].SetActive(true);
	
	}
	
	// Update is called once per frame
	void Update () {
	
		transform.position = shadowCasterLoc.transform.position;						//set shadowcaster position dynamically based on aircraft

		RaycastHit hit;
		Physics.Raycast(transform.position, (lightDirection.transform.position), out hit, shadowDistance);   //make a raycast to colliders, based on distance

		// Only the aircraft's heading is copied, so the shadow stays flat on the ground.
		shadows[curPlane].transform.localEulerAngles = new Vector3(0,aircraft.transform.eulerAngles.y,0);					//set shadow orientation based on aircraft
		
		// Raised 0.25 above the hit point so the shadow does not sink into the surface.
		shadow.transform.position = new Vector3(hit.point.x,hit.point.y + 0.25f,hit.point.z);
		
		// Beyond 100 units the shadow eases toward its parent by 10% per frame and takes the full
		// aircraft rotation.
		if(Vector3.Distance(shadow.transform.position, transform.position) > 100){				//if the hit point is too far
			shadow.transform.localPosition = shadow.transform.localPosition * 0.9f;		//take shadow back to zero
			shadows[curPlane].transform.localEulerAngles = aircraft.transform.eulerAngles;						//match airplane rotation
		}
		
	}
}
