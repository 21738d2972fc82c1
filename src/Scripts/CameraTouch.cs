/*
 * Rotates an AutoCam target from pointer drags. Pressing disables AutoCam and cancels any pending
 * re-enable. OnDrag stores a delta scaled by frame time and multiplier, and FixedUpdate applies it
 * once as yaw and pitch. Releasing re-enables AutoCam after one second through a DOTween delayed
 * call.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityStandardAssets.Cameras;

public class CameraTouch : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerUpHandler
{
    private const float _maxDisplacementFactor = 0.5f;
    public const float _maxAngle = 179f;
    private const float _turnSpeed = 360f;

    private Vector2 origin;
    private bool isDragging;

    public AutoCam CamTarget;
    private Vector2 delta;

    public float drag = 50f;
    public float multiplier = 10f;

    public float _maxDisplacement;
    private float AngleXdrag;

    private Vector2 force = new Vector2();
    public float XdragMultiplier = 0.3f;   

    private Quaternion _initialRot = Quaternion.identity;
    private Quaternion rotation = Quaternion.identity;

    private Tween tween;

    private void Awake()
    {       
    }

    private void FixedUpdate()
    {
        if (!isDragging) return;

        float xAngle = -delta.y;
        var rot = Quaternion.Euler(xAngle, 0, 0);
        var verticalCheck = Vector3.Dot(CamTarget.transform.rotation * Vector3.up, rot * Vector3.up);
        // Pitch is kept only while the target's up axis and the up axis tilted by this pitch have
        // a dot product above 0.5, an angle under 60 degrees; otherwise only yaw is applied.
        xAngle = verticalCheck > _maxDisplacementFactor ? xAngle : 0;
				
		var inverseDir = Quaternion.Inverse( Quaternion.Euler(xAngle, -delta.x, 0));

		CamTarget.transform.rotation *= inverseDir;
		// Clearing delta makes each drag event apply once, even when several fixed steps run
		// before the next drag.
		delta = Vector2.zero;
    }

    public void OnDrag(PointerEventData eventData)
    {
        delta = eventData.delta * Time.deltaTime * multiplier;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
		isDragging = true;
		CamTarget.enabled = false;
		tween.Kill();
	}

    public void OnPointerUp(PointerEventData eventData)
    {
        isDragging = false;
        AngleXdrag = 0f;
		tween = DOVirtual.DelayedCall(1, () => {
			CamTarget.enabled = true;});
	}

    public Quaternion GetRotation()
    {
        force -= force * (drag * Time.deltaTime);
        rotation = Quaternion.Euler(0, -force.x + rotation.eulerAngles.y, 0);
        return rotation;
    }
}
