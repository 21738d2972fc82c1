/*
 * Tests the camera scripts by placing targets and pivots, faking the mouse through
 * Input.mousePosition and pointer events through PointerEventData, and stepping frames. Each check
 * compares the camera's position or facing direction with Near's tolerance of 0.01. The follow,
 * switch and orbit cameras share one target. The cockpit test relies on the manager's CurrentPlane
 * to pick which cockpit shows.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityStandardAssets.Cameras;
using Xunit;

public class CameraTests : HostTest
{
	[Fact]
	public void FollowCamerasTrackTheirPivotAndTargetAndOrbitWhileDragged()
	{
		Transform target = new GameObject("Target").transform, pivot = new GameObject("Pivot").transform;
		Transform inside = new GameObject("Inside").transform, insidePivot = new GameObject("InsidePivot").transform;
		// The outside pivot is behind the target at z -10 and the inside pivot is ahead of it at z
		// 5. Looking at a target at the origin, the camera faces +z from the first and -z from the
		// second.
		pivot.position = new Vector3(0, 0, -10);
		insidePivot.position = new Vector3(0, 0, 5);
		CameraFollow follow = Make<CameraFollow>("Camera", c => { c.Target = target; c.Pivot = pivot; });
		ChangeCamera change = Make<ChangeCamera>("Switch", c =>
		{
			c._camera = follow; c._externalTarget = target; c._externalPivot = pivot; c._interiorTarget = inside; c._interiorPivot = insidePivot;
		});
		Frame();
		Near(pivot.position, follow.transform.position);
		Near(Vector3.forward, follow.transform.forward);
		// Switch moves the camera to the interior target and pivot, and the second Switch brings
		// it back outside.
		change.Switch();
		Frame();
		Near(insidePivot.position, follow.transform.position);
		Near(-Vector3.forward, follow.transform.forward);
		change.Switch();
		Frame();

		Input.mousePosition = Vector3.zero;
		follow.OnBeginDrag();
		// A 270-pixel drag to the right is expected to turn the view 90 degrees, to +x. Ending the
		// drag returns it to facing the target.
		Input.mousePosition = new Vector3(270, 0, 0);
		Frame();
		Near(Vector3.right, follow.transform.forward);
		follow.OnEndDrag();
		Frame();
		Near(Vector3.forward, follow.transform.forward);

		OrbitCamera orbit = Make<OrbitCamera>("Orbit", o => o.Target = target);
		target.position = new Vector3(1, 2, 3);
		Frame();
		Near(target.position, orbit.transform.position);
		orbit.OnBeginDrag(null);
		// A -540-pixel drag on the orbit camera must log its marker text and turn the view to 179
		// degrees of yaw.
		Assert.Contains("werkt", Logged(() => orbit.OnDrag((BaseEventData)new PointerEventData { position = new Vector2(-540, 0) })));
		Near(Quaternion.Euler(0, 179, 0) * Vector3.forward, orbit.transform.forward);
	}

	[Fact]
	public void CockpitCamerasLookAroundAndGiveControlBack()
	{
		// Plane 1 is current, so SwitchCamera must show only the cockpit at index 1 and hide the
		// exterior.
		MakeManager().CurrentPlane = 1;
		GameObject exterior = new GameObject("Exterior");
		GameObject[] cockpits = { new GameObject("Cockpit0"), new GameObject("Cockpit1") };
		cockpits[0].SetActive(false);
		cockpits[1].SetActive(false);
		Make<CockpitCamera>("Cockpit", c => { c._cockpits = cockpits; c._exteriorCamera = exterior; }).SwitchCamera();
		Assert.True(!exterior.activeSelf && cockpits[1].activeSelf && !cockpits[0].activeSelf);

		OrbitCockpitCamera look = Make<OrbitCockpitCamera>("Look");
		Frame();
		Input.mousePosition = Vector3.zero;
		look.OnBeginDrag();
		Input.mousePosition = new Vector3(540, 0, 0);
		// A 540-pixel drag turns the cockpit view to 179 degrees of yaw, and within 0.6 seconds of
		// release it eases back to straight ahead.
		look.OnDrag();
		Near(Quaternion.Euler(0, 179, 0) * Vector3.forward, look.transform.forward);
		look.OnEndDrag();
		Frames(0.6f);
		Near(Vector3.forward, look.transform.forward);

		AutoCam auto = Make<AutoCam>("AutoCam");
		CameraTouch touch = Make<CameraTouch>("Touch", t => t.CamTarget = auto);
		Frame();
		touch.OnPointerDown(new PointerEventData());
		// A 10-pixel drag is expected to turn AutoCam by 2 degrees two frames later and to switch
		// AutoCam off while the touch lasts.
		touch.OnDrag(new PointerEventData { delta = new Vector2(10, 0) });
		Frame();
		Frame();
		Assert.False(auto.enabled);
		Near(Quaternion.Euler(0, 2, 0) * Vector3.forward, auto.transform.forward);
		touch.OnPointerUp(new PointerEventData());
		Frames(0.5f);
		// A new tap 0.5 seconds after release restarts the wait. AutoCam is still off 0.9 seconds
		// after that tap and back on by 1.1 seconds, so the earlier release no longer counts.
		touch.OnPointerDown(new PointerEventData());
		touch.OnPointerUp(new PointerEventData());
		Frames(0.9f);
		Assert.False(auto.enabled);
		Frames(0.2f);
		Assert.True(auto.enabled);
	}
}
