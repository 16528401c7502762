namespace Cognex.InSight
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Linq;
    using System.IO;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Represents a color map as a collection of entries.
    /// </summary>
    ///
    [Serializable]
    [ComVisible(false)]
    [Guid("2FF1C775-CE10-4508-999F-4BBE1AD16ABD")]
    public sealed class SolmetorColorMap : ICollection<SolmetorColorMapEntry>
    {
        #region Fields

        /// <summary>
        /// Entries keep their insertion order, and duplicates are allowed.
        /// </summary>
        private readonly List<SolmetorColorMapEntry> mEntries = new List<SolmetorColorMapEntry>();

        #endregion Fields

        #region Construction

        /// <summary>
        /// Initializes a new instance of <see cref="SolmetorColorMap"/>.
        /// </summary>
        ///
        public SolmetorColorMap()
        {
        }

        /// <summary>
        /// Constructs the object from binary data
        /// </summary>
        ///
        /// <param name="reader">
        /// Binary data to read from.
        /// </param>
        ///
        internal SolmetorColorMap(BinaryReader reader)
        {
            // Entries are added in stream order; a stream that ends too early throws
            // EndOfStreamException.
            ReadBinary(reader);
        }
        #endregion Construction

        #region ICollection<SolmetorColorMapEntry>

        /// <summary>
        /// Adds an item to the <see cref="SolmetorColorMap"/>
        /// </summary>
        ///
        /// <param name="item">
        /// The object to add to the <see cref="SolmetorColorMap"/>.
        /// </param>
        ///
        public void Add(SolmetorColorMapEntry item)
        {
            mEntries.Add(item);
        }

        /// <summary>
        /// Adds an item to the <see cref="SolmetorColorMap"/>
        /// </summary>
        ///
        /// <param name="from">
        /// The original color value to find.
        /// </param>
        ///
        /// <param name="to">
        /// The replacement color value.
        /// </param>
        ///
        public void Add(Color from, Color to)
        {
            mEntries.Add(new SolmetorColorMapEntry { From = from, To = to });
        }

        /// <summary>
        /// Removes all items from the <see cref="SolmetorColorMap"/>.
        /// </summary>
        ///
        public void Clear()
        {
            mEntries.Clear();
        }

        /// <summary>
        /// Determines whether the <see cref="SolmetorColorMap"/> collection 
        /// contains a specific value.
        /// </summary>
        ///
        /// <returns>
        /// true if <paramref name="item"/> is found in the <see cref="SolmetorColorMap"/>;
        /// otherwise, false.
        /// </returns>
        ///
        /// <param name="item">
        /// The object to locate in the <see cref="SolmetorColorMap"/>.
        /// </param>
        ///
        public bool Contains(SolmetorColorMapEntry item)
        {
            // Uses the entry's ARGB-based equality, so a color's name does not affect the match.
            return mEntries.Contains(item);
        }

        /// <summary>
        /// Copies the elements of the <see cref="SolmetorColorMap"/> to
        /// an <see cref="Array"/>, starting at a particular <see cref="Array"/> index.
        /// </summary>
        ///
        /// <param name="array">
        /// The one-dimensional <see cref="Array"/> that is the destination of
        /// the elements copied from <see cref="SolmetorColorMap"/>.
        /// The <see cref="Array"/> must have zero-based indexing.
        /// </param>
        ///
        /// <param name="arrayIndex">
        /// The zero-based index in <paramref name="array"/> at which copying begins.
        /// </param>
        ///
        public void CopyTo(SolmetorColorMapEntry[] array, int arrayIndex)
        {
            mEntries.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Gets the number of elements contained in the <see cref="SolmetorColorMap"/>.
        /// </summary>
        ///
        /// <returns>
        /// The number of elements contained in the <see cref="SolmetorColorMap"/>.
        /// </returns>
        ///
        public int Count
        {
            get { return mEntries.Count; }
        }

        bool ICollection<SolmetorColorMapEntry>.IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Removes the first occurrence of a specific object from the <see cref="SolmetorColorMap"/>.
        /// </summary>
        ///
        /// <returns>
        /// true if item was successfully removed from the <see cref="SolmetorColorMap"/>;
        /// otherwise, false.
        ///
        /// This method also returns false if item is not found in the <see cref="SolmetorColorMap"/>.
        /// </returns>
        ///
        /// <param name="item">
        /// The object to remove from the <see cref="SolmetorColorMap"/>.
        /// </param>
        ///
        public bool Remove(SolmetorColorMapEntry item)
        {
            // Removes only the first matching entry, in ARGB terms, when duplicates exist.
            return mEntries.Remove(item);
        }

        /// <summary>
        /// Returns an enumerator that iterates through the <see cref="SolmetorColorMap"/>.
        /// </summary>
        ///
        /// <returns>
        /// An <see cref="IEnumerator{T}"/> that can be used to
        /// iterate through the collection.
        /// </returns>
        ///
        public IEnumerator<SolmetorColorMapEntry> GetEnumerator()
        {
            return ((IEnumerable<SolmetorColorMapEntry>)mEntries).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<SolmetorColorMapEntry>)mEntries).GetEnumerator();
        }

        #endregion ICollection<SolmetorColorMapEntry>

        #region Binary

        internal void ReadBinary(BinaryReader reader)
        {
            // The format is an Int32 count followed by that many From/To pairs of ARGB Int32
            // values. A zero or negative count adds nothing. Entries are appended to any existing
            // ones.
            for (Int32 count = reader.ReadInt32(); count > 0; count--)
            {
                var entry = Color.FromArgb((int)reader.ReadInt32());
                // From must be read before To, the same order WriteBinary uses.
                var replacement = Color.FromArgb((int)reader.ReadInt32());

                Add(entry, replacement);
            }
        }

        internal void WriteBinary(BinaryWriter writer)
        {
            // Writes the same layout that ReadBinary expects, so the two methods must change
            // together.
            writer.Write(mEntries.Count);

            foreach (var item in mEntries)
            {
                writer.Write(item.From.ToArgb());
                writer.Write(item.To.ToArgb());
            }
        }
        #endregion Binary
    }
}
