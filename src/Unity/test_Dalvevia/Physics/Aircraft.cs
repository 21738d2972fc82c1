/*
 * Wraps the GAircraft component on the same GameObject and exposes its control inputs and crash
 * flag as plain properties, which Airbrake, FlightAssist and the crash detectors read or set.
 * Every property except IsGrounded forwards directly to a GAircraft field. IsGrounded is held
 * locally and is only changed by callers such as CrashDetector. _aircraft is looked up only in
 * Start, so the forwarding properties need Start to have run and a GAircraft to be present; when
 * none is found, Start only logs an error.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Aircraft : MonoBehaviour
{
    GAircraft _aircraft;
    /// <summary>
    /// Not backed by GAircraft; it changes only through the IsGrounded setter.
    /// </summary>
    bool _grounded;

    void Start()
    {
        _aircraft = GetComponent<GAircraft>();

        if(_aircraft == null)
        {
            Debug.LogError("No aircraft.");
        }
    }

    public float Elevator
    {
        get
        {
            return _aircraft.inputElevator_output;
        }

        set
        {
            _aircraft.inputElevator_output = value;
        }
    }

    public float Ailerons
    {
        get
        {
            return _aircraft.inputAilerons_output;
        }

        set
        {
            _aircraft.inputAilerons_output = value;
        }
    }

    public float Rudder
    {
        get
        {
            return _aircraft.inputRudder_output;
        }

        set
        {
            _aircraft.inputRudder_output = value;
        }
    }

    public float Throttle
    {
        get
        {
            return _aircraft.inputThrottle_output;
        }

        set
        {
            _aircraft.inputThrottle_output = value;
        }
    }

    public bool IsCrashed
    {
        get
        {
            return _aircraft.isCrashed;
        }

        set
        {
            _aircraft.isCrashed = value;
        }
    }

    public float Brakes
    {
        get
        {
            return _aircraft.inputBrakes_output;
        }

        set
        {
            _aircraft.inputBrakes_output = value;
        }
    }

    public float LandingGears
    {
        get
        {
            return _aircraft.inputGears_output;
        }

        set
        {
            _aircraft.inputGears_output = value;
        }
    }

    public bool IsGrounded
    {
        get
        {
            return _grounded;
        }

        set
        {
            _grounded = value;
        }
    }
}
