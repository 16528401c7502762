using System;

namespace Cognex.Extensions
{
    /// <summary>Rounding helpers for sizes given as floating point numbers.</summary>
    public static class MathExtensions
    {
        /// <summary>Rounds the value to a whole number with the given midpoint rule.</summary>
        public static int Round(float value, MidpointRounding mode)
        {
            return (int)Math.Round(value, mode);
        }
    }
}
