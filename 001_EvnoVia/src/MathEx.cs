using System;

namespace EvnoVia
{
    /// <summary>
    /// Small numeric helpers: inclusive range test, clamping and degree/radian conversion.
    /// </summary>
    public static class MathEx
    {
        /// <summary>
        /// True when min &lt;= value &lt;= max (both bounds inclusive). Also callable as
        /// value.IsRangeIn(min, max).
        /// </summary>
        public static bool IsRangeIn(this int value, int min, int max)
        {
            return (value >= min) && (value <= max);
        }
        /// <summary>
        /// Clamps value into min..max.
        /// </summary>
        public static int RangeCheck(int value, int min, int max)
        {
            if (value < min)
            {
                return min;
            }
            if (value > max)
            {
                return max;
            }
            return value;
        }
        /// <summary>
        /// Degrees to radians.
        /// </summary>
        public static double dir2Rot(double degree)
        {
            return degree * Math.PI / 180.0;
        }
        /// <summary>
        /// Radians to degrees.
        /// </summary>
        public static double rot2Dir(double radian)
        {
            return radian * 180.0 / Math.PI;
        }
    }
}
