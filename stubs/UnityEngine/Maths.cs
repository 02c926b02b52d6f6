// Stands in for Unity's vectors, rotations and random numbers.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator * (Vector2 v, float d) => new Vector2 (v.x * d, v.y * d);

		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 back => new Vector3 (0, 0, -1);

		public static Vector3 operator * (Vector3 v, float d) => new Vector3 (v.x * d, v.y * d, v.z * d);

		public static Vector3 operator / (Vector3 v, float d) => new Vector3 (v.x / d, v.y / d, v.z / d);
	}

	/// <summary>
	/// Keeps the Euler angles themselves, each from 0 to 360 degrees, not a real quaternion.
	/// </summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles { get; private set; }

		public static Quaternion identity => new Quaternion ();

		public static Quaternion Euler (float x, float y, float z) => new Quaternion { eulerAngles = new Vector3 (Wrap (x), Wrap (y), Wrap (z)) };

		static float Wrap (float angle) => (angle % 360 + 360) % 360;
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		/// <summary>
		/// Never reaches 1 here, because NextDouble excludes it, while Unity's Random.value can
		/// return 1.
		/// </summary>
		public static float value => (float) random.NextDouble ();

		public static Vector2 insideUnitCircle {
			get {
				double angle = random.NextDouble () * 2 * Math.PI, radius = Math.Sqrt (random.NextDouble ());
				return new Vector2 ((float) (radius * Math.Cos (angle)), (float) (radius * Math.Sin (angle)));
			}
		}

		public static int Range (int min, int max) => random.Next (min, max);
	}
}
