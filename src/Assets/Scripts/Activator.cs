/*
 * Activates the single target object once, when this component starts.
 */
using UnityEngine;

public class Activator : MonoBehaviour {

    public GameObject _target;

	void Start () {
        _target.SetActive(true);
	}
}
