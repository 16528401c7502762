namespace Cognex.InSight
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    using Cognex.InSight.Internal;

    /// <summary>
    /// Represents a tag that contains an array of color maps.
    /// </summary>
    ///
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorColorMapArrayTag : ISolmetorTagData, ICloneable
    {
        #region Constants

        /// <summary>
        /// Key under which the decoded instance, or the raw reader before decoding, is stored in a
        /// SolmetorTag; FromTag and ToTag must agree on it.
        /// </summary>
        private const string TagKey = "CLRMAP";
        /// <summary>
        /// Sub-key for the opaque index value inside the tag body.
        /// </summary>
        private const string IndexKey = "IDX";
        /// <summary>
        /// Sub-key for the array of color maps inside the tag body.
        /// </summary>
        private const string ColorMapsKey = "MAPS";

        #endregion Constants

        #region Fields

        /// <summary>
        /// Kept as object because the index is opaque to the SDK; it is copied by reference in the
        /// copy constructor.
        /// </summary>
        private object mIndex;
        private List<SolmetorColorMap> mColorMaps = new List<SolmetorColorMap>();

        #endregion Fields

        #region Construction

        /// <summary>
        /// Initializes a new <see cref="SolmetorColorMapArrayTag"/>.
        /// </summary>
        ///
        public SolmetorColorMapArrayTag()
        {
        }

        /// <summary>
        /// Initializes a new <see cref="SolmetorColorMapArrayTag"/> that contains
        /// copies of another instance's values.
        /// </summary>
        ///
        /// <param name="other">
        /// A <see cref="SolmetorColorMapArrayTag"/> from which to copy values.
        /// </param>
        ///
        public SolmetorColorMapArrayTag(SolmetorColorMapArrayTag other)
        {
            // The index is shared by reference, not deep-copied.
            mIndex = other.mIndex;
            // A new list is made so adding to or clearing the copy leaves the original list
            // unchanged, but the SolmetorColorMap objects themselves are shared between both instances.
            mColorMaps = new List<SolmetorColorMap>(other.mColorMaps);
        }

        /// <summary>
        /// Initializes a new <see cref="SolmetorColorMapArrayTag"/> using a tag reader.
        /// The tag reader must be positioned over a color map array tag.
        /// </summary>
        ///
        /// <param name="reader">
        /// A <see cref="SolmetorTagReader"/> from which to read.
        /// </param>
        ///
        public SolmetorColorMapArrayTag(SolmetorTagReader reader)
        {
            string key;
            object obj;

            // Reads key/value pairs until the reader returns a null key; unknown keys are skipped,
            // so the order of MAPS and IDX in the data does not matter.
            while ((key = reader.Next(out obj)) != null)
            {
                switch (key)
                {
                    case SolmetorColorMapArrayTag.ColorMapsKey:
                        // Assumes the stored MAPS value can be enumerated as SolmetorColorMap; any
                        // other type throws InvalidCastException here.
                        mColorMaps = new List<SolmetorColorMap>((IEnumerable<SolmetorColorMap>)obj);
                        break;
                    case SolmetorColorMapArrayTag.IndexKey:
                        mIndex = obj;
                        break;
                }
            }
        }

        #endregion Construction

        #region ISolmetorTagData

        /// <summary>
        /// Whether the tag data should be written.
        /// </summary>
        ///
        bool ISolmetorTagData.ShouldWrite
        {
            // An empty map list is not written at all, so the index on its own is never persisted.
            get { return mColorMaps != null && mColorMaps.Count > 0; }
        }

        /// <summary>
        /// Writes this object to persistence using the specified <see cref="SolmetorTagWriter"/>.
        /// </summary>
        ///
        /// <param name="writer">
        /// A <see cref="SolmetorTagWriter"/> for writing to persistence.
        /// </param>
        ///
        void ISolmetorTagData.Write(SolmetorTagWriter writer)
        {
            // Written before the maps; the reader accepts either order.
            writer.WriteObject(SolmetorColorMapArrayTag.IndexKey, mIndex);
            writer.Write(SolmetorColorMapArrayTag.ColorMapsKey, mColorMaps.ToArray());
        }

        #endregion ISolmetorTagData

        #region Methods

        /// <summary>
        /// Gets a <see cref="SolmetorColorMapArrayTag"/> from a <see cref="SolmetorTag"/>.
        /// </summary>
        ///
        /// <param name="tag">
        /// A <see cref="SolmetorTag"/> from which to get color map array data.
        /// </param>
        ///
        /// <returns>
        /// A new <see cref="SolmetorColorMapArrayTag"/> if the tag is not
        /// null and contains color map array data, otherwise null.
        /// </returns>
        ///
        public static SolmetorColorMapArrayTag FromTag(SolmetorTag tag)
        {
            // A null tag yields null rather than throwing, so callers can pass an unchecked tag.
            if (tag == null)
                return null;
            object obj = tag[TagKey];
            if (obj == null)
                return null;

            if (obj is SolmetorColorMapArrayTag)
                return (SolmetorColorMapArrayTag)obj;

            // The first access decodes the raw reader and stores the result back in the tag, so
            // later calls take the faster branch above and return the same instance.
            if (obj is SolmetorTagReader)
            {
                var ret = new SolmetorColorMapArrayTag((SolmetorTagReader)obj);
                tag[TagKey] = ret;    // cache it so we do not decode it multiple times
                return ret;
            }

            // Any other stored type is treated as if there were no color map data.
            return null;
        }

        /// <summary>
        /// Sets a <see cref="SolmetorTag"/> from a <see cref="SolmetorColorMapArrayTag"/>.
        /// </summary>
        ///
        /// <param name="tag">
        /// A <see cref="SolmetorTag"/> to set.
        /// </param>
        ///
        /// <param name="mapTag">
        /// A <see cref="SolmetorColorMapArrayTag"/> that contains color map array data,
        /// or null to clear the tag.
        /// </param>
        ///
        public static void ToTag(SolmetorTag tag, SolmetorColorMapArrayTag mapTag)
        {
            // Passing null removes the color map data from the tag, and FromTag then returns null.
            tag[TagKey] = mapTag;
        }

        /// <summary>
        /// Gets a collection color maps.
        /// </summary>
        ///
        /// <value>
        /// An <see cref="IEnumerable{T}"/> of <see cref="SolmetorColorMap"/> values.
        /// </value>
        ///
        public IEnumerable<SolmetorColorMap> ColorMaps
        {
            // Written as an iterator, so callers cannot cast the result back to the list and
            // change it. The list is read lazily, so changing it while enumerating throws.
            get { if (mColorMaps != null) foreach (var item in mColorMaps) { yield return item; } }
        }

        /// <summary>
        /// Gets a filter index value. This value is opaque to the SDK and should be interpreted
        /// by user code.
        /// </summary>
        ///
        /// <value>
        /// An index value.
        /// </value>
        ///
        public object Index
        {
            get { return mIndex; }
            set { mIndex = value; }
        }

        /// <summary>
        /// Gets a single color map by index.
        /// </summary>
        ///
        /// <param name="index">
        /// A value greater than or equal to 0 and less than <see cref="ColorMaps"/>.Length.
        /// </param>
        ///
        /// <returns>
        /// A <see cref="SolmetorColorMap"/>.
        /// </returns>
        ///
        public SolmetorColorMap GetColorMap(int index)
        {
            // Not clipped; an out-of-range index throws ArgumentOutOfRangeException.
            return mColorMaps[index];
        }

        /// <summary>
        /// Gets a single color map by index, clipped to the valid range.
        /// </summary>
        ///
        /// <param name="index">
        /// A color map index. If index is outside the valid range
        /// it is clipped to it.
        /// </param>
        ///
        /// <returns>
        /// A <see cref="SolmetorColorMap"/>.
        /// </returns>
        ///
        public SolmetorColorMap SafeGetColorMap(int index)
        {
            // Returns null when there are no maps, because no index can be clipped into an empty
            // range.
            if (mColorMaps.Count == 0)
                return null;

            // Clamps into [0, Count-1]; for example, with 3 maps, -5 becomes 0 and 9 becomes 2.
            index = Math.Max(0, Math.Min(index, mColorMaps.Count - 1));

            return GetColorMap(index);
        }

        /// <summary>
        /// Adds a color map to the data.
        /// </summary>
        ///
        /// <param name="map">
        /// The <see cref="SolmetorColorMap"/> to store.
        /// </param>
        ///
        public void AddColorMap(SolmetorColorMap map)
        {
            mColorMaps.Add(map);
        }

        /// <summary>
        /// Replaces color maps.
        /// </summary>
        ///
        /// <param name="maps">
        /// The collection of color maps.
        /// </param>
        ///
        public void SetColorMaps(IEnumerable<SolmetorColorMap> maps)
        {
            // Copies the sequence, so later changes to the caller's collection do not show up
            // here; a null argument throws.
            mColorMaps = new List<SolmetorColorMap>(maps);
        }

        /// <summary>
        /// Clears all color maps from the instance.
        /// </summary>
        ///
        public void ClearColorMaps()
        {
            mColorMaps.Clear();
        }

        #endregion Methods

        #region ICloneable

        /// <summary>
        /// Shallow copy: the list is new, but the maps inside it are shared.
        /// </summary>
        object ICloneable.Clone()
        {
            return new SolmetorColorMapArrayTag(this);
        }

        #endregion ICloneable
    }
}
