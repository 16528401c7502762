/*
 * Stores an ID and a cell location offset inside a SolmetorTag under a fixed key. FromTag returns
 * the stored instance. If the tag still holds a SolmetorTagReader, FromTag parses it into a new
 * instance and writes that back, so later calls get the same object. Saving goes through
 * ISolmetorTagData and emits the ID and offset entries only when the ID is non-empty.
 */
using System;
using Cognex.InSight.Internal;

namespace Cognex.InSight
{
    /// <summary>
    /// Represents an identified <see cref="SolmetorCellLocationOffset"/> which is exported as an
    /// <see cref="SolmetorTag"/> instance.
    /// </summary>
    [System.Serializable, System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorCellLocationOffsetTag : ISolmetorTagData, ICloneable
    {
        /// <summary>
        /// Key under which this tag is stored in a SolmetorTag; FromTag and ToTag must use the same key.
        /// </summary>
        private const string TagKey = "LOCOFF";

        /// <summary>
        /// The reader constructor and Write share these entry keys, and the reader silently skips
        /// keys it does not recognize. Renaming one therefore makes tags written with the old key
        /// read back with default fields.
        /// </summary>
        private const string IDKey = "ID";
        private const string OffsetKey = "OFF";

        public static SolmetorCellLocationOffsetTag FromTag(SolmetorTag tag)
        {
            // A null tag and a missing entry both yield null rather than throwing.
            if (tag == null)
            {
                return null;
            }

            object value = tag[TagKey];
            if (value == null)
            {
                return null;
            }

            return FromObject(value, tag);
        }

        public static void ToTag(SolmetorTag tag, SolmetorCellLocationOffsetTag offsetTag)
        {
            // The instance itself is stored, not a copy, so later changes to offsetTag show
            // through FromTag.
            tag[TagKey] = offsetTag;
        }

        public SolmetorCellLocationOffsetTag()
        {
        }

        public SolmetorCellLocationOffsetTag(SolmetorCellLocationOffsetTag other)
        {
            this.mID = other.mID;
            this.mOffset = other.mOffset;
        }

        public SolmetorCellLocationOffsetTag(SolmetorTagReader reader)
        {
            object value;
            string key;
            // Key/value pairs are read until Next returns null. A key that never appears leaves
            // its field at its default.
            while ((key = reader.Next(out value)) != null)
            {
                switch (key)
                {
                    case IDKey:
                        // A value that is not a string turns into a null ID rather than throwing.
                        this.ID = value as string;
                        break;
                    case OffsetKey:
                        // Unlike the ID, this is a direct cast, so a stored value of another type
                        // throws InvalidCastException.
                        this.Offset = (SolmetorCellLocationOffset)value;
                        break;
                }
            }
        }

        #region ISolmetorTagData Members

        bool ISolmetorTagData.ShouldWrite
        {
            // With a null or empty ID nothing is written, so an offset set without an ID is lost
            // on save.
            get { return !string.IsNullOrEmpty(mID); }
        }

        void ISolmetorTagData.Write(SolmetorTagWriter writer)
        {
            if (!string.IsNullOrEmpty(mID))
            {
                writer.Write(IDKey, mID);
                writer.Write(OffsetKey, mOffset);
            }
        }

        #endregion

        public string ID 
        {
            get { return mID; }
            set { mID = value; }
        }

        public SolmetorCellLocationOffset Offset
        {
            get { return mOffset; }
            set { mOffset = value; }
        }

        private static SolmetorCellLocationOffsetTag FromObject(object value, ISolmetorDataContainer tag)
        {
            // An instance already placed by ToTag or by an earlier parse is returned as it is.
            SolmetorCellLocationOffsetTag entry = value as SolmetorCellLocationOffsetTag;
            if (entry != null)
            {
                return entry;
            }

            SolmetorTagReader reader = value as SolmetorTagReader;
            if (reader != null)
            {
                var arr = new SolmetorCellLocationOffsetTag(reader);
                // Replacing the reader in the tag means it is parsed only once, and later FromTag
                // calls take the first branch.
                tag[TagKey] = arr;
                return arr;
            }

            // Any other stored type yields null.
            return null;
        }

        #region ICloneable Members

        object ICloneable.Clone()
        {
            return new SolmetorCellLocationOffsetTag(this);
        }

        #endregion

        private string mID;
        private SolmetorCellLocationOffset mOffset;
    }
}
