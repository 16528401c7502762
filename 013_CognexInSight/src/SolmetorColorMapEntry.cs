/*
 * Pairs an original color with its replacement, with equality and hashing built on the ARGB values
 * of both colors so that two Colors with the same channels match even if only one of them is
 * named.
 */
namespace Cognex.InSight
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Represents an entry in a <see cref="SolmetorColorMap"/>.
    /// </summary>
    ///
    [Serializable]
    [ComVisible(false)]
    [Guid("A49B29F4-77B8-4B0D-A5BC-7CB8D0BEBED5")]
    public struct SolmetorColorMapEntry : IEquatable<SolmetorColorMapEntry>
    {
        #region IEquatable

        private bool IsEqual(SolmetorColorMapEntry other)
        {
            return From.ToArgb() == other.From.ToArgb() &&
                To.ToArgb() == other.To.ToArgb();
        }

        public override bool Equals(object obj)
        {
            // The nullable cast yields null for a null or non-entry argument, so the check below
            // returns false in both cases.
            SolmetorColorMapEntry? other = obj as SolmetorColorMapEntry?;

            if (!other.HasValue)
                return false;

            return IsEqual(other.Value);
        }

        public override int GetHashCode()
        {
            // Hashes the same ARGB values that IsEqual compares, so equal entries hash alike. For
            // example, From = 0 and To = 0 give (713 + 0) * 31 + 0 = 22103.
            return ((23 * 31) + From.ToArgb()) * 31 + To.ToArgb();
        }

        bool IEquatable<SolmetorColorMapEntry>.Equals(SolmetorColorMapEntry other)
        {
            return IsEqual(other);
        }

        #endregion IEquatable

        #region Fields

        /// <summary>
        /// Gets an original color value to replace.
        /// </summary>
        ///
        public Color From;

        /// <summary>
        /// Gets a replacement color value.
        /// </summary>
        ///
        public Color To;

        #endregion Fields
    }
}
