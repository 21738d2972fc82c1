using UnityEngine;

// Autodestruct script which detect the end of all the particles lifetime and call GameObject.Destroy on a root.
[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{	
	void Update ()
	{
		// IsAlive(true) includes child systems, so the object is removed only once every
		// sub-effect has ended.
		if (!GetComponent<ParticleSystem>().IsAlive(true))
		{
			GameObject.Destroy(gameObject);
		}
	}
}
