using System;

namespace VikingEngine
{
    /// <summary>
    /// Math on floats.
    /// </summary>
    public static class Mathf
    {
        public static float Min(float a, float b) => Math.Min(a, b);
        public static int Min(int a, int b) => Math.Min(a, b);
        public static float Max(float a, float b) => Math.Max(a, b);
        public static int Max(int a, int b) => Math.Max(a, b);
        public static float Abs(float value) => Math.Abs(value);
        public static float Sign(float value) => Math.Sign(value);
        public static float Floor(float value) => MathF.Floor(value);
        public static float Ceiling(float value) => MathF.Ceiling(value);
        public static float Sin(float radians) => MathF.Sin(radians);
        public static float Cos(float radians) => MathF.Cos(radians);

        /// <summary>
        /// t is kept between 0 and 1.
        /// </summary>
        public static float Lerp(float from, float to, float t)
        {
            return from + (to - from) * Math.Clamp(t, 0, 1);
        }

        /// <summary>
        /// Moves current toward target by at most maxDelta, without passing it.
        /// </summary>
        public static float MoveTowards(float current, float target, float maxDelta)
        {
            if (Math.Abs(target - current) <= maxDelta)
            {
                return target;
            }
            return current + Math.Sign(target - current) * maxDelta;
        }
    }
}
