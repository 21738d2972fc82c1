/*
 * Sets the rigidbody's drag every physics step from the Aircraft throttle. Full throttle gives the
 * low 0.01, zero throttle gives the high 0.04, and throttle 0.5 gives 0.025. Gears above half
 * deployed add 0.03.
 */
using UnityEngine;

public class Airbrake : MonoBehaviour
{
    const float _maxDrag = 0.04f;
    const float _gearsDrag = 0.03f;

    Rigidbody _rigidbody;
    Aircraft _aircraft;
    float _minDrag = 0.01f;

    void Start()
    {
        _rigidbody = GetComponent<Rigidbody>();
        _aircraft = GetComponent<Aircraft>();
    }
    void FixedUpdate()
    {
        _rigidbody.drag = Mathf.Lerp(_maxDrag, _minDrag, _aircraft.Throttle);
        if (_aircraft.LandingGears > 0.5f)
        {
            _rigidbody.drag += _gearsDrag;
        }
    }

}
