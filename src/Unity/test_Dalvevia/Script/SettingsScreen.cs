/*
 * Switches between tilt and on-screen joystick steering, enabling one and disabling the other.
 * Both paths then hide this screen and reopen the pause screen.
 */
using UnityEngine;

public class SettingsScreen : MonoBehaviour
{
    public TiltControls _tiltControl;
    public GameObject _joystick;
    public GameObject _pauseScreen;

    public void SetTiltControl()
    {
        _joystick.SetActive(false);
        _tiltControl.enabled = true;
        GoBackToPauseScreen();
    }

    public void SetJoystickControl()
    {
        _tiltControl.enabled = false;
        _joystick.SetActive(true);
        GoBackToPauseScreen();
    }

    void GoBackToPauseScreen()
    {
        gameObject.SetActive(false);
        _pauseScreen.SetActive(true);
    }
}
