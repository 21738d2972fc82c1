/*
 * Switches a vehicle into flight at scene start in two timed steps. After 0.01 s it clears
 * modeTransition.start, hides carLeft and carRight and shows planeLeft and planeRight. After
 * another 0.11 s it calls SwitchStart and disables this component.
 */
using UnityEngine;
using System.Collections;

public class StartInFlyingMode : MonoBehaviour {

    public ModeTransition modeTransition;
    public GameObject driveMode;
    public GameObject carLeft;
    public GameObject carRight;
    public GameObject planeLeft;
    public GameObject planeRight;

	// Use this for initialization
    IEnumerator Start () {
        yield return new WaitForSeconds(0.01f);
        modeTransition.start = false;
        carLeft.SetActive(false);
        carRight.SetActive(false);
        planeLeft.SetActive(true);
        planeRight.SetActive(true);
        yield return new WaitForSeconds(0.11f);
        modeTransition.SwitchStart();
        enabled = false;
	}
}
