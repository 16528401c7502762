using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro
{
    /// <summary>
    /// One entry of a tool's current or last-run record: a keyed content object (an image, a
    /// graphic, a result) with its usage, an annotation and the records below it.
    /// </summary>
    [Serializable]
    public class CogRecord : ICogRecord
    {
        private string mRecordKey = "";
        private Type mContentType;
        private CogRecordUsageConstants mRecordUsage;
        private bool mContentMutable;
        private object mContent;
        private string mAnnotation = "";
        private CogRecords mSubRecords = new CogRecords();

        public CogRecord()
        {
        }

        public CogRecord(string recordKey, Type contentType, CogRecordUsageConstants recordUsage, bool contentMutable, object content, string annotation)
        {
            mRecordKey = recordKey ?? "";
            mContentType = contentType;
            mRecordUsage = recordUsage;
            mContentMutable = contentMutable;
            mContent = content;
            mAnnotation = annotation ?? "";
        }

        public string RecordKey
        {
            get { return mRecordKey; }
            set { mRecordKey = value ?? ""; }
        }

        public Type ContentType
        {
            get { return mContentType; }
            set { mContentType = value; }
        }

        public CogRecordUsageConstants RecordUsage
        {
            get { return mRecordUsage; }
            set { mRecordUsage = value; }
        }

        public bool ContentMutable
        {
            get { return mContentMutable; }
            set { mContentMutable = value; }
        }

        public virtual object Content
        {
            get { return mContent; }
            set { mContent = value; }
        }

        public string Annotation
        {
            get { return mAnnotation; }
            set { mAnnotation = value ?? ""; }
        }

        public ICogRecords SubRecords
        {
            get { return mSubRecords; }
        }
    }

    /// <summary>
    /// The sub-records of a record, reachable by position or by RecordKey.
    /// </summary>
    [Serializable]
    public class CogRecords : CogSerializableCollectionBase<ICogRecord>, ICogRecords
    {
        public CogRecords()
        {
        }

        protected CogRecords(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public ICogRecord this[string key]
        {
            get
            {
                int index = IndexOfKey(key);
                if (index < 0)
                    throw new ArgumentException("No record has the key \"" + key + "\".", "key");
                return this[index];
            }
            set
            {
                int index = IndexOfKey(key);
                if (index < 0)
                    Add(value);
                else
                    this[index] = value;
            }
        }

        public bool ContainsKey(string key)
        {
            return IndexOfKey(key) >= 0;
        }

        public int IndexOfKey(string key)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i] != null && this[i].RecordKey == key)
                    return i;
            }
            return -1;
        }

        public void Remove(string key)
        {
            int index = IndexOfKey(key);
            if (index < 0)
                throw new ArgumentException("No record has the key \"" + key + "\".", "key");
            RemoveAt(index);
        }

        void ICogRecords.Add(ICogRecord value)
        {
            Add(value);
        }
    }
}
