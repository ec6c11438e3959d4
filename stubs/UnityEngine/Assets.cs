// Stand-in for the Unity engine: Resources, assets, renderers, the camera and PlayerPrefs.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Loads from Resources/ beside the program: path.prefab a template GameObject (one component
	/// a line, "TypeName field=value ..."), path.png a Texture2D or Sprite, path.guiskin a GUISkin.
	/// </summary>
	public static class Resources {
		public static Object Load(string path) {
			return Load(path, typeof(Texture2D));
		}

		internal static Object Load(string path, System.Type type) {
			string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path);
			Object asset = null;
			if (File.Exists(file + ".prefab")) {
				asset = Prefab(File.ReadAllLines(file + ".prefab"));
			} else if (File.Exists(file + ".png")) {
				asset = type == typeof(Sprite) ? new Sprite() : (Object) new Texture2D(1, 1);
			} else if (File.Exists(file + ".guiskin")) {
				asset = new GUISkin();
			}
			if (asset != null) {
				asset.name = Path.GetFileName(path);
			}
			return asset;
		}

		private static GameObject Prefab(string[] lines) {
			GameObject template = new GameObject("", false);
			foreach (string line in lines) {
				string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0) {
					continue;
				}
				Component c = template.AddComponent(words[0]);
				for (int i = 1; i < words.Length; i++) {
					string[] pair = words[i].Split('=');
					FieldInfo f = c.GetType().GetField(pair[0]);
					f.SetValue(c, Value(f.FieldType, pair[1]));
				}
			}
			return template;
		}

		// A number, "x,y" or "x,y,z", or asset paths joined by ';'.
		private static object Value(System.Type type, string text) {
			string[] p = text.Split(',');
			if (type == typeof(Vector2)) {
				return new Vector2(Number(p[0]), Number(p[1]));
			}
			if (type == typeof(Vector3)) {
				return new Vector3(Number(p[0]), Number(p[1]), p.Length > 2 ? Number(p[2]) : 0);
			}
			if (type.IsArray) {
				string[] paths = text.Split(';');
				System.Array assets = System.Array.CreateInstance(type.GetElementType(), paths.Length);
				for (int i = 0; i < paths.Length; i++) {
					assets.SetValue(Load(paths[i], type.GetElementType()), i);
				}
				return assets;
			}
			if (typeof(Object).IsAssignableFrom(type)) {
				return Load(text, type);
			}
			return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}

		private static float Number(string text) {
			return float.Parse(text, CultureInfo.InvariantCulture);
		}
	}

	public class Texture : Object {
	}

	public sealed class Texture2D : Texture {
		public Texture2D(int width, int height) {
		}
	}

	public sealed class Sprite : Object {
		internal Sprite() {
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public sealed class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1);
	}

	public sealed class LineRenderer : Renderer {
		private readonly Vector3[] positions = new Vector3[2];

		public void SetPosition(int index, Vector3 position) {
			positions[index] = position;
		}

		public Vector3 GetPosition(int index) {
			return positions[index];
		}
	}

	// Orthographic only; the view is 2·orthographicSize high and as wide as the screen's aspect.
	public sealed class Camera : Component {
		public float orthographicSize;
		public float nearClipPlane;
		public float farClipPlane;

		private float Height {
			get { return orthographicSize * 2; }
		}

		private float Width {
			get { return Height * Screen.width / Screen.height; }
		}

		public Vector3 WorldToViewportPoint(Vector3 position) {
			Vector3 c = transform.position;
			return new Vector3((position.x - c.x) / Width + 0.5f, (position.y - c.y) / Height + 0.5f, position.z - c.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x - 0.5f) * Width, c.y + (position.y - 0.5f) * Height, c.z + position.z);
		}

		// Screen pixels, origin bottom left.
		public Vector3 ScreenToWorldPoint(Vector3 position) {
			return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
		}
	}

	/// <summary>
	/// Kept in the plain text file named by the environment variable PLAYERPREFS (default
	/// playerprefs.txt in the current folder), one "key=value" a line, written on each set.
	/// </summary>
	public static class PlayerPrefs {
		private static string FileName {
			get {
				string name = System.Environment.GetEnvironmentVariable("PLAYERPREFS");
				return string.IsNullOrEmpty(name) ? "playerprefs.txt" : name;
			}
		}

		private static Dictionary<string, string> Read() {
			Dictionary<string, string> prefs = new Dictionary<string, string>();
			if (File.Exists(FileName)) {
				foreach (string line in File.ReadAllLines(FileName)) {
					int i = line.IndexOf('=');
					if (i > 0) {
						prefs[line.Substring(0, i)] = line.Substring(i + 1);
					}
				}
			}
			return prefs;
		}

		private static void Write(string key, string value) {
			Dictionary<string, string> prefs = Read();
			prefs[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pref in prefs) {
				lines.Add(pref.Key + "=" + pref.Value);
			}
			File.WriteAllLines(FileName, lines);
		}

		public static int GetInt(string key) {
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue) {
			int value;
			return int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			Write(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static string GetString(string key) {
			string value;
			return Read().TryGetValue(key, out value) ? value : "";
		}

		public static void SetString(string key, string value) {
			Write(key, value);
		}
	}
}
