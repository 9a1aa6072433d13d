// A plain stand-in for the Unity engine: its vector, rotation, rectangle and colour values.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		/// <summary>
		/// Trailing zeros are dropped, where Unity prints a fixed number of decimals.
		/// </summary>
		public override string ToString () {
			return $"({x:0.##}, {y:0.##}, {z:0.##})";
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		// Degrees; rotates about z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) {
			return Turn(y, 0, 1, 0) * Turn(x, 1, 0, 0) * Turn(z, 0, 0, 1);
		}

		// Degrees, as Euler takes them.
		public Vector3 eulerAngles {
			// Gives pitch between -90 and 90 and yaw and roll between -180 and 180, where Unity
			// gives each angle between 0 and 360.
			get {
				var pitch = Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1));
				var yaw = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				var roll = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), (float)(roll * 180 / Math.PI));
			}
		}

		// Turns +z onto forward, keeping y up: a pitch about x, then a yaw about y.
		public static Quaternion LookRotation (Vector3 forward) {
			var level = Math.Sqrt(forward.x * forward.x + forward.z * forward.z);
			return Euler((float)(Math.Atan2(-forward.y, level) * 180 / Math.PI), (float)(Math.Atan2(forward.x, forward.z) * 180 / Math.PI), 0);
		}

		static Quaternion Turn (float degrees, float ax, float ay, float az) {
			var half = degrees * Math.PI / 360;
			var sin = (float)Math.Sin(half);
			return new Quaternion(ax * sin, ay * sin, az * sin, (float)Math.Cos(half));
		}

		public override string ToString () {
			return $"({x:0.###}, {y:0.###}, {z:0.###}, {w:0.###})";
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector3 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString () {
			return $"({x}, {y}, {width}, {height})";
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}
}
