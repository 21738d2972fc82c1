/*
 * Stops the rigidbody from spinning for _timeToStabilize seconds after spawn by setting infinite
 * angular drag. It then restores the saved drag and removes this component.
 */
using UnityEngine;
using System.Collections;

public class SpawnStabilizer : MonoBehaviour
{
    [SerializeField]
    float _timeToStabilize = 1f;
    
    IEnumerator Start()
    {
        Rigidbody rb = GetComponent<Rigidbody>();
        float angularDrag = rb. angularDrag;
        rb.angularDrag = float.PositiveInfinity;

        yield return new WaitForSeconds(_timeToStabilize);

        rb.angularDrag = angularDrag;

        Destroy(this);
    }
}
