// Stand-in of Unity's engine: Random, with its seed.
namespace UnityEngine
{
    public sealed class Random
    {
        static int s_seed = System.Environment.TickCount;
        static System.Random s_random = new System.Random(s_seed);

        public static int seed
        {
            get { return s_seed; }
            set { s_seed = value; s_random = new System.Random(value); }
        }

        /// <summary>
        /// Draws from System.Random.NextDouble, so 1.0 never comes, unlike Unity, whose value range
        /// includes 1.
        /// </summary>
        public static float value { get { return (float)s_random.NextDouble(); } }

        public static float Range(float min, float max) { return min + (float)s_random.NextDouble() * (max - min); }

        public static int Range(int min, int max) { return max <= min ? min : s_random.Next(min, max); }
    }
}
