using System;
using Microsoft.Xna.Framework;

namespace VikingEngine
{
    /// <summary>
    /// Directions on screen, y growing down.
    /// </summary>
    public static class Vector2Extension
    {
        public static Vector2 Up => new Vector2(0, -1);
        public static Vector2 Down => new Vector2(0, 1);
        public static Vector2 Left => new Vector2(-1, 0);
        public static Vector2 Right => new Vector2(1, 0);

        /// <summary>
        /// The angle between two directions in degrees, from 0 to 180.
        /// </summary>
        public static float AngleBetween(this Vector2 from, Vector2 to)
        {
            float cos = Vector2.Dot(from.Normalized(), to.Normalized());
            return MathHelper.ToDegrees(MathF.Acos(Math.Clamp(cos, -1, 1)));
        }

        /// <summary>
        /// The same direction at length one; the zero vector stays zero.
        /// </summary>
        public static Vector2 Normalized(this Vector2 vector)
        {
            return vector == Vector2.Zero ? Vector2.Zero : Vector2.Normalize(vector);
        }
    }
}
