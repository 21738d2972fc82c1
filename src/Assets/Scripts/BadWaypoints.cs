/*
 * Raises WaypointReached and plays the audio on the object named NotificationWaypoint when a
 * collider with an Aircraft among its parents enters. The public handler routes through a virtual
 * method, and RaiseEvent fires the event directly for subclasses.
 */
using UnityEngine;
using System;

public class BadWaypoints : MonoBehaviour {

    public event Action WaypointReached;

    public void OnTriggerEnter(Collider other)
    {
        OnTriggerEnterPolymorphic(other);
    }

	protected virtual void OnTriggerEnterPolymorphic (Collider other)
    {
        if (other.GetComponentInParent< Aircraft>() != null)
        {
            WaypointReached();
            GameObject.Find("NotificationWaypoint").GetComponent<AudioSource>().Play();
        }
	}

    protected void RaiseEvent()
    {
        WaypointReached();
    }
}
