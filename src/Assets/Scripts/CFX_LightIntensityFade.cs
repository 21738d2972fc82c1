using UnityEngine;

// A simple light fade manager, used to attenuate explosions.
[RequireComponent(typeof(Light))]
public class CFX_LightIntensityFade : MonoBehaviour {

	public float delay = 0;
	public float duration = 1.0f;
	public float finalIntensity = 0;

	private float baseIntensity;
	public bool autodestruct;

	private float lifetime;	

	// Use this for initialization
	void Start () {
		
		baseIntensity = GetComponent<Light>().intensity;
		// The light stays off during the delay and comes back on when it ends.
		if(delay > 0)
		{
			GetComponent<Light>().enabled = false;
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(delay > 0)
		{
			delay -= Time.deltaTime;
			if(delay <= 0)
			{
				GetComponent<Light>().enabled = true;
			}
			// The fade starts on the frame after the delay runs out. With duration 1 it is halfway
			// after 0.5 s.
			return;
		}

		if(lifetime/duration < 1f)
		{
			GetComponent<Light>().intensity = Mathf.Lerp(baseIntensity, finalIntensity, lifetime/duration);
			lifetime += Time.deltaTime;
		}
		else
		{
			if (autodestruct)
				GameObject.Destroy(this.gameObject);
		}
	}
}
