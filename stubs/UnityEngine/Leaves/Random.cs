// Stand-in for Unity's Random: a seeded generator, reseeded on Host.Reset so runs repeat.
namespace UnityEngine
{
	public static class Random
	{
		const int Seed = 12345;
		static System.Random rng = new System.Random(Seed);

		static Random()
		{
			Host.Resetting += () => rng = new System.Random(Seed);
		}

		// The maximum is excluded; an empty range gives min.
		public static int Range(int min, int max) => max > min ? rng.Next(min, max) : min;

		// Both ends are included.
		public static float Range(float min, float max) => min + (max - min) * (float)rng.NextDouble();
	}
}
