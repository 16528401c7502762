/*
 * Compares doubles for near-equality against the shared threshold instead of exact equality.
 */
using System;

namespace Cognex.Designer.Devices.IO.Helpers
{
    public static class DoubleExtensions
    {
        public static bool IsNear(this double value, double other)
        {
            return Math.Abs(value - other) < Constants.DOUBLE_EQUAL_THRESHOLD;
        }
    }
}
