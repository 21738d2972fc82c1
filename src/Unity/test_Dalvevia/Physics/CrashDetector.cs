/*
 * Classifies collisions by which of this object's colliders was hit, marking the aircraft crashed
 * or grounded; leaving any collision clears grounded.
 */
using UnityEngine;

public class CrashDetector : MonoBehaviour
{
	private Aircraft _aircraft;

	void Start()
	{
		_aircraft = GetComponent<Aircraft>();
	}
	
	void OnCollisionEnter(Collision collision)
	{
		// Only the first contact point is checked; while this component is disabled, a BoxCollider
		// hit counts as grounding instead of a crash.
		if(collision.contacts[0].thisCollider == GetComponent<BoxCollider>() && enabled)
		{
			_aircraft.IsCrashed = true;
		}
		else
		{		
			_aircraft.IsGrounded = true;
		}
	}
	
	void OnCollisionExit()
	{
		_aircraft.IsGrounded = false;
	}
}
