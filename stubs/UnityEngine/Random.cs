// Stand-in for Unity's Random: a seedable source of random numbers.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random source = new System.Random();
		static int currentSeed;

		public static int seed
		{
			get { return currentSeed; }
			set
			{
				currentSeed = value;
				source = new System.Random(value);
			}
		}

		// The maximum is excluded; an empty range gives min.
		public static int Range(int min, int max)
		{
			return max > min ? source.Next(min, max) : min;
		}

		// Both ends are included (within float rounding).
		public static float Range(float min, float max)
		{
			return min + (float)(source.NextDouble() * (max - min));
		}
	}
}
