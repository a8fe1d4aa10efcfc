// Stand-in for the Unity engine's vector and rotation types: the real math, handed on to
// System.Numerics, in the engine's axes (y up, z forward).
using System;
using Numerics = System.Numerics;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public static float Distance (Vector3 a, Vector3 b) { return (a - b).numerics.Length (); }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		internal Numerics.Vector3 numerics { get { return new Numerics.Vector3 (x, y, z); } }

		internal static Vector3 From (Numerics.Vector3 v) { return new Vector3 (v.X, v.Y, v.Z); }

		public override string ToString () { return string.Format ("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z); }
	}

	public struct Quaternion {
		Numerics.Quaternion q;

		public static Quaternion identity { get { return new Quaternion { q = Numerics.Quaternion.Identity }; } }

		// The rotation that turns the z axis to forward, keeping y up.
		public static Quaternion LookRotation (Vector3 forward)
		{
			Numerics.Vector3 f = forward.numerics;
			Numerics.Vector3 right = Numerics.Vector3.Cross (Numerics.Vector3.UnitY, f);
			// A zero forward gives identity here without the message Unity logs for a zero viewing
			// vector.
			if (f.Length () < 1e-6f || right.Length () < 1e-6f)
				return identity;
			f = Numerics.Vector3.Normalize (f);
			right = Numerics.Vector3.Normalize (right);
			Numerics.Vector3 up = Numerics.Vector3.Cross (f, right);
			Numerics.Matrix4x4 m = new Numerics.Matrix4x4 (right.X, right.Y, right.Z, 0, up.X, up.Y, up.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
			return new Quaternion { q = Numerics.Quaternion.CreateFromRotationMatrix (m) };
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			return new Quaternion { q = Numerics.Quaternion.Slerp (a.q, b.q, Math.Clamp (t, 0, 1)) };
		}

		public static Vector3 operator * (Quaternion rotation, Vector3 point)
		{
			return Vector3.From (Numerics.Vector3.Transform (point.numerics, rotation.q));
		}
	}
}
