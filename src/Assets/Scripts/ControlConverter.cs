/*
 * Looks up the HelicopterDynamics component on this object at start, and its Update body is empty.
 */
using cakeslice;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ControlConverter: MonoBehaviour
{
    private HelicopterDynamics heli;

    void Start ()
    {
        heli = GetComponent<HelicopterDynamics>();
    }
	
	void Update ()
    {
	    
	}
}
