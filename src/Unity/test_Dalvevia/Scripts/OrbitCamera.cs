/*
 * Keeps the camera on Target's position every frame and rotates it from pointer drags delivered as
 * event-system data. OnBeginDrag stores the current rotation. OnDrag turns the offset between the
 * press point and the current pointer into pitch and yaw of up to 179 degrees, applied on top of
 * that rotation. When AutoTargetPlayer is on, OnValidate fills Target from the Player-tagged
 * object.
 */
using UnityEngine;

using UnityEngine.EventSystems;

public class OrbitCamera : MonoBehaviour, IDragHandler
{
    const float _maxDisplacementFactor = 0.5f;
    const float _maxAngle = 179f;

    const float _turnSpeed = 360f;

    public Transform Target;
    public bool AutoTargetPlayer = true;

    Vector2 delta;

    float _maxDisplacement;
    bool isDragging;
    Quaternion _initialRot = Quaternion.identity;

    void Start()
    {
        _maxDisplacement = Screen.height * _maxDisplacementFactor;
    }

    void OnValidate()
    {
        if (AutoTargetPlayer)
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            if (player != null)
                Target = player.transform;
        }
    }

    void Update()
    {
        transform.position = Target.position;
    }

    public void OnBeginDrag(BaseEventData evt)
    {
        isDragging = true;
        _initialRot = transform.rotation;
    }

    public void OnDrag(BaseEventData evt)
    {
        Debug.Log("werkt");
        PointerEventData obj = (PointerEventData)evt;
        // Measured from where the press began rather than from the previous event, so each call
        // sets the whole rotation relative to _initialRot.
        delta = obj.pressPosition - obj.position;

        // Example on an 800-pixel-high screen: a 400-pixel offset maps to the full 179 degrees,
        // and larger offsets stay there.
        delta.x = Mathf.InverseLerp(-_maxDisplacement, _maxDisplacement, delta.x);
        delta.y = Mathf.InverseLerp(-_maxDisplacement, _maxDisplacement, delta.y);

        delta.x = Mathf.Lerp(-_maxAngle, _maxAngle, delta.x);
        delta.y = Mathf.Lerp(-_maxAngle, _maxAngle, delta.y);
        transform.rotation = _initialRot * Quaternion.Euler(-delta.y, delta.x, 0);
    }

    public void OnEndDrag(BaseEventData evt)
    {
        Debug.Log("werkt");
        isDragging = false;
    }

    public void OnDrag(PointerEventData eventData)
    {
    }
}
