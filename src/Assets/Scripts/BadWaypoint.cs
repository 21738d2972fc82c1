/*
 * Passes trigger entries to its parent's BadWaypoints, or else to the parent's BadWaypoint, which
 * forwards further up. Nested triggers therefore reach the nearest ancestor BadWaypoints.
 */
using UnityEngine;

public class BadWaypoint : MonoBehaviour {

    public void OnTriggerEnter(Collider other)
    {
        if(transform.parent.GetComponent<BadWaypoints>())
        {
            transform.parent.GetComponent<BadWaypoints>().OnTriggerEnter(other);
        }else
        {
            transform.parent.GetComponent<BadWaypoint>().OnTriggerEnter(other);
        }
    }
}
