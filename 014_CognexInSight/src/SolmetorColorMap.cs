using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace Cognex.InSight
{
    /// <summary>
    /// Represents a group of connected color mapping pairs for use with a color-mapped image.
    /// </summary>
    /// <remarks><para>
    /// A color map can be sent to the device to remap the colors in a color image. This is
    /// is useful for emulating the behavior of a greyscale image in a color image. For example,
    /// maximizing the contrast for red-on-black images will often result in black-and-white
    /// images being displayed. By remapping from black-white colors to black-red in the
    /// color image, a greyscale-like effect can be seen in the image when using the same
    /// contrast settings.
    /// </para></remarks>
    [System.Serializable, System.Runtime.InteropServices.ComVisible(false),
     System.Runtime.InteropServices.Guid("2FF1C775-CE10-4508-999F-4BBE1AD16ABD")]
    public sealed class SolmetorColorMap : ICollection<SolmetorColorMapEntry>
    {
        #region ICollection<SolmetorColorMapEntry> Members

        /// <summary>
        /// Add a <see cref="SolmetorColorMapEntry">color mapping pair</see> to the color map.
        /// </summary>
        /// <param name="item">The <see cref="SolmetorColorMapEntry">color map pair</see> to add.</param>
        public void Add(SolmetorColorMapEntry item)
        {
            mEntries.Add(item);
        }

        /// <summary>
        /// Add a <see cref="SolmetorColorMapEntry">color mapping pair</see> to the color map.
        /// </summary>
        /// <param name="from">The source color.</param>
        /// <param name="to">The destination color.</param>
        public void Add(Color from, Color to)
        {
            mEntries.Add(new SolmetorColorMapEntry { From = from, To = to });
        }

        /// <summary>
        /// Clears the color map.
        /// </summary>
        public void Clear()
        {
            mEntries.Clear();
        }

        /// <summary>
        /// Determines whether the color map contains a specific color mapping pair.
        /// </summary>
        /// <param name="item">The color map pair to locate in the color map.</param>
        /// <returns>True if item is found, false otherwise.</returns>
        public bool Contains(SolmetorColorMapEntry item)
        {
            return mEntries.Contains(item);
        }

        public void CopyTo(SolmetorColorMapEntry[] array, int arrayIndex)
        {
            mEntries.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Returns the number of color map pairs.
        /// </summary>
        public int Count
        {
            get { return mEntries.Count; }
        }

        bool ICollection<SolmetorColorMapEntry>.IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Removes the first occurrence of the specified <see cref="SolmetorColorMapEntry">
        /// color map pair</see> from the map.
        /// </summary>
        /// <param name="item">The color map pair to remove</param>
        public bool Remove(SolmetorColorMapEntry item)
        {
            return mEntries.Remove(item);
        }

        #region IEnumerable<SolmetorColorMapEntry> Members

        public IEnumerator<SolmetorColorMapEntry> GetEnumerator()
        {
            return mEntries.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return mEntries.GetEnumerator();
        }

        #endregion

        #endregion

        #region Private members

        public SolmetorColorMap()
        {
        }

        internal SolmetorColorMap(BinaryReader reader)
        {
            ReadBinary(reader);
        }

        internal void ReadBinary(BinaryReader reader)
        {
            // A count of zero or less reads no entries.
            for (int i = reader.ReadInt32(); i > 0; i--)
            {
                // Each entry is two 32-bit ARGB values, "from" then "to", after a leading 32-bit
                // count.
                var from = Color.FromArgb(reader.ReadInt32());
                var to = Color.FromArgb(reader.ReadInt32());
                Add(from, to);
            }
        }

        internal void WriteBinary(BinaryWriter writer)
        {
            // The count is written first so ReadBinary knows how many pairs follow; the layout
            // must stay in step with ReadBinary.
            writer.Write(mEntries.Count);

            foreach (SolmetorColorMapEntry item in mEntries)
            {
                writer.Write(item.From.ToArgb());
                writer.Write(item.To.ToArgb());
            }
        }

        /// <summary>
        /// The color map pairs in a list.
        /// </summary>
        private readonly List<SolmetorColorMapEntry> mEntries = new List<SolmetorColorMapEntry>();

        #endregion
    }

    /// <summary>
    /// Defines a "to" and "from" color mapping pair.
    /// </summary>
    [System.Serializable, System.Runtime.InteropServices.ComVisible(false),
     System.Runtime.InteropServices.Guid("A49B29F4-77B8-4B0D-A5BC-7CB8D0BEBED5")]
    public struct SolmetorColorMapEntry : System.IEquatable<SolmetorColorMapEntry>
    {
        /// <summary>
        /// The source color.
        /// </summary>
        public Color From;

        /// <summary>
        /// The destination color on the device.
        /// </summary>
        public Color To;

        private bool IsEqual(SolmetorColorMapEntry other)
        {
            // Colors are compared by ARGB value only, so a named color and an unnamed one with the
            // same ARGB count as equal.
            int fromHash = this.From.ToArgb();
            int otherFromHash = other.From.ToArgb();
            if (fromHash != otherFromHash)
            {
                return false;
            }

            fromHash = this.To.ToArgb();
            otherFromHash = other.To.ToArgb();
            return fromHash == otherFromHash;
        }

        public override bool Equals(object obj)
        {
            // Boxed entries are unwrapped through a nullable; any other object type gives false.
            SolmetorColorMapEntry? cmapEntry = obj as SolmetorColorMapEntry?;
            if (cmapEntry == null)
            {
                return false;
            }
            return this.IsEqual(cmapEntry.Value);
        }

        public override int GetHashCode()
        {
            // Combines both ARGB values so the hash agrees with IsEqual; the arithmetic may
            // overflow and wrap, which is harmless for a hash.
            int hash = 23;

            hash = (hash * 31) + From.ToArgb();
            hash = (hash * 31) + To.ToArgb();

            return hash;
        }

        #region IEquatable<SolmetorColorMapEntry> Members

        bool System.IEquatable<SolmetorColorMapEntry>.Equals(SolmetorColorMapEntry other)
        {
            return this.IsEqual(other);
        }

        #endregion
    }
}
