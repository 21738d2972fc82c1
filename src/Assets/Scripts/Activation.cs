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
	
	}

    void OnEnable()
    {
   
    }

    void OnDisable()
    {
        
    }

    void OnAwake()
    {
        
    }

    void OnDestroy()
    {
        
    }
}
