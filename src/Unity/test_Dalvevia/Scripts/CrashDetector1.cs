/*
 * Marks the root Aircraft crashed when anything enters this object's trigger.
 */
using UnityEngine;

public class CrashDetector1 : MonoBehaviour
{
	private Aircraft _aircraft;
	
	void Start()
	{
		_aircraft = transform.root.GetComponent<Aircraft>();
	}

	void OnTriggerEnter(Collider collision)
	{
		_aircraft.IsCrashed = true;

	}
}
