// The game's two scenes, built in code with the values Unity's inspector held: "splash" (0) and "infinity" (1).
using System.Reflection;
using TouchScript.Layers;
using UnityEngine;

public static class Scenes {
	static Scenes() {
		Engine.AddScene("splash", Splash);
		Engine.AddScene("infinity", Infinity);
	}

	// Starts the game as the player would: a 1280 × 720 screen and the splash scene.
	public static void Start() {
		Screen.width = 1280;
		Screen.height = 720;
		Engine.Start();
	}

	private static Camera MainCamera() {
		GameObject main = new GameObject("Main Camera");
		main.transform.position = new Vector3(0, 0, -10);
		Camera cam = main.AddComponent<Camera>();
		cam.orthographicSize = 5;
		cam.nearClipPlane = 0.3f;
		cam.farClipPlane = 1000;
		main.AddComponent<CameraLayer>();
		return cam;
	}

	private static void Splash() {
		Camera cam = MainCamera();
		cam.gameObject.AddComponent<initSplashTouch>().mainCam = cam;

		GameObject satellite = new GameObject("Satellite");
		satellite.AddComponent<SpriteRenderer>().enabled = false;

		GameObject logo = new GameObject("Logo");
		Sats sats = logo.AddComponent<Sats>();
		sats.prefab = satellite;
		sats.numObjects = 8;
		sats.parent = logo;
		sats.initVisible = true;
	}

	private static void Infinity() {
		Camera cam = MainCamera();
		GameObject main = cam.gameObject;

		GameObject ball = new GameObject("Blueball");
		ball.transform.position = new Vector3(0, 2, 0);
		ball.AddComponent<Rigidbody2D>();
		ball.AddComponent<CircleCollider2D>().radius = 0.5f;
		ball.AddComponent<collidingState>();
		MaterialSwitch materials = ball.AddComponent<MaterialSwitch>();
		materials.Player = ball;
		materials.JumpMaterial = new PhysicsMaterial2D();
		materials.JumpMaterial.name = "Jump";
		materials.RollMaterial = new PhysicsMaterial2D();
		materials.RollMaterial.name = "Roll";

		GameObject lever = new GameObject("Lever");
		lever.AddComponent<SpriteRenderer>();
		lever.transform.parent = ball.transform;

		GameObject start = new GameObject("BStart");
		start.AddComponent<BoxCollider2D>().size = new Vector2(10, 1);
		RandomLevelBuilder builder = start.AddComponent<RandomLevelBuilder>();
		builder.player = ball;
		builder.infinity = true;

		main.AddComponent<SmoothCamera2D>().target = ball.transform;
		main.AddComponent<initTouchfields>().mainCam = cam;
		masterControll master = main.AddComponent<masterControll>();
		master.player = ball;
		master.mainCam = cam;

		inGameMenu menu = main.AddComponent<inGameMenu>();
		menu.customGuiSkin = Resources.Load("RollerballSkin") as GUISkin;
		menu.scoreSourceGO = start;
		menu.generalMessage = "Paused";
		// Blank placeholders named after their fields without "Tex".
		foreach (FieldInfo f in typeof(inGameMenu).GetFields()) {
			if (f.FieldType == typeof(Texture2D)) {
				Texture2D placeholder = new Texture2D(1, 1);
				placeholder.name = f.Name.Replace("Tex", "");
				f.SetValue(menu, placeholder);
			}
		}

		cloudSpawn clouds = main.AddComponent<cloudSpawn>();
		clouds.Player = ball;
		clouds.mainCam = cam;

		new GameObject("HelpSign").AddComponent<NoobCubeScript>();
	}
}
