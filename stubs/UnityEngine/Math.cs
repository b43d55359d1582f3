// Stand-in for the Unity engine: the value types and helpers that the game's scripts call.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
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

		public static Quaternion Euler (float x, float y, float z) {
			double r = Math.PI / 360;
			double cx = Math.Cos (x * r), sx = Math.Sin (x * r);
			double cy = Math.Cos (y * r), sy = Math.Sin (y * r);
			double cz = Math.Cos (z * r), sz = Math.Sin (z * r);
			return new Quaternion ((float)(sx * cy * cz + cx * sy * sz), (float)(cx * sy * cz - sx * cy * sz),
				(float)(cx * cy * sz - sx * sy * cz), (float)(cx * cy * cz + sx * sy * sz));
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		/// <summary>
		/// Returns a value from 0 up to but not including 1, whereas Unity's range includes 1.
		/// </summary>
		public static float value { get { return random.NextSingle (); } }
	}

	public static class Mathf {
		public static float Abs (float f) {
			return Math.Abs (f);
		}

		public static float Sqrt (float f) {
			return (float)Math.Sqrt (f);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}
}
