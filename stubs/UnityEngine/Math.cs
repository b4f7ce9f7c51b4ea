// Stands in for the Unity engine: the vector and quaternion types that src/ uses.
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 right { get { return new Vector2 (1, 0); } }
		public static Vector2 left { get { return new Vector2 (-1, 0); } }

		public static Vector2 operator * (Vector2 a, float d) {
			return new Vector2 (a.x * d, a.y * d);
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 back { get { return new Vector3 (0, 0, -1); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static float Distance (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float) Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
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

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		/// <summary>
		/// A turn of angle degrees about axis.
		/// </summary>
		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			float length = Vector3.Distance (axis, new Vector3 ());
			if (length == 0) {
				return identity;
			}
			double half = angle * Math.PI / 360;
			float s = (float) Math.Sin (half) / length;
			return new Quaternion (axis.x * s, axis.y * s, axis.z * s, (float) Math.Cos (half));
		}

		/// <summary>
		/// Turns about z, then x, then y, in degrees.
		/// </summary>
		public static Quaternion Euler (Vector3 euler) {
			return AngleAxis (euler.y, new Vector3 (0, 1, 0)) * AngleAxis (euler.x, new Vector3 (1, 0, 0)) * AngleAxis (euler.z, new Vector3 (0, 0, 1));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
	}
}
