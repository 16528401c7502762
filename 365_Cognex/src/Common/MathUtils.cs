using System;

namespace Cognex.Common
{
    /// <summary>
    /// Comparisons of values of any comparable type.
    /// </summary>
    public static class MathUtils
    {
        /// <summary>
        /// The value held inside [min, max]: min when it is below, max when it is above.
        /// </summary>
        public static T Clamp<T>(T value, T min, T max) where T : IComparable<T>
        {
            if (value.CompareTo(min) < 0)
            {
                return min;
            }
            if (value.CompareTo(max) > 0)
            {
                return max;
            }
            return value;
        }

        /// <summary>
        /// The largest of the values.
        /// </summary>
        public static T Max<T>(T first, params T[] others) where T : IComparable<T>
        {
            T max = first;
            foreach (T value in others)
            {
                if (value.CompareTo(max) > 0)
                {
                    max = value;
                }
            }
            return max;
        }
    }
}
