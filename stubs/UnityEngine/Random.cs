// Part of the stand-in for the game engine: a seedable random source.
using System;

namespace UnityEngine
{
	public static class Random
	{
		static System.Random _rng = new System.Random();

		public static void InitState(int seed) { _rng = new System.Random(seed); }

		// int: max exclusive (min when the range is empty); float: both ends inclusive.
		public static int Range(int min, int max) { return max <= min ? min : _rng.Next(min, max); }
		public static float Range(float min, float max) { return min + (max - min) * value; }
		public static float value { get { return (float)(_rng.Next(0, int.MaxValue) / (double)(int.MaxValue - 1)); } }
	}
}
