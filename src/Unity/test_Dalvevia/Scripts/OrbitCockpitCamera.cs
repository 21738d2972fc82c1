/*
 * Lets a cockpit camera be looked around by dragging and eases it back on release. While dragging,
 * the local rotation is set directly from the pointer offset since OnBeginDrag, and _targetRot
 * follows it, so Update's RotateTowards has nothing left to turn. After OnEndDrag the target
 * becomes the starting rotation, and Update turns back toward it at up to 360 degrees per second.
 * Each drag handler does nothing while the object is inactive in the hierarchy.
 */
using UnityEngine;

public class OrbitCockpitCamera : MonoBehaviour
{
    const float _maxDisplacementFactor = 0.5f;
    const float _maxAngle = 179f;
    const float _turnSpeed = 360f;

    float _maxDisplacement;

    Vector2 _initialFingerPosition = Vector2.zero;

    Quaternion _initialRot = Quaternion.identity;
    Quaternion _targetRot = Quaternion.identity;

    void Start()
    {
        _maxDisplacement = Screen.height * _maxDisplacementFactor;
        // The rotation at Start is the rest pose that every drag is measured from and that
        // OnEndDrag returns to.
        _initialRot = transform.localRotation;
        _targetRot = _initialRot;
    }

    void Update()
    {
        transform.localRotation = Quaternion.RotateTowards(transform.localRotation, _targetRot, _turnSpeed * Time.deltaTime);
    }

    public void OnBeginDrag()
    {
        if (!gameObject.activeInHierarchy)
        {
            return;
        }

        _initialFingerPosition = Input.mousePosition;
    }

    public void OnDrag()
    {
        if (!gameObject.activeInHierarchy)
        {
            return;
        }

        Vector2 displacement = (Vector2)Input.mousePosition - _initialFingerPosition;

        // Example on an 800-pixel-high screen: a 200-pixel drag upward gives 0.75, which the Lerp
        // maps to 89.5 degrees, applied as -89.5 around x.
        displacement.x = Mathf.InverseLerp(-_maxDisplacement, _maxDisplacement, displacement.x);
        displacement.y = Mathf.InverseLerp(-_maxDisplacement, _maxDisplacement, displacement.y);

        displacement.x = Mathf.Lerp(-_maxAngle, _maxAngle, displacement.x);
        displacement.y = Mathf.Lerp(-_maxAngle, _maxAngle, displacement.y);

        transform.localRotation = _initialRot * Quaternion.Euler(-displacement.y, displacement.x, 0);
        _targetRot = transform.localRotation;
    }

    public void OnEndDrag()
    {
        if (!gameObject.activeInHierarchy)
        {
            return;
        }

        // Returning from a full 179-degree look takes about half a second at 360 degrees per
        // second.
        _targetRot = _initialRot;
    }
}
