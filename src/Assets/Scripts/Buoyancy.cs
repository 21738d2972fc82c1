using UnityEngine;


public class Buoyancy : MonoBehaviour
{
	// The transforms in this list represent points where buoyancy force is applied.
	public Transform[] floatingpoints;

	// The AddForceAtPosition command is told to apply ( upwards gravity ) * maxStrength * mass / numPoints
	// at each of the representative points in the floatingpoints list.
	public float maxStrength = 500.0f;	

	// The gameObject rises or falls on the surface defined by two layers: the rising layer is defined by overRange,
	// and the falling layer is defined by bottomRange.
	// How these parameters are used is explained in FixedUpdate below...
	public float overRange = 1000.0f;	// height of rising layer
	public float topRange = 5.0f;
	public float bottomRange = 0.5f;	// height of falling layer
	
	// Coefficients for increased drag when gameObject is in water and mimicing gravity
	public bool dragAssist = true;
	public float dragAssistAmount = 2.5f;
	public float angularDragAssistAmount = 2.5f;
	
	// Script internals declared here
	private Rigidbody rb;
	private float originalDrag;
	private float originalAngularDrag;

    void Start ()
    {
	    // Falls back to the root Rigidbody, so this script can sit on a child of the floating
	    // body.
	    if( GetComponent<Rigidbody>() )
		    rb = GetComponent<Rigidbody>();
	    else
		    rb = transform.root.GetComponent<Rigidbody>();
        originalDrag = rb.drag;
        originalAngularDrag = rb.angularDrag;
    }

    void FixedUpdate ()
    {
		if( dragAssist )
		{
			// Drag is restored every step so the assist below does not pile up while points leave
			// the water.
			rb.drag = originalDrag;
			rb.angularDrag = originalAngularDrag;
		}

		int inWater = 0;
		for(int i = 0; i < floatingpoints.Length; i++)
		{
			// create ray at position above a floating point, directed down for a distance equal to the sum of rising and falling layer heights
			RaycastHit hit;
			// The ray starts topRange + overRange above the point and reaches bottomRange below
			// it, so hits up to 0.5 below the point still count with the defaults.
			if( Physics.Raycast( floatingpoints[i].position + Vector3.up * ( topRange + overRange ), Vector3.down, out hit, ( topRange + overRange + bottomRange ) ) )
			{
				inWater += 1;
				// amount of force applied at point
				float strength = maxStrength * rb.mass / floatingpoints.Length;

				// adjust force according to range
				if( hit.distance > ( overRange ) )
					strength -= strength * ( ( hit.distance - overRange ) / ( topRange + bottomRange ) );

				// apply force now to get buoycacy working
				rb.AddForceAtPosition( -( Vector3.down + Physics.gravity ) * strength * Time.deltaTime, floatingpoints[i].position );
			}

		}

		if( dragAssist && inWater > 0 )
		{
			// Drag grows with the number of points that hit, so a deeper contact damps more.
			rb.drag = dragAssistAmount * inWater;
			rb.angularDrag = angularDragAssistAmount * inWater;
		}
    }
}
