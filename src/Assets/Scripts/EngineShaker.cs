/*
 * Shakes an engine part by sweeping an angle linearly between -maxAngle and maxAngle, clamping and
 * reversing at each end. The angle drives an optional z rotation and an optional uniform scale.
 * With the defaults the scale is 1 plus or minus 0.0125.
 */
using UnityEngine;

public class EngineShaker : MonoBehaviour {

    private bool direction;
    public float maxAngle = 0.5f;
    private float angle;
    public float frequency = 0.05f;
    public bool rotation = true;
    public bool scale = true;
    public float scaleMultiplier = 0.025f;
    
    void Start()
    {
        // Starts at the upper limit. direction is false, so the first frame clamps there and turns
        // downward.
        transform.localEulerAngles = new Vector3(0,0,maxAngle);
        angle = transform.localEulerAngles.z;
    }

    void Update ()
    {
        if(direction)
        {
            // The rate of maxAngle times 2 divided by frequency covers a full sweep in frequency
            // seconds. The defaults 0.5 and 0.05 give 20 degrees per second, so 1 degree takes
            // 0.05 s.
            angle -= Time.deltaTime * maxAngle * 2 / frequency;
            if(angle < -maxAngle)
            {
                angle = -maxAngle;
                direction = false;
            }
        }else
        {
            angle += Time.deltaTime * maxAngle * 2 / frequency;
            if(angle > maxAngle)
            {
                angle = maxAngle;
                direction = true;
            }
        }

        if(rotation)
            transform.localEulerAngles = new Vector3(0, 0, angle);
            else transform.localEulerAngles = Vector3.zero;

        if(scale)
            transform.localScale = new Vector3(1 + angle * scaleMultiplier, 1 + angle * scaleMultiplier, 1 + angle * scaleMultiplier);
            else transform.localScale = Vector3.one;
    }
}
