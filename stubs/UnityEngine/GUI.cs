// Stand-in for the Unity engine: the immediate-mode GUI, recorded as screen lines instead of drawn.
namespace UnityEngine {
	public static class GUI {
		public static GUISkin skin { get; set; }
	}

	/// <summary>
	/// Layout calls do nothing; each Label, Box and Button adds one line to Engine.Lines, and a
	/// Button returns true once when the host clicked its text's first line or texture name.
	/// </summary>
	public static class GUILayout {
		private static readonly GUILayoutOption option = new GUILayoutOption();

		public static void BeginArea(Rect screenRect) {
		}

		public static void BeginArea(Rect screenRect, GUIStyle style) {
		}

		public static void EndArea() {
		}

		public static void BeginHorizontal(params GUILayoutOption[] options) {
		}

		public static void EndHorizontal() {
		}

		public static void BeginVertical(params GUILayoutOption[] options) {
		}

		public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) {
		}

		public static void EndVertical() {
		}

		public static void FlexibleSpace() {
		}

		public static void Space(float pixels) {
		}

		public static GUILayoutOption Width(float width) {
			return option;
		}

		public static GUILayoutOption Height(float height) {
			return option;
		}

		public static GUILayoutOption ExpandWidth(bool expand) {
			return option;
		}

		public static GUILayoutOption ExpandHeight(bool expand) {
			return option;
		}

		public static void Label(string text, params GUILayoutOption[] options) {
			Engine.Draw("Label", text);
		}

		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) {
			Engine.Draw("Label", text);
		}

		public static void Box(string text, params GUILayoutOption[] options) {
			Engine.Draw("Box", text);
		}

		public static void Box(Texture image, params GUILayoutOption[] options) {
			Engine.Draw("Box", image == null ? "" : image.name);
		}

		public static bool Button(string text, params GUILayoutOption[] options) {
			return Engine.Draw("Button", text);
		}

		public static bool Button(Texture image, params GUILayoutOption[] options) {
			return Engine.Draw("Button", image == null ? "" : image.name);
		}
	}

	public sealed class GUILayoutOption {
	}

	public sealed class GUISkin : Object {
		public GUIStyle box = new GUIStyle();
		public GUIStyle button = new GUIStyle();
		public GUIStyle textField = new GUIStyle();
		public GUIStyle label = new GUIStyle();
	}

	public sealed class GUIStyle {
		public int fontSize;
		public float fixedWidth;
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset border;
	}

	public sealed class GUIStyleState {
		public Texture2D background;
	}

	public sealed class RectOffset {
		public RectOffset(int left, int right, int top, int bottom) {
		}
	}

	public sealed class TouchScreenKeyboard {
		public static bool hideInput;
	}
}
