using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine, the scripts' statics and PlayerPrefs are one per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game through host/Scenes.cs on a fresh PlayerPrefs file.</summary>
static class Game {
	public static readonly string Prefs = Path.Combine(Path.GetTempPath(), "playerprefs-" + Environment.ProcessId + ".txt");

	public static void Start(params (string key, int value)[] prefs) {
		Console.SetError(TextWriter.Null);
		Environment.SetEnvironmentVariable("PLAYERPREFS", Prefs);
		File.Delete(Prefs);
		foreach ((string key, int value) in prefs) {
			PlayerPrefs.SetInt(key, value);
		}
		Scenes.Start();
	}

	// The level is loaded and all its scripts, the touch fields' too, have started.
	public static void Infinity(params (string key, int value)[] prefs) {
		Start(prefs);
		Application.LoadLevel("infinity");
		Engine.Frames(3);
	}

	public static GameObject Ball {
		get { return GameObject.Find("Blueball"); }
	}

	public static T Get<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	public static float LeverAngle() {
		float angle = GameObject.Find("Lever").transform.localRotation.eulerAngles.z;
		return angle > 180 ? angle - 360 : angle;
	}

	// World units per screen pixel: the view is 10 high on a 720 px screen.
	public static float World(float pixels) {
		return pixels * 10f / 720;
	}

	public static List<T> All<T>() where T : Component {
		List<T> found = new List<T>();
		foreach (T c in UnityEngine.Object.FindObjectsOfType(typeof(T))) {
			found.Add(c);
		}
		return found;
	}

	public static void Click(params string[] buttons) {
		foreach (string button in buttons) {
			Assert.True(Engine.Click(button), "no button " + button);
		}
		Engine.Frames(1);
	}
}
