// Stand-in for the Unity engine: vectors, rotations, colours and the math helpers.
namespace UnityEngine {
	public struct Vector2 {
		public float x;
		public float y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 up {
			get { return new Vector2(0, 1); }
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) {
			return new Vector2(a.x + b.x, a.y + b.y);
		}

		public static Vector2 operator *(Vector2 a, float d) {
			return new Vector2(a.x * d, a.y * d);
		}

		public static implicit operator Vector3(Vector2 v) {
			return new Vector3(v.x, v.y, 0);
		}

		public static implicit operator Vector2(Vector3 v) {
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero {
			get { return new Vector3(0, 0, 0); }
		}

		public static Vector3 forward {
			get { return new Vector3(0, 0, 1); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 Scale(Vector3 a, Vector3 b) {
			return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}

		// A critically damped spring that reaches the target in about smoothTime.
		public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime) {
			float omega = 2f / smoothTime;
			float x = omega * Time.deltaTime;
			float decay = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
			Vector3 change = current - target;
			Vector3 temp = (currentVelocity + change * omega) * Time.deltaTime;
			currentVelocity = (currentVelocity - temp * omega) * decay;
			return target + (change + temp) * decay;
		}
	}

	public struct Quaternion {
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity {
			get { return new Quaternion(0, 0, 0, 1); }
		}

		// Turns about z, then x, then y, as Unity does.
		public static Quaternion Euler(Vector3 euler) {
			float h = Mathf.Deg2Rad / 2;
			Quaternion qx = new Quaternion((float) System.Math.Sin(euler.x * h), 0, 0, (float) System.Math.Cos(euler.x * h));
			Quaternion qy = new Quaternion(0, (float) System.Math.Sin(euler.y * h), 0, (float) System.Math.Cos(euler.y * h));
			Quaternion qz = new Quaternion(0, 0, (float) System.Math.Sin(euler.z * h), (float) System.Math.Cos(euler.z * h));
			return qy * qx * qz;
		}

		public Vector3 eulerAngles {
			get {
				float ax = (float) System.Math.Asin(System.Math.Clamp(-2 * (y * z - w * x), -1, 1));
				float ay = (float) System.Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				float az = (float) System.Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
			}
		}

		private static float Degrees(float radians) {
			float d = radians / Mathf.Deg2Rad;
			return d < 0 ? d + 360 : d;
		}

		internal Quaternion Inverse() {
			return new Quaternion(-x, -y, -z, w);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * q.Inverse();
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;

		public Color(float r, float g, float b) {
			this.r = r;
			this.g = g;
			this.b = b;
		}

		// t is clamped to 0..1.
		public static Color Lerp(Color from, Color to, float t) {
			t = System.Math.Clamp(t, 0, 1);
			return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t);
		}
	}

	// Layout does nothing here, so a Rect holds nothing.
	public struct Rect {
		public Rect(float x, float y, float width, float height) {
		}
	}

	public static class Mathf {
		public const float Deg2Rad = (float) (System.Math.PI / 180);

		public static float Abs(float f) {
			return System.Math.Abs(f);
		}

		public static float Sin(float f) {
			return (float) System.Math.Sin(f);
		}

		public static float Cos(float f) {
			return (float) System.Math.Cos(f);
		}

		public static int RoundToInt(float f) {
			return (int) System.Math.Round(f);
		}
	}

	public static class Random {
		private static readonly System.Random random = new System.Random();

		public static float Range(float min, float max) {
			return min + (float) random.NextDouble() * (max - min);
		}

		// max is excluded.
		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}
}
