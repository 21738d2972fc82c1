/*
 * Checks on-screen UI components: pausing and settings, altimeter and speed readouts, the water
 * charge label, a throttle display, back-button handling and hiding the banner ad. Each test
 * builds its objects with Make, steps frames, and asserts on time scale, active flags, slider
 * values, label text, event counts or the scene that gets loaded.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : HostTest
{
	[Fact]
	public void PauseAndSettingsScreensDriveTheGame()
	{
		GameManager manager = MakeManager();
		GameObject joystick = new GameObject("Joystick");
		TiltControls tilt = Make<TiltControls>("Tilt");
		SettingsScreen settings = Make<SettingsScreen>("Settings", s => { s._tiltControl = tilt; s._joystick = joystick; });
		PauseScreen pause = Make<PauseScreen>("Pause", p => p._settingsScreen = settings.gameObject);
		// The pause and settings screens refer to each other, so this link is set after both
		// exist.
		settings._pauseScreen = pause.gameObject;
		settings.gameObject.SetActive(false);
		pause.gameObject.SetActive(false);
		PauseButton button = Make<PauseButton>("PauseButton", b => { b._pauseScreen = pause.gameObject; b.canvasGroup = b.gameObject.AddComponent<CanvasGroup>(); });

		button.Pause();
		// BlockRay(false) stops the pause button's canvas group from blocking raycasts.
		button.BlockRay(false);
		Assert.Equal(0, Time.timeScale);
		Assert.True(pause.gameObject.activeSelf);
		Assert.False(button.canvasGroup.blocksRaycasts);

		pause.GoToSettings();
		Assert.True(settings.gameObject.activeSelf && !pause.gameObject.activeSelf);
		// Picking either control scheme closes settings and reopens the pause screen.
		settings.SetTiltControl();
		Assert.True(tilt.enabled && !joystick.activeSelf && pause.gameObject.activeSelf && !settings.gameObject.activeSelf);
		pause.GoToSettings();
		settings.SetJoystickControl();
		Assert.True(!tilt.enabled && joystick.activeSelf && pause.gameObject.activeSelf);

		pause.ResumeGame();
		Assert.Equal(1, Time.timeScale);
		Assert.False(pause.gameObject.activeSelf);
		pause.RestartMission();
		Assert.Equal("Game", SceneName);
		Assert.True(manager.DidRestart);
		// Going to the hangar is tested on a new pause screen.
		Make<PauseScreen>("Pause").GoToHangar();
		Assert.Equal("Menu", SceneName);
	}

	[Fact]
	public void AltimeterScalesTheSliderToTheHeightsRangeOrAFixedScale()
	{
		Transform player = new GameObject("Airplane") { tag = "Player" }.transform;
		Slider slider = Make<Slider>("Slider");
		Altimeter altimeter = Make<Altimeter>("Altimeter", a => { a.gameObject.AddComponent<Text>(); a._altimeterSlider = slider; });
		Frame();
		// With dynamic scaling, heights of 500, 5000 and 50000 each read as half the slider, and
		// 200000 reads as full.
		foreach (var (height, value) in new[] { (500f, 0.5f), (5000f, 0.5f), (50000f, 0.5f), (200000f, 1f) })
		{
			player.position = new Vector3(0, height, 0);
			Frame();
			Assert.Equal(value, slider.value, 3);
		}
		player.position = new Vector3(0, 1234, 0);
		altimeter.dynamicScaling = false;
		// With a fixed scale, 1234 / 2468 puts the slider at 0.5, and the label shows the height
		// with a sign and unit.
		altimeter.altimeterHeightScale = 2468;
		Frame();
		Assert.Equal(0.5f, slider.value, 3);
		Assert.Equal("+1234 m", altimeter.GetComponent<Text>().text);
	}

	[Fact]
	public void SpeedometerWaterIndicatorAndThrottleDisplayReadTheAircraft()
	{
		Transform player = new GameObject("Airplane").transform;
		Text speed = Make<Speedometer>("Speedometer", s => { s.gameObject.AddComponent<Text>(); s._player = player; }).GetComponent<Text>();
		Frame();
		player.position = new Vector3(0, 0, 1);
		// Moving 1 unit within a single frame is expected to show as a zero-padded "097 knots".
		Frame();
		Assert.Equal("097 knots", speed.text);

		GameObject indicator = new GameObject("Indicator");
		indicator.SetActive(false);
		WaterIndicator water = Make<WaterIndicator>("Water", w => { w._indicatorGO = indicator; w._label = w.gameObject.AddComponent<Text>(); });
		Frame();
		// Spending one charge shows the indicator and lowers the label from five charges to "4/5".
		water.SpendCharge();
		Assert.True(indicator.activeSelf);
		Assert.Equal("4/5", water._label.text);

		Make<Aircraft>("Plane", a => a.gameObject.AddComponent<GAircraft>().inputThrottle_output = 0.7f);
		BombShowThrottle display = Make<BombShowThrottle>("Throttle");
		Frame();
		// The display keeps the aircraft's throttle output in a field read here by name.
		Assert.Equal(0.7f, (float)Get(display, "oldthr"));
	}

	[Fact]
	public void BackButtonAnswersEscapeWhileEnabledAndTheToggleEverySecondPress()
	{
		int pressed = 0, toggled = 0;
		BackButtonToggle back = Make<BackButtonToggle>("Back", b =>
		{
			// The private automatic enable/disable flag is set before the component starts.
			Set(b, "_automaticEnableDisable", true);
			b.DoThisWhenBackButtonPressed = new UnityEvent();
			b.DoThisWhenBackButtonPressed.AddListener(() => pressed++);
			b.DoThisWhenToggled = new UnityEvent();
			b.DoThisWhenToggled.AddListener(() => toggled++);
		});
		Assert.True(back.IsEnabled);
		Frame();
		// Four Escape presses raise the pressed event four times and the toggle event on every
		// second press, giving 2.
		for (int i = 0; i < 4; i++)
		{
			PlayerLoop.Step(0.02f, KeyCode.Escape);
			Frame();
		}
		Assert.Equal(4, pressed);
		Assert.Equal(2, toggled);

		// Deactivating the object disables the button. After reactivation, SetEnabledState(false)
		// keeps Escape from raising the pressed event.
		back.gameObject.SetActive(false);
		Assert.False(back.IsEnabled);
		back.gameObject.SetActive(true);
		back.SetEnabledState(false);
		PlayerLoop.Step(0.02f, KeyCode.Escape);
		Assert.Equal(4, pressed);
	}

	[Fact]
	public void DisableBannerAdHidesTheBanner()
	{
		// One frame is enough for the component to hide the shared banner ad.
		Make<DisableBannerAd>("Ads");
		Frame();
		Assert.False(AdmobAd.Instance().IsBannerShown);
	}
}
