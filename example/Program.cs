// The host's part: builds in code what the Menu and Game scenes would hold, with the game's own classes,
// runs frames with the player-loop stand-in and presses buttons where a player would.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Each name becomes an AchievementNames entry on the Achievements component. Reached counts a
    /// name as reached when the PlayerPrefs int stored under "Achievement" plus that name is above
    /// zero.
    /// </summary>
    static readonly string[] AchievementNames =
    {
        "FirstSteps", "AllAchievements", "CampaignComplete", "CampaignPerfect", "Pro", "ProPerfect", "PocketsFlooded",
        "AircraftCollector", "Reserved8", "Reserved9", "Reserved10", "Reserved11", "HighSpeed", "ThinAir", "SpaceAce",
        "Reserved15", "LongDrop", "DiveSpeed", "SunDiver", "YouDead"
    };

    static void Main()
    {
        // Menu scene: the GameManager object, built inactive, set up as the inspector would, then woken.
        GameObject managerObject = new GameObject("GameManager");
        // The object is built inactive so that no Awake or OnEnable runs while components are
        // added. At SetActive(true), each behaviour gets Awake and then OnEnable in the order it
        // was added, with its fields already filled as a loaded scene would have them.
        managerObject.SetActive(false);
        GameManager manager = managerObject.AddComponent<GameManager>();
        Gold gold = managerObject.AddComponent<Gold>();
        GameProgress progress = managerObject.AddComponent<GameProgress>();
        progress._gold = gold;
        progress._isPlaneUnlocked = new bool[5];
        // Eleven missions with ids 0 to 10, so each mission's list index equals its id.
        managerObject.AddComponent<MissionInfoManager>()._missionInfos =
            Enumerable.Range(0, 11).Select(id => new MissionInfo { _id = id }).ToList();
        managerObject.SetActive(true);
        // One 0.02 s frame runs Start on the manager's components before the saved values are
        // printed.
        PlayerLoop.Step();
        Console.WriteLine("Saved before this run: gold {0}, mission 1 star 0 {1}, achievements reached {2}",
            PlayerPrefsHelper.GetGold(), progress.IsStarUnlocked(1, 0), Reached().Count);

        manager.CurrentMission = 1;
        // Both the mission number and its info are set before PlayMission; list index 1 holds the
        // mission with id 1.
        manager.CurrentMissionInfo = managerObject.GetComponent<MissionInfoManager>()._missionInfos[1];
        manager.PlayMission();
        // The bool conversion is false for a destroyed object, so this shows whether the
        // GameManager outlived the scene load.
        Console.WriteLine("PlayMission loaded scene: {0}, GameManager kept: {1}", SceneManager.GetActiveScene().name, (bool)manager);

        // Game scene.
        GameObject airplane = new GameObject("Airplane") { tag = "Player" };
        // Built inactive for the same reason: every component and the start position are in place
        // before any Awake or OnEnable runs on the airplane.
        airplane.SetActive(false);
        Rigidbody body = airplane.AddComponent<Rigidbody>();
        airplane.AddComponent<GAircraft>();
        Aircraft aircraft = airplane.AddComponent<Aircraft>();
        airplane.AddComponent<Airbrake>();
        airplane.AddComponent<FlightAssist>();
        airplane.AddComponent<CrashDetector>();
        // An empty array, not null, for the burners.
        airplane.AddComponent<ThrottleReplicator>().burners = new Afterburner[0];
        BoxCollider hull = airplane.AddComponent<BoxCollider>();
        airplane.transform.position = new Vector3(0, 200, 0);
        airplane.SetActive(true);

        GameObject slider = new GameObject("AltimeterSlider");
        GameObject altimeterObject = new GameObject("Altimeter");
        // The slider is assigned before the Altimeter wakes; the Text on the same object is the
        // altitude label printed in the loop.
        altimeterObject.SetActive(false);
        Text altitudeLabel = altimeterObject.AddComponent<Text>();
        altimeterObject.AddComponent<Altimeter>()._altimeterSlider = slider.AddComponent<Slider>();
        altimeterObject.SetActive(true);
        GameObject speedometerObject = new GameObject("Speedometer");
        speedometerObject.SetActive(false);
        Text speedLabel = speedometerObject.AddComponent<Text>();
        speedometerObject.AddComponent<Speedometer>()._player = airplane.transform;
        speedometerObject.SetActive(true);

        GameObject achievementsObject = new GameObject("Achievements");
        achievementsObject.SetActive(false);
        Achievements achievements = achievementsObject.AddComponent<Achievements>();
        achievements.campaigns = new List<LevelList>();
        achievements.achievements = AchievementNames.Select(n => new AchievementNames { name = n }).ToList();
        achievementsObject.SetActive(true);

        new GameObject("NotificationWaypoint").AddComponent<AudioSource>();
        BadWaypoints waypoint = new GameObject("Waypoint").AddComponent<BadWaypoints>();
        waypoint.transform.position = new Vector3(0, 230, 300);
        waypoint.WaypointReached += () => Console.WriteLine("Waypoint reached");

        GameObject pauseScreen = new GameObject("PauseScreen");
        pauseScreen.AddComponent<PauseScreen>();
        // The PauseScreen component is added while its object is active, so it wakes; the object
        // is then hidden.
        pauseScreen.SetActive(false);
        PauseButton pauseButton = new GameObject("PauseButton").AddComponent<PauseButton>();
        pauseButton._pauseScreen = pauseScreen;

        // A few seconds of flight: the throttle goes in through Aircraft; the example moves the airplane as the flight model would.
        PlayerLoop.Step(0.02f);
        aircraft.Throttle = 0.8f;
        for (int frame = 1; frame <= 150; frame++)
        {
            // Throttle 0.8 gives 125 × 0.8 = 100 forward and 10 up. Each 0.02 s frame moves 2
            // forward and 0.2 up, so 150 frames carry the airplane from (0, 200, 0) to (0, 230,
            // 300), the waypoint's position.
            body.velocity = new Vector3(0, 10, 125 * aircraft.Throttle);
            airplane.transform.position += body.velocity * 0.02f;
            PlayerLoop.Step(0.02f);
            // Every 50 frames, one simulated second, prints the altimeter and speedometer labels
            // and the Rigidbody's drag.
            if (frame % 50 == 0)
                Console.WriteLine("t={0:0.0}s altitude {1}, speed {2}, drag {3:0.000}", Time.time, altitudeLabel.text, speedLabel.text, body.drag);
        }

        // Delivers the trigger message by hand with the hull collider, as the physics engine would
        // when the airplane enters the waypoint. The handler above prints only if BadWaypoints
        // raises WaypointReached.
        waypoint.gameObject.SendMessage("OnTriggerEnter", hull);

        // Time.timeScale is printed after pausing and again after resuming.
        pauseButton.Pause();
        Console.WriteLine("Paused: time scale " + Time.timeScale);
        pauseScreen.GetComponent<PauseScreen>().ResumeGame();
        Console.WriteLine("Resumed: time scale " + Time.timeScale);

        achievements.OnLevelComplete();
        progress.UnlockStar(1, 0);
        gold.Add(500);
        // The level completion, star unlock and gold added just above all run before this print,
        // so any achievements they save appear in it.
        Console.WriteLine("Level complete, achievements saved: " + string.Join(", ", Reached()));

        // NextMission and GoToHangar each load a scene; the active scene name is printed after
        // each one.
        manager.NextMission();
        Console.WriteLine("NextMission loaded scene: {0} (mission {1})", SceneManager.GetActiveScene().name, manager.CurrentMission);
        manager.GoToHangar();
        Console.WriteLine("GoToHangar loaded scene: " + SceneManager.GetActiveScene().name);

        // Set beside the first print, this shows what the run saved.
        Console.WriteLine("Saved now: gold {0}, mission 1 star 0 {1}, achievements reached {2}",
            PlayerPrefsHelper.GetGold(), progress.IsStarUnlocked(1, 0), Reached().Count);
    }

    /// <summary>
    /// PlayerPrefs.GetInt gives 0 for a missing key, so a name that was never saved counts as not
    /// reached.
    /// </summary>
    static List<string> Reached()
    {
        return AchievementNames.Where(n => PlayerPrefs.GetInt("Achievement" + n) > 0).ToList();
    }
}
