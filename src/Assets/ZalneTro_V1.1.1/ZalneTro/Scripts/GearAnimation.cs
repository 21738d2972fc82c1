using UnityEngine;

public class GearAnimation : MonoBehaviour {

	public GameObject wheels;			//the wheels the gear shows and hides
}
