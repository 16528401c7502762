using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Inspection
{
    /// <summary>
    /// A base container interface for containers that wrap a CogRecord structure.
    /// </summary>
    public class CogVerificationChangedRecordContainer : CogChangedEventBase, ICogVerificationData
    {
        /// <summary>
        /// Record holding the contents of this container.
        /// </summary>
        protected ICogRecord mRecord;

        /// <summary>
        /// Constructor
        /// </summary>
        public CogVerificationChangedRecordContainer(ICogRecord record)
        {
            mRecord = record;
        }

        /// <summary>
        /// Record associated with this container.
        /// </summary>
        public ICogRecord Record
        {
            get
            {
                return mRecord;
            }
        }

        /// <summary>
        /// Check if the contains field with the specified key.
        /// </summary>
        /// <param name="key">The key of the specified field.</param>
        public bool Contains(string key)
        {
            // A null key returns false rather than reaching the subrecord lookup.
            if (null == key) { return false; }

            // A null record reports every key as absent; this mirrors the non-changed container so
            // both behave alike.
            if (null != mRecord)
            {
                return mRecord.SubRecords.ContainsKey(key);
            }
            return false;
        }
    }
}
