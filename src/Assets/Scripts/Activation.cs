/*
 * Activates every object in gameObjects whenever one of the chosen lifecycle events fires. The
 * flags are independent, so several can be set at once, and each set one activates the objects
 * again.
 */
using UnityEngine;

public class Activation : MonoBehaviour
{
    public GameObject[] gameObjects;

    public bool start = false;
    public bool onEnable = false;
    public bool onDisable = false;
    public bool onAwake = false;
    public bool onDestroy = false;

	void Start () {
		if (start) Activate();
	}

    void OnEnable()
    {
        if (onEnable) Activate();
    }

    void OnDisable()
    {
        if (onDisable) Activate();
    }

    void Awake()
    {
        if (onAwake) Activate();
    }

    void OnDestroy()
    {
        if (onDestroy) Activate();
    }

    void Activate()
    {
        foreach (GameObject g in gameObjects)
            g.SetActive(true);
    }
}
