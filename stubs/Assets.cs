// Stand-ins for the outside assets the scripts use: Unity's Standard Assets camera (AutoCam), the cakeslice
// outline effect, the GAircraft flight model, the helicopter and the drive-and-fly vehicle. Their physics is not rebuilt.
using UnityEngine;

namespace UnityStandardAssets.Cameras
{
    /// <summary>
    /// Never follows a target, unlike the Standard Assets camera.
    /// </summary>
    public class AutoCam : MonoBehaviour { }
}

namespace cakeslice
{
    // COM and ControlConverter import this namespace and use nothing from it.
    internal class Outline { }
}

public class GAircraft : MonoBehaviour
{
    public float inputElevator_output;
    public float inputAilerons_output;
    public float inputRudder_output;
    public float inputThrottle_output;
    public float inputBrakes_output;
    public float inputGears_output;
    public bool isCrashed;
}

public class HelicopterDynamics : MonoBehaviour { }

public class ModeTransition : MonoBehaviour
{
    public bool start = true;
    public bool isFlying;

    public void SwitchStart()
    {
        isFlying = !isFlying;
    }
}
