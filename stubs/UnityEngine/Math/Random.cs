// Stand-in for UnityEngine.Random (seedable pseudo-random numbers): the Unity engine can't be had here.
using System;

namespace UnityEngine
{
    public sealed class Random
    {
        static int s_seed = Environment.TickCount;
        static System.Random s_rng = new System.Random(s_seed);
        static readonly object s_lock = new object();

        public static int seed
        {
            get { return s_seed; }
            set { lock (s_lock) { s_seed = value; s_rng = new System.Random(value); } }
        }

        static double Next() { lock (s_lock) return s_rng.NextDouble(); }

        // 0..1 (rounding to float can give 1).
        public static float value { get { return (float)Next(); } }

        // Max included.
        public static float Range(float min, float max) { return min + (max - min) * value; }

        // Max excluded; min when max <= min.
        public static int Range(int min, int max)
        {
            if (max <= min) return min;
            lock (s_lock) return s_rng.Next(min, max);
        }

        public static Vector3 onUnitSphere
        {
            get
            {
                double z = Next() * 2.0 - 1.0, t = Next() * 2.0 * Math.PI, r = Math.Sqrt(1.0 - z * z);
                return new Vector3((float)(r * Math.Cos(t)), (float)(r * Math.Sin(t)), (float)z);
            }
        }
        public static Vector3 insideUnitSphere { get { return onUnitSphere * (float)Math.Pow(Next(), 1.0 / 3.0); } }
        public static Vector2 insideUnitCircle
        {
            get
            {
                double t = Next() * 2.0 * Math.PI, r = Math.Sqrt(Next());
                return new Vector2((float)(r * Math.Cos(t)), (float)(r * Math.Sin(t)));
            }
        }
    }
}
