/*
 * Base of every test class. It points PlayerPrefs at one temp file when the assembly loads and
 * resets the player loop before each test. It also builds objects and a wired GameManager, steps
 * frames, reads and writes private fields by reflection, compares vectors with a tolerance and
 * captures console output. Tests run one at a time because they share the static player loop, the
 * saved prefs and Console.Out.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a scene of its own: the host builds the objects with the game's classes and runs frames.
public abstract class HostTest
{
	/// <summary>
	/// The module initializer runs once when the test assembly loads, before any test code, so
	/// every test reads and writes the same prefs file under the temp folder.
	/// </summary>
	[ModuleInitializer]
	internal static void UseTestPrefs()
	{
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(Path.GetTempPath(), "flightgame-test-prefs.txt"));
	}

	protected HostTest()
	{
		// xUnit builds a new object for each test, so each test starts from a reset loop.
		PlayerLoop.Reset();
	}

	// Built inactive, set up as the inspector would, then woken as a scene load wakes it.
	protected static T Make<T>(string name, Action<T> setup = null, GameObject parent = null) where T : Component, new()
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.SetActive(false);
		T component = go.AddComponent<T>();
		if (setup != null)
			setup(component);
		go.SetActive(true);
		return component;
	}

	protected static GameObject Child(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	protected static GameManager MakeManager(Action<GameManager> setup = null)
	{
		// The manager comes with a GameProgress, a Gold linked to it, flags for five planes and 21
		// MissionInfos. The infos have _id 0 to 20, so each _id equals its list index.
		return Make<GameManager>("GameManager", gm =>
		{
			GameProgress progress = gm.gameObject.AddComponent<GameProgress>();
			progress._gold = gm.gameObject.AddComponent<Gold>();
			progress._isPlaneUnlocked = new bool[5];
			gm.gameObject.AddComponent<MissionInfoManager>()._missionInfos =
				Enumerable.Range(0, 21).Select(id => new MissionInfo { _id = id }).ToList();
			if (setup != null)
				setup(gm);
		});
	}

	protected static void Frame() { PlayerLoop.Step(); }
	/// <summary>
	/// Frame advances one step. Frames keeps stepping until the given number of seconds of game
	/// time has passed.
	/// </summary>
	protected static void Frames(float seconds) { PlayerLoop.Run(seconds); }
	protected static string SceneName { get { return SceneManager.GetActiveScene().name; } }

	// What the serializer does for private [SerializeField] fields, and a look at private state.
	protected static void Set(object target, string field, object value) { Field(target, field).SetValue(target, value); }
	protected static object Get(object target, string field) { return Field(target, field).GetValue(target); }

	/// <summary>
	/// The search climbs base types until one declares the field. A name nothing in the chain
	/// declares ends in a NullReferenceException once BaseType returns null.
	/// </summary>
	static FieldInfo Field(object target, string field)
	{
		for (Type t = target.GetType(); ; t = t.BaseType)
		{
			FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (f != null)
				return f;
		}
	}

	protected static void Near(Vector3 expected, Vector3 actual)
	{
		// The check passes only when the two points are less than 0.01 apart, and on failure it
		// shows both vectors.
		Assert.True(Vector3.Distance(expected, actual) < 0.01f, "expected " + expected + ", got " + actual);
	}

	protected static string Logged(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		// The finally restores the console even when the action throws. The tests expect Debug.Log
		// lines to arrive in the captured text.
		try { action(); }
		finally { Console.SetOut(console); }
		return log.ToString();
	}
}
