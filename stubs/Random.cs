// Stand-in for Unity's Random: integer ranges leave out the maximum, float ranges hold it.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng = new System.Random();

		public static int seed {
			set { rng = new System.Random(value); }
		}

		public static int Range(int min, int max)
		{
			return max > min ? rng.Next(min, max) : min;
		}

		public static float Range(float min, float max)
		{
			// Only 1,000,001 evenly spaced values can come out, which is coarser than Unity.
			return min + rng.Next(0, 1000001) / 1000000f * (max - min);
		}

		public static Quaternion rotation {
			get {
				Quaternion q = new Quaternion(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
				float m = (float)System.Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
				return m < 1e-3f ? Quaternion.identity : new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
			}
		}
	}
}
