/*
 * Exercises scene components by building them on fresh game objects in a host scene, stepping
 * frames or simulated seconds, and then asserting on transforms, colors, enabled flags, object
 * lifetimes, raised events and one outgoing HTTP request. Each test wires its components through
 * the Make callback before the first frame runs, so fields are set before the components start.
 * Two tests load another scene to check which objects survive it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SceneTests : HostTest
{
	[Fact]
	public void EffectsSizeTintShakeAndPoint()
	{
		Renderer flame = new GameObject("Flame").AddComponent<Renderer>();
		flame.material.SetColor("_TintColor", new Color(1, 0.5f, 0, 1));
		// The callback gives the burner a renderer of its own and links it to the flame object,
		// whose tint starts at alpha 1.
		Afterburner burner = Make<Afterburner>("Burner", b =>
		{
			b.gameObject.AddComponent<Renderer>();
			b.burner = new[] { flame.gameObject };
			b.burnerMat = new Material[1];
			b.size = 0.5f;
		});
		EngineShaker shaker = Make<EngineShaker>("Engine");
		new GameObject("ArrowPointer").transform.position = new Vector3(10, 0, 0);
		// The arrow sits two levels below a "Turner" object; the last assertion reads the
		// grandchild of the arrow.
		Arrow arrow = Make<Arrow>("Arrow", a => Child("Arrow", Child("Turner", a.gameObject)));
		// After 0.06 simulated seconds the expected values follow. The shaker's z angle of 359.7
		// is a tilt of -0.3 degrees. Its x scale is 1 - 0.3 × 0.025 = 0.9925. The inner arrow has
		// turned 3 × 360 × 0.02 = 21.6 degrees. The flame's alpha has dropped to half.
		Frames(0.06f);
		Assert.Equal(2.5f, burner.transform.localScale.z);
		Assert.Equal(new Color(1, 0.5f, 0, 0.5f), flame.material.GetColor("_TintColor"));
		Assert.Equal(359.7f, shaker.transform.localEulerAngles.z, 2);
		Assert.Equal(1 - 0.3f * 0.025f, shaker.transform.localScale.x, 4);
		// The arrow should face the "ArrowPointer" object placed 10 units along +x.
		Near(Vector3.right, arrow.transform.forward);
		Assert.Equal(3 * 360 * 0.02f, arrow.transform.GetChild(0).GetChild(0).localEulerAngles.z, 2);
	}

	[Fact]
	public void ShadowFallsWhereTheRaycastMeetsTheGround()
	{
		MakeManager();
		new GameObject("Airplane");
		new GameObject("LightDirection").transform.position = Vector3.down;
		// A default box collider is 1 unit tall, so this ground's top face is at y 0.5.
		new GameObject("Ground").AddComponent<BoxCollider>().transform.localScale = new Vector3(1000, 1, 1000);
		GameObject shadow = new GameObject("Shadow"), place = new GameObject("Place"), planeShadow = new GameObject("PlaneShadow");
		place.transform.position = new Vector3(3, 50, 4);
		// The plane shadow starts inactive so the test can prove the caster turns it on.
		planeShadow.SetActive(false);
		Make<ShadowCaster>("Shadows", s => { s.shadowCasterLoc = place; s.shadow = shadow; s.shadows = new[] { planeShadow }; });
		Frame();
		Assert.True(planeShadow.activeSelf);
		// The ray from (3, 50, 4) goes straight down and meets the ground top at y 0.5, so the
		// shadow is expected 0.25 above that hit point.
		Near(new Vector3(3, 0.75f, 4), shadow.transform.position);
	}

	[Fact]
	public void EffectsFadeAndRemoveTheirObjects()
	{
		ParticleSystem sparks = Make<CFX_AutoDestructShuriken>("Sparks", c => c.gameObject.AddComponent<ParticleSystem>()).GetComponent<ParticleSystem>();
		CFX_AutodestructWhenNoChildren explosion = Make<CFX_AutodestructWhenNoChildren>("Explosion", c => Child("Smoke", c.gameObject));
		Light light = Make<CFX_LightIntensityFade>("Flash", f => { f.gameObject.AddComponent<Light>().intensity = 2; f.delay = 0.3f; f.autodestruct = true; })
			.GetComponent<Light>();
		// With a 0.3 second delay, the light is still off after the first frame.
		Frame();
		Assert.False(light.enabled);
		// After 0.8 seconds the light is on again, and its intensity is only checked to lie within
		// a wide band around its fade.
		Frames(0.8f);
		Assert.True(light.enabled);
		Assert.InRange(light.intensity, 0.6f, 1.4f);
		Assert.True(sparks && explosion);
		// Removing the explosion's only child lets it destroy itself. By the end, the particles
		// and the auto-destructing light are gone as well.
		UnityEngine.Object.Destroy(explosion.transform.GetChild(0).gameObject);
		Frames(0.6f);
		Assert.False(sparks || explosion || light);
	}

	[Fact]
	public void RoundBoxColliderSizesItsCapsulesAndBoxesFromTheCurve()
	{
		RoundBoxCollider round = Make<RoundBoxCollider>("Box", r =>
		{
			r.gameObject.AddComponent<BoxCollider>();
			r.gameObject.AddComponent<SphereCollider>();
			r.capsules = Enumerable.Range(0, 12).Select(i => Child("Capsule", r.gameObject).AddComponent<CapsuleCollider>()).ToArray();
			r.boxes = Enumerable.Range(0, 3).Select(i => Child("Part", r.gameObject).AddComponent<BoxCollider>()).ToArray();
			// At a uniform scale of 4, a curve radius of 1 is 0.25 in local units. That gives the
			// capsule offset of 0.25 and the box thickness of 1 - 2 × 0.25 = 0.5 checked below.
			r.transform.localScale = new Vector3(4, 4, 4);
			r.curveRadius = 1;
		});
		// One box is disabled before the first frame; the assertions that follow still check that
		// box's size.
		round.boxes[0].enabled = false;
		Frame();
		Assert.True(round.boxes[2].enabled && !round.GetComponent<BoxCollider>().enabled && round.capsules[11].enabled);
		Assert.Equal(1f, round.capsules[5].radius);
		Near(new Vector3(0, 0.25f, 0.25f), round.capsules[0].transform.localPosition);
		Near(new Vector3(1, 0.5f, 0.5f), round.boxes[0].transform.localScale);

		// A radius of 3 on a 4-unit box switches to the sphere collider and turns off the capsules
		// and the part boxes.
		round.curveRadius = 3;
		Frame();
		Assert.True(round.GetComponent<SphereCollider>().enabled && !round.capsules[0].enabled && !round.boxes[0].enabled);
	}

	[Fact]
	public void WaypointsAndCargoRaiseTheirEvents()
	{
		AudioSource notification = new GameObject("NotificationWaypoint").AddComponent<AudioSource>();
		Aircraft plane = Make<Aircraft>("Airplane", a => a.gameObject.AddComponent<GAircraft>());
		Collider hull = plane.gameObject.AddComponent<BoxCollider>();
		int reached = 0, delivered = 0;
		BadWaypoints waypoint = Make<BadWaypoints>("Waypoint", w => w.WaypointReached += () => reached++);
		GameObject inner = Child("Inner", Child("Ring", waypoint.gameObject));
		inner.transform.parent.gameObject.AddComponent<BadWaypoint>();
		inner.AddComponent<BadWaypoint>();
		// A collider that does not belong to the aircraft must not count as reaching the waypoint.
		waypoint.gameObject.SendMessage("OnTriggerEnter", new GameObject("Bird").AddComponent<BoxCollider>());
		Assert.Equal(0, reached);
		// The trigger fires on the inner ring, and the reached event is still raised through the
		// parent "Waypoint" object; the notification sound plays as well.
		inner.SendMessage("OnTriggerEnter", hull);
		Assert.Equal(1, reached);
		Assert.True(notification.isPlaying);

		Make<CargoTrigger>("Target", t => { t.gameObject.AddComponent<CrashTrigger>(); t.WaypointReached += () => delivered++; });
		Cargo cargo = Make<Cargo>("Cargo", c =>
		{
			c.gameObject.AddComponent<Joint>();
			c.gameObject.AddComponent<Rigidbody>();
			c.gameObject.AddComponent<BoxCollider>().enabled = false;
		}, plane.gameObject);
		Frame();
		// Dropping detaches the cargo, sets the joint's break force to zero and gives it a
		// downward velocity of 1.
		cargo.Drop();
		Assert.Null(cargo.transform.parent);
		Assert.Equal(0, cargo.GetComponent<Joint>().breakForce);
		Assert.Equal(-1, cargo.GetComponent<Rigidbody>().velocity.y);
		// The collider, disabled at creation, is expected back after 0.3 seconds.
		Frames(0.3f);
		Assert.True(cargo.GetComponent<Collider>().enabled);
		// Delivery is expected between 10.1 and 10.3 simulated seconds after the drop, so the
		// first check at 10.1 still sees zero.
		Frames(9.8f);
		Assert.Equal(0, delivered);
		Frames(0.2f);
		Assert.Equal(1, delivered);

		GameObject dropCargo = new GameObject("DropCargo"), dropWater = new GameObject("DropWater");
		Make<DropDisable>("Drop", d => { d.DropCargo = dropCargo; d.DropWater = dropWater; });
		Frame();
		Assert.False(dropCargo.activeSelf || dropWater.activeSelf);
	}

	[Fact]
	public void GCMListenerStaysOnceAndPostsItsRegistrationToTheHouseAdsServer()
	{
		// Binding to port 0 lets the OS choose a free port, and stopping the listener frees it for
		// the HTTP listener.
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		using HttpListener server = new HttpListener();
		server.Prefixes.Add("http://localhost:" + port + "/");
		server.Start();
		Task<HttpListenerContext> request = server.GetContextAsync();
		// Pointing the house-ads link at the local server captures the registration request.
		vg_interstitial.houseadslink = "http://localhost:" + port;

		NativeGCMListener listener = Make<NativeGCMListener>("GCM");
		// A second listener is created so the test can check that only the first one remains after
		// a scene load.
		NativeGCMListener second = Make<NativeGCMListener>("GCM");
		// The loop waits up to 500 frames with 10 ms sleeps, about five seconds, for the request
		// to arrive.
		for (int i = 0; i < 500 && !request.IsCompleted; i++)
		{
			Frame();
			Thread.Sleep(10);
		}
		Assert.True(request.IsCompleted);
		HttpListenerRequest sent = request.Result.Request;
		request.Result.Response.Close();
		Assert.Equal("/androidpush.php", sent.Url.AbsolutePath);
		Assert.Equal(32, sent.QueryString["savedevicecode"].Length);
		Assert.Equal(vg_interstitial.GBundleId, sent.QueryString["bid"]);
		Assert.Equal(SystemInfo.deviceUniqueIdentifier, sent.QueryString["deviceid"]);
		SceneManager.LoadScene("Game");
		Assert.True(listener);
		Assert.False(second);
	}

	[Fact]
	public void NotificationTapsOpenTheStoreOrAWebAddressOnly()
	{
		Make<NativeNotificationListener>("Notifications");
		// Each tap sends an action and its info to the notification handler, and the lambda
		// returns the log text that call produced.
		Func<string, string, string> tap = (action, info) => Logged(() =>
			NativeNotificationAgent.OnNotificationClicked(new Dictionary<string, string> { { "action", action }, { "actioninfo", info } }));
		Assert.Contains("OpenURL: market://details?id=com.example.game", tap("opengame", "com.example.game"));
		Assert.Contains("OpenURL: https://example.com/news", tap("openurl", "https://example.com/news"));
		// A javascript address and an unknown action must open nothing and log nothing.
		Assert.Equal("", tap("openurl", "javascript:alert(1)"));
		Assert.Equal("", tap("share", "https://example.com/news"));
	}

	[Fact]
	public void SceneHelpersShowHideKeepAndSwitchTheirObjects()
	{
		// Targets 0 to 4 start inactive and target 5 stays active, so each helper's effect can be
		// seen on its own target.
		GameObject[] targets = Enumerable.Range(0, 6).Select(i => new GameObject("Target" + i)).ToArray();
		foreach (GameObject target in targets.Take(5))
			target.SetActive(false);
		Make<Activator>("Activator", a => a._target = targets[0]);
		Make<DeActivator>("DeActivator", d => d.objects = new[] { targets[5] });
		Make<Activation>("OnAwake", a => { a.gameObjects = new[] { targets[1] }; a.onAwake = true; });
		Activation onStart = Make<Activation>("OnStart", a => { a.gameObjects = new[] { targets[2] }; a.start = true; });
		Activation onDisable = Make<Activation>("OnDisable", a => { a.gameObjects = new[] { targets[3] }; a.onDisable = true; });
		Activation onDestroy = Make<Activation>("OnDestroy", a => { a.gameObjects = new[] { targets[4] }; a.onDestroy = true; });
		// The on-awake activation has already run inside Make, before any frame. The on-start one
		// waits for the first frame.
		Assert.True(targets[1].activeSelf && !targets[2].activeSelf);
		Frame();
		Assert.True(targets[0].activeSelf && targets[2].activeSelf && !targets[5].activeSelf && !targets[3].activeSelf);
		onDisable.enabled = false;
		// Disabling one component and destroying the other's object should each activate its
		// target by the next frame.
		UnityEngine.Object.Destroy(onDestroy.gameObject);
		Frame();
		Assert.True(targets[3].activeSelf && targets[4].activeSelf);

		helper kept = Make<helper>("helper");
		ModeTransition vehicle = Make<ModeTransition>("Vehicle");
		GameObject carLeft = new GameObject("CarLeft"), carRight = new GameObject("CarRight");
		GameObject planeLeft = new GameObject("PlaneLeft"), planeRight = new GameObject("PlaneRight");
		planeLeft.SetActive(false);
		planeRight.SetActive(false);
		// Only the plane controls start active, so the switch from car to plane controls can be
		// observed.
		StartInFlyingMode flying = Make<StartInFlyingMode>("Start", s =>
		{
			s.modeTransition = vehicle; s.carLeft = carLeft; s.carRight = carRight; s.planeLeft = planeLeft; s.planeRight = planeRight;
		});
		ControlConverter converter = Make<ControlConverter>("Helicopter", c => c.gameObject.AddComponent<HelicopterDynamics>());
		Frames(0.2f);
		// After 0.2 seconds the vehicle is flying, its start flag is cleared, and the starter has
		// disabled itself.
		Assert.True(!vehicle.start && vehicle.isFlying && !flying.enabled);
		Assert.True(planeLeft.activeSelf && planeRight.activeSelf && !carLeft.activeSelf && !carRight.activeSelf);
		// The converter is expected to keep the helicopter dynamics from its own object in the
		// field read here by name.
		Assert.Same(converter.GetComponent<HelicopterDynamics>(), Get(converter, "heli"));
		SceneManager.LoadScene("Menu");
		Assert.True(kept);
		Assert.False(vehicle);
	}
}
