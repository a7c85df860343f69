using System;
using TaldeDex.Internal;

namespace TaldeDex
{
	/// <summary>
	/// A seeded random number generator
	/// </summary>
	public class RandomGenerator
	{
		RandomSeedEncoder seed;
		Random random;

		/// <summary>
		/// Initialization with explicit version and level
		/// Leads to deterministic random number generation
		/// Can be used after deserialization
		/// </summary>
		public RandomGenerator (int version, int level)
		{
			seed = new RandomSeedEncoder (version, level);
			random = new Random (seed.Seed);
		}

		/// <summary>
		/// Get the seed version
		/// </summary>
		public int SeedVersion {
			get { return seed.Version; }
			private set { }
		}

		/// <summary>
		/// Get the seed level
		/// </summary>
		public int SeedLevel {
			get { return seed.Level; }
			private set { }
		}

		public override string ToString ()
		{
			return string.Format ("[RandomGenerator seed={0}]",seed);
		}

		/// <summary>
		/// Get random number seed encoded in a string
		/// </summary>
		public string GetSeedCode ()
		{
			return seed.GetCode ();
		}

		/// <summary>
		/// Decodes seed from a string and initializes the generator based on it
		/// Use only when seed is known
		/// </summary>
		public bool SetSeedCode (string code)
		{
			if (!seed.SetCode (code)) {
				return false;
			}
			// Only rebuild the generator when the code decoded, so a bad code leaves the current
			// sequence running.
			random = new Random (seed.Seed);
			return true;
		}

		/// <summary>
		/// Discouraged !
		/// While forced seeds are useful for debugging and development,
		/// </summary>
		/// <param name="forcedSeed">Forced seed.</param>
		public void ForceSeed (int forcedSeed)
		{
			seed.ForceSeed (forcedSeed);
			// Recreated so numbers drawn after this follow the forced seed from its start.
			random = new Random (seed.Seed);
		}

		public float value {
			// Next never returns int.MaxValue, so this lies in [0, 1) (float rounding can give
			// 1.0).
			get { return random.Next () / (float)int.MaxValue; }
			private set { }
		}
		/// <summary>
		/// Get random value from given range (inclusive)
		/// </summary>
		public float Range (float min, float max)
		{
			// Max is reached only if value rounds to 1.0, which rounding of a near-maximal Next
			// can produce.
			return (max - min) * value + min;
		}

		/// <summary>
		/// Get random integer number from given range
		/// </summary>
		public int Range (int min, int max)
		{
			float factor=random.Next () / (float)int.MaxValue;
			// The cast truncates toward zero, so max is normally excluded; Range(0, 10) gives
			// 0..9. Negative results round toward zero, skewing ranges that cross zero.
			return (int)((max-min) * factor + min);
		}
	}
}
