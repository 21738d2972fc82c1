/*
 * Deactivates every object in the list once, when this component starts.
 */
using UnityEngine;

public class DeActivator : MonoBehaviour {

    public GameObject[] objects;

    void Start()
    {
        foreach (GameObject g in objects)
        {
            g.SetActive(false);
        }
    }
}
