// Stand-in for Unity's Mathf.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public static float Sin(float f)
		{
			return (float)Math.Sin(f);
		}

		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}
	}
}
