using System;

namespace Cognex.VisionProUI.Controls.Internal.Utils
{
    /// <summary>Comparisons of doubles that the edit view models use before they write a value back.</summary>
    public static class DoubleExtensions
    {
        /// <summary>True when the two values differ by no more than the tolerance.</summary>
        public static bool IsApproximatelyEqualsTo(this double value, double other, double tolerance)
        {
            return Math.Abs(value - other) <= tolerance;
        }
    }
}
