/*
 * Places the camera at Pivot and aims it at Target every frame, and while a drag is active adds a
 * look-around rotation. OnBeginDrag records the pointer position and current rotation, and
 * OnEndDrag stops the drag; both are public so outside input can call them. The drag rotation is
 * built on the rotation captured when the drag began, and the first Update after the drag ends
 * replaces it with the LookAt aim.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    const float _maxDisplacementFactor = 0.5f;
    const float _maxAngle = 180f;
    const float _maxVAngle = 90f;

    public Transform Target;
    public Transform Pivot;

    float _maxDisplacement;
    bool _dragging;
    Vector2 _startPos = Vector2.zero;
    Quaternion _initialRot = Quaternion.identity;

    void Start()
    {
        // Half the screen height in pixels counts as full deflection.
        _maxDisplacement = Screen.height * _maxDisplacementFactor;
    }

    void Update()
    {
        transform.position = Pivot.position;
        transform.LookAt(Target, Vector3.up);

        if (_dragging)
        {
            _OnDrag();
        }
    }

    public void OnBeginDrag()
    {
        _startPos = Input.mousePosition;
        _initialRot = transform.rotation;

        _dragging = true;
    }

    public void OnEndDrag()
    {
        _dragging = false;
    }

    private void _OnDrag()
    {
        Vector2 displacement = (Vector2)Input.mousePosition - _startPos;

        // Example on an 800-pixel-high screen: the limit is 400, so a 200-pixel drag right gives
        // 0.75, which the Lerp maps to 90 degrees of yaw; drags beyond 400 pixels stop at 180.
        displacement.x = Mathf.InverseLerp(-_maxDisplacement, _maxDisplacement, displacement.x);
        displacement.y = Mathf.InverseLerp(-_maxDisplacement, _maxDisplacement, displacement.y);

        displacement.x = Mathf.Lerp(-_maxAngle, _maxAngle, displacement.x);
        displacement.y = Mathf.Lerp(-_maxAngle, _maxAngle, displacement.y);
        // Vertical look is capped at 90 degrees up or down, while horizontal look can reach 180.
        displacement.y = Mathf.Clamp(displacement.y, -_maxVAngle, _maxVAngle);

        transform.rotation = _initialRot;
        transform.rotation *= Quaternion.AngleAxis(displacement.x, Vector3.up);
        transform.rotation *= Quaternion.AngleAxis(-displacement.y, Vector3.right);
    }
}
