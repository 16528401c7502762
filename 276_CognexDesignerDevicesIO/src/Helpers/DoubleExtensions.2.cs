using System;

namespace Cognex.Designer.Devices.IO.Helpers
{
    /// <summary>
    /// Extends a double type using expanded methods.
    /// </summary>
    public static class DoubleExtensions
    {
        /// <summary>
        /// Determines whether the value is close to the other value.
        /// </summary>
        /// <param name="value">The value to check.</param>
        /// <param name="other">The other value to compare.</param>
        /// <returns>True if value is close to the other, otherwise false.</returns>
        public static bool IsNear(this double value, double other)
        {
            // The 1e-50 margin is far below the gap between neighbouring doubles at ordinary
            // magnitudes (about 2.2e-16 near 1.0), so this acts as exact equality except very
            // close to zero. A NaN on either side always yields false, including two equal
            // infinities.
            return Math.Abs(value - other) < Constants.DOUBLE_EQUAL_THRESHOLD;
        }
    }
}
