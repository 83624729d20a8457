using System;
using Microsoft.Xna.Framework;

namespace VikingEngine
{
    /// <summary>
    /// Random numbers from one shared generator.
    /// </summary>
    public static class Rng
    {
        private static Random random = new Random();

        public static float NextFloat(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        /// <summary>
        /// max is exclusive.
        /// </summary>
        public static int NextInt(int min, int max)
        {
            return random.Next(min, max);
        }

        /// <summary>
        /// A random point on the circle of radius one.
        /// </summary>
        public static Vector2 OnUnitCircle
        {
            get
            {
                float angle = NextFloat(0, MathHelper.TwoPi);
                return new Vector2(MathF.Cos(angle), MathF.Sin(angle));
            }
        }
    }
}
