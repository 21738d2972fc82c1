/*
 * Hides both the cargo and water drop objects when this component starts.
 */
using UnityEngine;

public class DropDisable : MonoBehaviour {

    public GameObject DropCargo;
    public GameObject DropWater;

    void Start()
    {
        DropCargo.SetActive(false);
        DropWater.SetActive(false);
    }
}
