// Stand-in for the Unity engine (not Unity): Vector3 and Quaternion, with the maths done by
// System.Numerics.
using System.Globalization;
using N = System.Numerics;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }

		public static float Distance (Vector3 a, Vector3 b) { return N.Vector3.Distance (a, b); }

		public static implicit operator N.Vector3 (Vector3 v) { return new N.Vector3 (v.x, v.y, v.z); }
		public static implicit operator Vector3 (N.Vector3 v) { return new Vector3 (v.X, v.Y, v.Z); }

		/// <summary>
		/// Trailing zeros are dropped, giving (0, 1.5, 20); Unity prints a fixed number of
		/// decimals.
		/// </summary>
		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Quaternion {
		N.Quaternion q;

		public static Quaternion identity { get { return new Quaternion { q = N.Quaternion.Identity }; } }

		/// <summary>The rotation that turns +z (forward) towards the direction, with +y kept up.</summary>
		internal static Quaternion LookRotation (Vector3 forward) {
			// A zero forward normalizes to NaN here, where Unity gives the identity rotation;
			// Transform.LookAt avoids it by requiring a nonzero x or z.
			N.Vector3 f = N.Vector3.Normalize (forward);
			N.Vector3 right = N.Vector3.Normalize (N.Vector3.Cross (N.Vector3.UnitY, f));
			N.Vector3 up = N.Vector3.Cross (f, right);
			N.Matrix4x4 m = new N.Matrix4x4 (right.X, right.Y, right.Z, 0, up.X, up.Y, up.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
			return new Quaternion { q = N.Quaternion.CreateFromRotationMatrix (m) };
		}

		public static Vector3 operator * (Quaternion rotation, Vector3 v) { return N.Vector3.Transform (v, rotation.q); }
	}
}
