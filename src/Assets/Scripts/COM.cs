/*
 * Sets the attached Rigidbody's center of mass from comObj's local position when comObj is
 * assigned, or otherwise from the com vector. It does this 0.1 seconds after start and again from
 * Update when the source differs.
 */
using System.Collections.Generic;
using System.Collections;
using cakeslice;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class COM : MonoBehaviour
{
    public Vector3 com;
    private Vector3 lastCom;

    public GameObject comObj;

    IEnumerator Start ()
    {
        // The wait puts the first assignment after the Start calls of the other objects that run
        // that frame.
        yield return new WaitForSeconds(0.1f);
        SetCom();
    }

    public void SetCom()
    {
        if (comObj)
        {
            // The child's local position is used directly as the body's local center of mass, so
            // comObj is expected to sit directly under this transform.
            GetComponent<Rigidbody>().centerOfMass = comObj.transform.localPosition;
            com = comObj.transform.localPosition;
        }else
            GetComponent<Rigidbody>().centerOfMass = com;
    }

    void Update()
    {
        if(comObj && com != comObj.transform.localPosition)
            SetCom();
        else if (lastCom != com)
            SetCom();
    }
}
