using System.Collections.Generic;
using Cognex.InSight.Internal;

namespace Cognex.InSight
{
    /// <summary>
    /// Represents a list of <see cref="SolmetorColorMap"/> instances which are exported as an
    /// <see cref="SolmetorTag"/> instance.
    /// </summary>
    [System.Serializable, System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorColorMapArrayTag : ISolmetorTagData, System.ICloneable
    {
        /// <summary>
        /// Key under which this tag is stored in a SolmetorTag; FromTag and ToTag must use the same key.
        /// </summary>
        private const string TagKey = "CLRMAP";

        private const string IndexKey = "IDX";
        private const string ColorMapsKey = "MAPS";

        /// <summary>
        /// Gets an instance of the color map array tag for the specified <see cref="SolmetorTag"/>.
        /// </summary>
        public static SolmetorColorMapArrayTag FromTag(SolmetorTag tag)
        {
            if (tag == null)
            {
                return null;
            }

            // The stored value is either an already-built instance or a SolmetorTagReader left from
            // deserialization.
            object value = tag[TagKey];
            if (value == null)
            {
                return null;
            }

            return FromObject(value, tag);
        }

        public static void ToTag(SolmetorTag tag, SolmetorColorMapArrayTag mapTag)
        {
            // Storing null here makes FromTag return null afterwards.
            tag[TagKey] = mapTag;
        }

        public SolmetorColorMapArrayTag()
        {
        }

        public SolmetorColorMapArrayTag(SolmetorColorMapArrayTag other)
        {
            this.mIndex = other.mIndex;
            // Copies the list so adding or removing maps on the clone leaves the source unchanged;
            // the SolmetorColorMap instances themselves are shared.
            this.mColorMaps = new List<SolmetorColorMap>(other.mColorMaps);
        }

        public SolmetorColorMapArrayTag(SolmetorTagReader reader)
        {
            object value;
            string key;
            // Unknown keys are skipped, so entries written by other versions of the tag format do
            // not stop the read.
            while ((key = reader.Next(out value)) != null)
            {
                switch (key)
                {
                    case ColorMapsKey:
                        this.mColorMaps = new List<SolmetorColorMap>((IEnumerable<SolmetorColorMap>)value);
                        break;
                    case IndexKey:
                        this.mIndex = value;
                        break;
                }
            }
        }

        bool ISolmetorTagData.ShouldWrite
        {
            // An empty tag is not written, so a round trip of an empty tag leaves no CLRMAP entry
            // behind.
            get { return this.mColorMaps != null && this.mColorMaps.Count > 0; }
        }

        void ISolmetorTagData.Write(SolmetorTagWriter writer)
        {
            // Index goes through WriteObject because it may hold any type, not only a string.
            writer.WriteObject(IndexKey, this.mIndex);
            writer.Write(ColorMapsKey, this.mColorMaps.ToArray());
        }

        /// <summary>
        /// Gets or sets an object that is used to indentify the color map collection.
        /// </summary>
        public object Index
        {
            get { return mIndex; }
            set { mIndex = value; }
        }

        /// <summary>
        /// Gets the collection of <see cref="SolmetorColorMap"/> instances in the tag.
        /// </summary>
        public IEnumerable<SolmetorColorMap> ColorMaps
        {
            // Yields nothing rather than throwing when the list is null.
            get
            {
                if (this.mColorMaps != null)
                {
                    foreach (var item in this.mColorMaps)
                    {
                        yield return item;
                    }
                }
            }
        }

        public SolmetorColorMap GetColorMap(int index)
        {
            return this.mColorMaps[index];
        }

        public SolmetorColorMap SafeGetColorMap(int index)
        {
            // With an empty list there is no map to clamp to, so null is returned instead of
            // throwing.
            if (this.mColorMaps.Count == 0)
            {
                return null;
            }

            // Clamps out-of-range indices to the nearest end, e.g. with 3 maps index -2 gives 0
            // and index 7 gives 2.
            index = System.Math.Max(0, System.Math.Min(index, this.mColorMaps.Count - 1));
            return GetColorMap(index);
        }

        public void AddColorMap(SolmetorColorMap map)
        {
            this.mColorMaps.Add(map);
        }

        public void SetColorMaps(IEnumerable<SolmetorColorMap> maps)
        {
            mColorMaps = new List<SolmetorColorMap>(maps);
        }

        public void ClearColorMaps()
        {
            mColorMaps.Clear();
        }

        object System.ICloneable.Clone()
        {
            return new SolmetorColorMapArrayTag(this);
        }

        private static SolmetorColorMapArrayTag FromObject(object value, ISolmetorDataContainer tag)
        {
            var entry = value as SolmetorColorMapArrayTag;
            if (entry != null)
            {
                return entry;
            }

            var reader = value as SolmetorTagReader;
            if (reader != null)
            {
                var arr = new SolmetorColorMapArrayTag(reader);
                // Replaces the reader in the tag with the parsed instance, so later calls return
                // the same object and the reader is not consumed twice.
                tag[TagKey] = arr;
                return arr;
            }

            return null;
        }

        private object mIndex;
        private List<SolmetorColorMap> mColorMaps = new List<SolmetorColorMap>();
    }
}
