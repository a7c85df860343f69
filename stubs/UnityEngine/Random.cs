// Stand-in for the Unity engine: Random (not Unity's code).
using System;

namespace UnityEngine
{
    // Xorshift128, as Unity's generator; seeded from the clock at start, InitState fixes the sequence.
    public static class Random
    {
        private static uint s0, s1, s2, s3;

        static Random() { InitState(Environment.TickCount); }

        public static void InitState(int seed)
        {
            s0 = (uint)seed;
            s1 = s0 * 1812433253u + 1u;
            s2 = s1 * 1812433253u + 1u;
            s3 = s2 * 1812433253u + 1u;
        }

        private static uint Next()
        {
            uint t = s0 ^ (s0 << 11);
            s0 = s1; s1 = s2; s2 = s3;
            s3 = (s3 ^ (s3 >> 19)) ^ (t ^ (t >> 8));
            return s3;
        }

        // Between 0 and 1, both included.
        public static float value => (Next() & 0x007FFFFFu) * (1f / 8388607f);

        // Between min and max, both included.
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;

        // From min up to but not including max (down to but not including max when max < min); min when equal.
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive < maxExclusive) return (int)(minInclusive + (long)(Next() % (uint)((long)maxExclusive - minInclusive)));
            if (minInclusive > maxExclusive) return (int)(minInclusive - (long)(Next() % (uint)((long)minInclusive - maxExclusive)));
            return minInclusive;
        }
    }
}
