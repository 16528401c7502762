/*
 * Represents a closed range over any comparable type, which checks whether a value lies within
 * both bounds and moves values outside it onto the nearer bound.
 */
using System;

namespace Cognex.Launcher.Controls.ViewModels.Common
{
    public class InclusiveRange<T> where T : IComparable<T>
    {
        public InclusiveRange(T minimum, T maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public T Minimum { get; private set; }
        public T Maximum { get; private set; }

        public bool IsValid(T value)
        {
            return (value.CompareTo(Minimum) >= 0) && (value.CompareTo(Maximum) <= 0);
        }

        /// <summary>
        /// For a range of 1 to 5, Clamp(0) returns 1, Clamp(7) returns 5 and Clamp(3) returns 3.
        /// </summary>
        public T Clamp(T value)
        {
            if (value.CompareTo(Minimum) < 0)
                return Minimum;

            if (value.CompareTo(Maximum) > 0)
                return Maximum;

            return value;
        }
    }
}
