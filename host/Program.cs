// The start: builds the game's scenes and plays the engine's part from commands on standard input.
using System;
using System.Globalization;
using TouchScript;
using UnityEngine;

public static class Program {
	public static void Main() {
		Scenes.Start();
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) {
				continue;
			}
			try {
				Run(words, line.Trim());
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				Console.WriteLine("bad command: " + line);
			}
		}
	}

	private static void Run(string[] words, string line) {
		switch (words[0]) {
			case "frames":
				Engine.Frames(int.Parse(words[1]));
				break;
			case "press":
				TouchManager.Press(int.Parse(words[1]), Number(words[2]), Number(words[3]));
				break;
			case "move":
				TouchManager.Move(int.Parse(words[1]), Number(words[2]), Number(words[3]));
				break;
			case "release":
				TouchManager.Release(int.Parse(words[1]));
				break;
			case "click":
				string name = line.Substring(words[0].Length).Trim();
				if (!Engine.Click(name)) {
					Console.WriteLine("no button: " + name);
				}
				break;
			case "show":
				foreach (string shown in Engine.Lines) {
					Console.WriteLine(shown);
				}
				Console.WriteLine(Status());
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	private static float Number(string text) {
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	// Ball position and speed, lever angle and colour, score, time scale, level elements and clouds.
	private static string Status() {
		GameObject ball = GameObject.Find("Blueball");
		if (ball == null) {
			return "status: splash";
		}
		GameObject lever = GameObject.Find("Lever");
		float angle = lever.transform.localRotation.eulerAngles.z;
		Color colour = lever.GetComponent<SpriteRenderer>().color;
		return string.Format(CultureInfo.InvariantCulture,
			"status: ball {0:0.00},{1:0.00} speed {2:0.00},{3:0.00} lever {4:0} colour {5:0.00},{6:0.00},{7:0.00} score {8} timescale {9} platforms {10} clouds {11}",
			ball.transform.position.x, ball.transform.position.y, ball.rigidbody2D.velocity.x, ball.rigidbody2D.velocity.y,
			angle > 180 ? angle - 360 : angle, colour.r, colour.g, colour.b,
			GameObject.Find("BStart").GetComponent<RandomLevelBuilder>().scoreString, Time.timeScale,
			UnityEngine.Object.FindObjectsOfType(typeof(BoxCollider2D)).Length - 1,
			UnityEngine.Object.FindObjectsOfType(typeof(SingleCloudHandler)).Length);
	}
}
