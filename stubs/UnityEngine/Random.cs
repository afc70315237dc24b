// Part of the stand-in for the Unity engine: Random, seeded from RUNNER_SEED when it is set.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random generator = Seeded();

		internal static System.Random Seeded()
		{
			int value;
			string seed = System.Environment.GetEnvironmentVariable("RUNNER_SEED");
			return int.TryParse(seed, out value) ? new System.Random(value) : new System.Random();
		}

		internal static void Reseed() { generator = Seeded(); }

		// Minimum inclusive, maximum exclusive (as Unity's integer Range); min when max is not above it.
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
	}
}
