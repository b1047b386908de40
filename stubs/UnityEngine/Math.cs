// Stand-in for the Unity engine's math types: Vector3, Vector2, Quaternion, Rect, Color, Mathf and
// Random, with the members the game's scripts call.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

		// Turns a toward b about the origin and blends their lengths.
		public static Vector3 Slerp (Vector3 a, Vector3 b, float t) {
			t = Math.Clamp (t, 0, 1);
			float la = a.magnitude, lb = b.magnitude;
			if (la == 0 || lb == 0) return a + (b - a) * t;
			Vector3 na = a * (1 / la), nb = b * (1 / lb);
			float dot = Math.Clamp (na.x * nb.x + na.y * nb.y + na.z * nb.z, -1, 1);
			Vector3 across = nb - na * dot;
			if (across.magnitude < 1e-6f) return a + (b - a) * t;
			float angle = (float)Math.Acos (dot) * t;
			Vector3 turned = na * (float)Math.Cos (angle) + across * ((float)Math.Sin (angle) / across.magnitude);
			return turned * (la + (lb - la) * t);
		}

		public override string ToString () { return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains (Vector3 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		static Quaternion Turn (float degrees, float ax, float ay, float az) {
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin (half);
			return new Quaternion (ax * s, ay * s, az * s, (float)Math.Cos (half));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		// Unity's order: z first, then x, then y.
		public static Quaternion Euler (float x, float y, float z) { return Turn (y, 0, 1, 0) * Turn (x, 1, 0, 0) * Turn (z, 0, 0, 1); }
		public static Quaternion Euler (Vector3 angles) { return Euler (angles.x, angles.y, angles.z); }

		public Vector3 eulerAngles {
			get {
				double m02 = 2 * (x * z + w * y), m12 = 2 * (y * z - w * x), m22 = 1 - 2 * (x * x + y * y);
				double m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				return new Vector3 (Degrees (Math.Asin (Math.Clamp (-m12, -1, 1))), Degrees (Math.Atan2 (m02, m22)), Degrees (Math.Atan2 (m10, m11)));
			}
		}

		static float Degrees (double radians) { return (float)((radians * 180 / Math.PI + 360) % 360); }

		public static Quaternion LookRotation (Vector3 forward) {
			double flat = Math.Sqrt (forward.x * forward.x + forward.z * forward.z);
			return Euler (Degrees (Math.Atan2 (-forward.y, flat)), Degrees (Math.Atan2 (forward.x, forward.z)), 0);
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			t = Math.Clamp (t, 0, 1);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) { dot = -dot; b = new Quaternion (-b.x, -b.y, -b.z, -b.w); }
			double ka = 1 - t, kb = t;
			if (dot < 0.9995f) {
				double angle = Math.Acos (dot);
				ka = Math.Sin (ka * angle) / Math.Sin (angle);
				kb = Math.Sin (kb * angle) / Math.Sin (angle);
			}
			Quaternion q = new Quaternion ((float)(ka * a.x + kb * b.x), (float)(ka * a.y + kb * b.y), (float)(ka * a.z + kb * b.z), (float)(ka * a.w + kb * b.w));
			float length = (float)Math.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / length, q.y / length, q.z / length, q.w / length);
		}
	}

	public static class Mathf {
		public static int CeilToInt (float f) { return (int)Math.Ceiling (f); }
	}

	public static class Random {
		static System.Random dice = new System.Random ();
		public static int Range (int min, int max) { return dice.Next (min, max); }
		/// <summary>
		/// The result is always below max, unlike Unity's float Random.Range, which can return max
		/// itself.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)dice.NextDouble () * (max - min); }
	}
}
