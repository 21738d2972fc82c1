/*
 * Tests the airplane's scripts in scenes run by the host. BuildAirplane puts an Aircraft, a
 * GAircraft flight model, a Rigidbody and a BoxCollider on one object, and each test adds its own
 * script through the setup hook. The frame stepped at the end of the build lets start-up code run
 * before any assert. Each test then sets inputs or transforms, advances single frames or timed
 * runs, and checks what reached the flight model, the rigidbody or other objects. SoundTests does
 * the same for SoundManager, the saved volume settings and the rotor, and builds a fresh sound rig
 * on every call to Build.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AircraftTests : HostTest
{
	/// <summary>
	/// The three fields are filled by BuildAirplane. xUnit makes a new test-class object for each
	/// test, so one test's airplane never leaks into another.
	/// </summary>
	Aircraft _aircraft;
	GAircraft _model;
	Rigidbody _body;

	/// <summary>
	/// Make keeps the object inactive while this lambda runs, so the flight model, the body, the
	/// collider and any script added by setup are all in place before the object wakes.
	/// </summary>
	void BuildAirplane(System.Action<Aircraft> setup = null)
	{
		_aircraft = Make<Aircraft>("Airplane", a =>
		{
			_model = a.gameObject.AddComponent<GAircraft>();
			_body = a.gameObject.AddComponent<Rigidbody>();
			a.gameObject.AddComponent<BoxCollider>();
			if (setup != null)
				setup(a);
		});
		// One frame lets the new components run their first update before the test touches them.
		Frame();
	}

	[Fact]
	public void AircraftPassesControlsCrashAndGearToTheFlightModel()
	{
		BuildAirplane();
		_aircraft.Elevator = 0.1f;
		_aircraft.Ailerons = 0.2f;
		_aircraft.Rudder = 0.3f;
		_aircraft.Throttle = 0.4f;
		_aircraft.Brakes = 0.5f;
		_aircraft.LandingGears = 1;
		_aircraft.IsCrashed = true;
		// Each control setter is expected to write straight through to its GAircraft field, in the
		// order elevator, ailerons, rudder, throttle, brakes, gear, and IsCrashed is expected to
		// reach isCrashed.
		Assert.Equal(new[] { 0.1f, 0.2f, 0.3f, 0.4f, 0.5f, 1f },
			new[] { _model.inputElevator_output, _model.inputAilerons_output, _model.inputRudder_output, _model.inputThrottle_output, _model.inputBrakes_output, _model.inputGears_output });
		Assert.True(_model.isCrashed);
	}

	[Fact]
	public void AirbrakeSetsDragFromThrottleAndGear()
	{
		BuildAirplane(a => a.gameObject.AddComponent<Airbrake>());
		_aircraft.Throttle = 1;
		Frame();
		// Full throttle with the gear up is expected to give a drag of 0.01. After throttle 0 and
		// gear down, the next frame should read 0.07. Both checks compare to four decimals.
		Assert.Equal(0.01f, _body.drag, 4);
		_aircraft.Throttle = 0;
		_aircraft.LandingGears = 1;
		Frame();
		Assert.Equal(0.07f, _body.drag, 4);
	}

	[Fact]
	public void FlightAssistTurnsABankedAircraftAboveItsMinimumThrottle()
	{
		BuildAirplane(a => a.gameObject.AddComponent<FlightAssist>());
		// A 30-degree roll about z banks the airplane, which is the case the assist reacts to.
		_aircraft.transform.rotation = Quaternion.Euler(0, 0, 30);
		_aircraft.Throttle = 0.09f;
		Frame();
		// At a throttle of 0.09 the assist must leave the body alone. 0.5 is above its minimum, so
		// the next frame should turn it.
		Assert.Equal(Vector3.zero, _body.angularVelocity);

		_aircraft.Throttle = 0.5f;
		Frame();
		// With a positive roll on z, the assist is expected to make both the yaw rate (y) and the
		// roll rate (z) negative.
		Assert.True(_body.angularVelocity.y < 0);
		Assert.True(_body.angularVelocity.z < 0);
	}

	[Fact]
	public void CrashDetectorsTellACrashFromGroundContact()
	{
		BuildAirplane(a => a.gameObject.AddComponent<CrashDetector>());
		GameObject ground = new GameObject("Ground");
		// The contact names a freshly added SphereCollider as the aircraft's own collider. A hit
		// through that collider must count as touching the ground, not as a crash.
		Collision hit = new Collision { contacts = new[] { new ContactPoint { thisCollider = _aircraft.gameObject.AddComponent<SphereCollider>() } } };
		_aircraft.gameObject.SendMessage("OnCollisionEnter", hit);
		Assert.True(_aircraft.IsGrounded);
		Assert.False(_aircraft.IsCrashed);
		// The exit message carries no Collision at all, and it must still clear IsGrounded.
		_aircraft.gameObject.SendMessage("OnCollisionExit", null);
		Assert.False(_aircraft.IsGrounded);
		// The same contact, now made through the body's BoxCollider, must count as a crash.
		hit.contacts[0].thisCollider = _aircraft.GetComponent<BoxCollider>();
		_aircraft.gameObject.SendMessage("OnCollisionEnter", hit);
		Assert.True(_aircraft.IsCrashed);

		_aircraft.IsCrashed = false;
		// With the detector disabled, the identical hit has to leave IsCrashed false.
		_aircraft.GetComponent<CrashDetector>().enabled = false;
		_aircraft.gameObject.SendMessage("OnCollisionEnter", hit);
		Assert.False(_aircraft.IsCrashed);

		// The wing detector sits on a child of the airplane. The frame after it lets its start-up
		// run, and a trigger with any collider is then expected to crash the parent Aircraft.
		CrashDetector1 wing = Make<CrashDetector1>("Wing", null, _aircraft.gameObject);
		Frame();
		wing.gameObject.SendMessage("OnTriggerEnter", ground.AddComponent<BoxCollider>());
		Assert.True(_aircraft.IsCrashed);
	}

	[Fact]
	public void SpawnStabilizerAndCOMSetUpTheRigidbody()
	{
		BuildAirplane(a => a.gameObject.AddComponent<SpawnStabilizer>());
		// While SpawnStabilizer is present, angular drag starts at infinity.
		Assert.Equal(float.PositiveInfinity, _body.angularDrag);
		GameObject centre = Child("COM", _aircraft.gameObject);
		centre.transform.localPosition = new Vector3(0, -1, 2);
		// COM sits on a separate object with its own Rigidbody. That body's centerOfMass is
		// expected to equal comObj's local position, here (0, -1, 2).
		Make<COM>("Body", c => { c.gameObject.AddComponent<Rigidbody>(); c.comObj = centre; });
		// After 1.1 seconds the stabilizer must have restored the angular drag to 0.05 and removed
		// itself.
		Frames(1.1f);
		Assert.Equal(0.05f, _body.angularDrag);
		Assert.Null(_aircraft.GetComponent<SpawnStabilizer>());
		Rigidbody comBody = GameObject.Find("Body").GetComponent<Rigidbody>();
		Assert.Equal(new Vector3(0, -1, 2), comBody.centerOfMass);
		centre.transform.localPosition = new Vector3(0, 1, 0);
		Frame();
		// Moving comObj changes centerOfMass on the next frame, so COM reapplies the position
		// while running, not just once.
		Assert.Equal(new Vector3(0, 1, 0), comBody.centerOfMass);
	}

	[Fact]
	public void BuoyancyPushesUpAndDragsOnlyAboveWater()
	{
		BuildAirplane(a =>
		{
			// The airplane's own box is disabled so the stub's raycast, which only meets enabled
			// boxes, cannot hit the body it starts in.
			a.GetComponent<BoxCollider>().enabled = false;
			a.gameObject.AddComponent<Buoyancy>().floatingpoints = new[] { a.transform };
		});
		Frame();
		// With no water in the scene, buoyancy must add no velocity.
		Assert.Equal(Vector3.zero, _body.velocity);

		BoxCollider water = new GameObject("Water").AddComponent<BoxCollider>();
		water.transform.position = new Vector3(0, -1, 0);
		// A box of default size 1 scaled to 100 by 2 by 100 and centred at y -1 spans y -2 to 0,
		// so its top is level with the airplane at the origin.
		water.transform.localScale = new Vector3(100, 2, 100);
		Frame();
		Assert.True(_body.velocity.y > 0);
		// Touching the water is expected to push the body up and set both drag and angular drag to
		// 2.5.
		Assert.Equal(2.5f, _body.drag);
		Assert.Equal(2.5f, _body.angularDrag);
	}

	[Fact]
	public void ThrottleReplicatorEasesTowardTheInputAndSizesTheBurners()
	{
		GameObject burnerObject = new GameObject("Burner");
		burnerObject.SetActive(false);
		Afterburner burner = burnerObject.AddComponent<Afterburner>();
		BuildAirplane(a => a.gameObject.AddComponent<ThrottleReplicator>().burners = new[] { burner });
		_aircraft.Throttle = 1;
		// After half a second of full throttle input, the replicated throttle is expected to lie
		// between 0.3 and 0.5, so it eases toward 1 instead of jumping. Each burner's size must
		// equal that value.
		Frames(0.5f);
		float throttle = _aircraft.GetComponent<ThrottleReplicator>().throttle;
		Assert.InRange(throttle, 0.3f, 0.5f);
		Assert.Equal(throttle, burner.size);
	}

	[Fact]
	public void YawButtonsLogTheirPress()
	{
		YawButtonInput yaw = Make<YawButtonInput>("Yaw");
		// Logged captures the console, and the three calls must write these three lines, in this
		// order, with nothing else.
		Assert.Equal("Warning: left yaw!\nWarning: right yaw!\nWarning: yaw neutral!\n", Logged(() => { yaw.LeftYawDOWN(); yaw.RightYawDOWN(); yaw.YawUP(); }));
	}

	[Fact]
	public void GearToggleAnimatesBlocksItsButtonAndBlinksToTheNewState()
	{
		Animator plane = new GameObject("Plane").AddComponent<Animator>();
		GameObject on = new GameObject("On"), off = new GameObject("Off");
		GearToggle toggle = Make<GearToggle>("Gear", g => { g.gameObject.AddComponent<Button>(); g.plane = plane; g.on = on; g.off = off; });
		Button button = toggle.GetComponent<Button>();
		Frame();

		// Starting the toggle sets the animator's Deploying flag and blocks the button at once.
		toggle.StartToggle();
		Assert.True(plane.GetBool("Deploying"));
		Assert.False(button.interactable);
		// At 0.7 seconds "Off" is showing. At 1.7 seconds "On" is showing, so the indicator
		// alternates while the gear moves.
		Frames(0.7f);
		Assert.True(off.activeSelf && !on.activeSelf);
		Frames(1);
		Assert.True(on.activeSelf && !off.activeSelf);
		// The second call goes through even though the button is blocked, because the test calls
		// the method directly. At 3.1 seconds Deploying is clear again.
		toggle.StartToggle();
		Frames(1.4f);
		Assert.False(plane.GetBool("Deploying"));
		Frames(3.1f);
		// At 6.2 seconds the button is usable again and the indicator rests on "On".
		Assert.True(button.interactable);
		Assert.True(on.activeSelf);
	}

	[Fact]
	public void WheelEventShowsOrHidesTheWheelsAndPlaysTheGearSound()
	{
		GameObject models = new GameObject("Visual models");
		GameObject wheels = new GameObject("Wheels");
		// GearAnimation and SoundManager are both children of "Visual models", and this
		// SoundManager has only its gearStart source set.
		Make<GearAnimation>("Gear", g => g.wheels = wheels, models);
		AudioSource gearStart = new GameObject("GearStart").AddComponent<AudioSource>();
		Make<SoundManager>("Sound", s => s.gearStart = gearStart, models);

		// The animator argument is null, so WheelEvent must reach the wheels and the gear sound
		// some other way. Retracting hides the wheels and starts gearStart, and the default false
		// shows them again.
		new WheelEvent { isRetracting = true }.OnStateEnter(null, new AnimatorStateInfo(), 0);
		Assert.False(wheels.activeSelf);
		Assert.True(gearStart.isPlaying);
		new WheelEvent().OnStateEnter(null, new AnimatorStateInfo(), 0);
		Assert.True(wheels.activeSelf);
	}
}

public class SoundTests : HostTest
{
	SoundManager _sound;

	/// <summary>
	/// Each call gives a new object with a single AudioSource, so every sound in the rig is
	/// separate.
	/// </summary>
	AudioSource Source(string name) { return new GameObject(name).AddComponent<AudioSource>(); }

	void Build(bool prop)
	{
		// The saved Sound volume is set to 1 before the manager wakes, so the volumes checked
		// below carry no saved scaling.
		PlayerPrefs.SetFloat("Sound", 1);
		_sound = Make<SoundManager>("Airplane", s =>
		{
			s.gameObject.AddComponent<GAircraft>().inputThrottle_output = 1;
			s.gameObject.AddComponent<ThrottleReplicator>().burners = new Afterburner[0];
			s.engineInside = Source("Inside");
			s.engineIdle = Source("Idle");
			s.engineFull = Source("Full");
			s.gearStart = Source("GearStart");
			s.gearMiddle = Source("GearMiddle");
			s.gearEnd = Source("GearEnd");
			s.crash = Source("Crash");
			s.crashWater = Source("Splash");
			s.checkPoint = Source("CheckPoint");
			s.prop = prop;
		});
		// Forcing the replicated throttle to 1 lets the next frame read full throttle without
		// waiting for it to ease up.
		_sound.GetComponent<ThrottleReplicator>().throttle = 1;
		Frame();
	}

	[Fact]
	public void EngineSoundFollowsTheThrottleOutsideInsideAndForPropellers()
	{
		Build(false);
		// For a jet at full throttle, the expected values are idle pitch 0.5 and volume 0.25, and
		// full pitch 1.25 and volume 0.75.
		Assert.Equal(new[] { 0.5f, 0.25f, 1.25f, 0.75f }, new[] { _sound.engineIdle.pitch, _sound.engineIdle.volume, _sound.engineFull.pitch, _sound.engineFull.volume });

		// Inside swaps the outside engine sounds for the cockpit one, gives it pitch 1.5, and
		// lowers gearStart to 0.1. A second call swaps back, so Inside acts as a toggle.
		_sound.Inside();
		Frame();
		Assert.True(_sound.engineInside.enabled && !_sound.engineFull.enabled && !_sound.engineIdle.enabled);
		Assert.Equal(1.5f, _sound.engineInside.pitch);
		Assert.Equal(0.1f, _sound.gearStart.volume);
		_sound.Inside();
		Assert.True(!_sound.engineInside.enabled && _sound.engineFull.enabled);

		// A propeller rig at full throttle is expected to give idle pitch 1.2 and volume 1, and
		// full pitch and volume 1.
		Build(true);
		Assert.Equal(new[] { 1.2f, 1f, 1f, 1f }, new[] { _sound.engineIdle.pitch, _sound.engineIdle.volume, _sound.engineFull.pitch, _sound.engineFull.volume });
	}

	[Fact]
	public void GearCrashAndCheckpointSoundsPlayInTurn()
	{
		Build(false);
		_sound.Gear();
		// The gear sounds follow in turn: gearStart plays at once, gearMiddle by 1.1 seconds, and
		// gearEnd by 4.1 seconds.
		Assert.True(_sound.gearStart.isPlaying && !_sound.gearMiddle.isPlaying);
		Frames(1.1f);
		Assert.True(_sound.gearMiddle.isPlaying && !_sound.gearEnd.isPlaying);
		Frames(3);
		Assert.True(_sound.gearEnd.isPlaying);

		_sound.CheckPoint();
		Assert.True(_sound.checkPoint.isPlaying);

		// A death over water plays both the crash and the splash and silences the engines and the
		// gear.
		_sound.Death(true);
		Assert.True(_sound.crash.isPlaying && _sound.crashWater.isPlaying);
		Assert.False(_sound.engineFull.isPlaying || _sound.engineIdle.isPlaying || _sound.gearEnd.isPlaying);
		_sound.crash.Stop();
		// Once the crash sound has been stopped, a second Death must not start it again.
		_sound.Death();
		Assert.False(_sound.crash.isPlaying);
	}

	[Fact]
	public void SavedVolumesAreSetAndApplied()
	{
		AudioSource music = Source("Music");
		SetSound set = Make<SetSound>("Settings", s => { s.Sound = Source("Sound"); s.Music = music; });
		Frame();
		// Music starts at 0.5. A frame after Music is saved as 0.8, the source reads 0.8, so the
		// setting is applied again while the game runs.
		Assert.Equal(0.5f, music.volume);
		PlayerPrefs.SetFloat("Music", 0.8f);
		Frame();
		Assert.Equal(0.8f, music.volume);

		PlayerPrefs.SetFloat("Sound", 0.5f);
		GameObject plane = new GameObject("Plane");
		Child("Engine", plane).AddComponent<AudioSource>().volume = 0.6f;
		plane.AddComponent<SetSoundAirPlane>();
		Frame();
		// A child engine source at 0.6, scaled by the saved Sound of 0.5, is expected to end at
		// 0.3.
		Assert.Equal(0.3f, plane.GetComponentInChildren<AudioSource>().volume);
	}

	[Fact]
	public void RotorSpinsUpAndDownWithIsOn()
	{
		Transform[] blades = { new GameObject("B1").transform, new GameObject("B2").transform };
		Rotor rotor = Make<Rotor>("Rotor", r => r.rotors = blades);
		Frame();
		// With the rotor off, the blades sit at a z scale of 0.2.
		Assert.Equal(0.2f, blades[0].localScale.z);
		rotor.isOn = true;
		// After 1.1 seconds on, the blades reach full z scale and the rotor object reaches scale
		// one. After 1.1 seconds off, the rotor object has shrunk to zero.
		Frames(1.1f);
		Assert.Equal(1f, blades[1].localScale.z);
		Assert.Equal(Vector3.one, rotor.transform.localScale);
		rotor.isOn = false;
		Frames(1.1f);
		Assert.Equal(Vector3.zero, rotor.transform.localScale);
	}
}
