using System.Globalization;

namespace TaldeDex.Internal
{
    /// <summary>
    /// A random seed fixed by a version and a level, written as a short code "version-level-seed"
    /// (hexadecimal) so a sequence can be repeated elsewhere.
    /// </summary>
    public class RandomSeedEncoder
    {
        public int Version { get; private set; }
        public int Level { get; private set; }
        public int Seed { get; private set; }

        public RandomSeedEncoder(int version, int level)
        {
            Version = version;
            Level = level;
            Seed = MakeSeed(version, level);
        }

        static int MakeSeed(int version, int level)
        {
            unchecked
            {
                uint h = 2166136261;
                h = (h ^ (uint)version) * 16777619;
                h = (h ^ (uint)level) * 16777619;
                return (int)(h & 0x7fffffff);
            }
        }

        public string GetCode()
        {
            return string.Format("{0:X}-{1:X}-{2:X}", Version, Level, Seed);
        }

        /// <summary>
        /// Reads a code made by GetCode; a malformed one returns false and changes nothing.
        /// </summary>
        public bool SetCode(string code)
        {
            string[] parts = code == null ? new string[0] : code.Split('-');
            int version, level, seed;
            if (parts.Length != 3
                || !int.TryParse(parts[0], NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out version)
                || !int.TryParse(parts[1], NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out level)
                || !int.TryParse(parts[2], NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out seed))
            {
                return false;
            }
            Version = version;
            Level = level;
            Seed = seed;
            return true;
        }

        public void ForceSeed(int seed)
        {
            Seed = seed;
        }

        public override string ToString()
        {
            return "[RandomSeedEncoder version=" + Version + ", level=" + Level + ", seed=" + Seed + "]";
        }
    }
}
