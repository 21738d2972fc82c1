/*
 * Adds turn-assist and auto-level torque to the rigidbody each physics step while throttle is at
 * least 0.1. Both torques scale with the product of two factors. The pitch factor is 1 when level
 * and falls to 0 at 60 degrees nose up or down. The roll factor runs from -1 to 1 with bank angle
 * clamped to 90 degrees, so a steep climb or dive switches the assist off.
 */
using UnityEngine;

public class FlightAssist : MonoBehaviour
{
    const float _turnAssistStrength = 2000;
    const float _autoLevelStrength = 3000;
    const float _minThrottle = 0.1f;
    const float _pitchLimit = 60f;
    const float _rollLimit = 90f;

    Aircraft _aircraft;
    Rigidbody _rigidbody;

    void Start()
    {
        _aircraft = GetComponent<Aircraft>();
        _rigidbody = GetComponent<Rigidbody>();
    }
    
    void FixedUpdate()
    {
        // Below 0.1 throttle no assist torque is applied at all.
        if (_aircraft.Throttle < _minThrottle)
        {
            return;
        }

        // Adjust pitch
        float pitch = CenterAngle(transform.localRotation.eulerAngles.x);
        pitch = Mathf.Abs(pitch);
        // Example: 30 degrees of pitch gives InverseLerp(60, 0, 30) = 0.5, and 60 degrees or more
        // gives 0.
        pitch = Mathf.InverseLerp(_pitchLimit, 0f, pitch);

        // Adjust roll
        float roll = CenterAngle(transform.localRotation.eulerAngles.z);
        roll = Mathf.Clamp(roll, -_rollLimit, _rollLimit);
        // Dividing by the negative limit flips the sign: a bank of +45 degrees gives -0.5, and -90
        // or beyond gives 1.
        roll /= -_rollLimit;

        // Apply torque for turning
        // -1 = turn left
        // 1 = turn right
        _rigidbody.AddTorque(Vector3.up * pitch * roll * _turnAssistStrength * Time.deltaTime, ForceMode.Acceleration);

        // Apply torque for autolevel
        _rigidbody.AddTorque(transform.forward * pitch * roll * _autoLevelStrength * Time.deltaTime, ForceMode.Acceleration);
    }

    /// <summary>
    /// Maps Euler angles from 0..360 to -180..180 (350 becomes -10), so small tilts on either side
    /// of level stay small.
    /// </summary>
    float CenterAngle(float angle)
    {
        if(angle > 180f)
        {
            angle -= 360f;
        }

        return angle;
    }
}
