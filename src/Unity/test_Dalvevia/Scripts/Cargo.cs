/*
 * Releases a jointed load. Drop starts a coroutine that breaks the joint, pushes the load down,
 * makes it heavy and unparents it. The coroutine enables the collider after 0.2 s and raises the
 * CargoTrigger event on the CrashTrigger object ten seconds later. Disabling the object stops the
 * sequence.
 */
using UnityEngine;
using System.Collections;

public class Cargo : MonoBehaviour
{
    public void Drop()
    {
        // Started by name so that StopCoroutine("DelayedDrop") in OnDisable can match it.
        StartCoroutine("DelayedDrop");
    }

    private IEnumerator DelayedDrop()
    {
        GetComponent<Joint>().breakForce = 0;
        GetComponent<Rigidbody>().AddForce(new Vector3(0, -1, 0), ForceMode.VelocityChange);
        GetComponent<Rigidbody>().mass = 1000;
        transform.parent = null;

        yield return new WaitForSeconds(0.2f);
        
        GetComponent<Collider>().enabled = true;

        yield return new WaitForSeconds(10);

        FindObjectOfType<CrashTrigger>().GetComponent<CargoTrigger>().RaiseEvent();
    }

    void OnDisable()
    {
        StopCoroutine("DelayedDrop");
    }
}
