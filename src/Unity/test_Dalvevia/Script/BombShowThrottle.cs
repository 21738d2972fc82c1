/*
 * Finds the scene's Aircraft in Start and records its throttle at that moment.
 */
using UnityEngine;
using UnityEngine.UI;

public class BombShowThrottle : MonoBehaviour
{
	private Aircraft ac;
	private float oldthr;

	// Use this for initialization
	void Start ()
	{

		ac = FindObjectOfType<Aircraft> ();
		oldthr = ac.Throttle;
	}
}
