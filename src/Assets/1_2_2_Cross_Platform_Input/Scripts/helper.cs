using UnityEngine;

/// <summary>
/// Only Start touches this object, keeping it alive across scene loads.
/// </summary>
public class helper : MonoBehaviour {
	public static helper instance;
	public GameObject vgha;
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (gameObject);
	}

}
