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
    public class CogRecord : CogSerializableChangedEventBase, ICogRecord
    {
        // A change of each property raises Changed with its flag, in the order ICogRecord names them
        // (195's value containers follow Content through 16).
        public const long SfRecordKey = 1L << 0;
        public const long SfContentType = 1L << 1;
        public const long SfRecordUsage = 1L << 2;
        public const long SfContentMutable = 1L << 3;
        public const long SfContent = 1L << 4;
        public const long SfAnnotation = 1L << 5;
        protected new const long SfNextSf = 1L << 6;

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

        protected CogRecord(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public string RecordKey
        {
            get { return mRecordKey; }
            set { mRecordKey = value ?? ""; OnChanged(SfRecordKey); }
        }

        public Type ContentType
        {
            get { return mContentType; }
            set { mContentType = value; OnChanged(SfContentType); }
        }

        public CogRecordUsageConstants RecordUsage
        {
            get { return mRecordUsage; }
            set { mRecordUsage = value; OnChanged(SfRecordUsage); }
        }

        public bool ContentMutable
        {
            get { return mContentMutable; }
            set { mContentMutable = value; OnChanged(SfContentMutable); }
        }

        public virtual object Content
        {
            get { return mContent; }
            set { mContent = value; OnChanged(SfContent); }
        }

        public string Annotation
        {
            get { return mAnnotation; }
            set { mAnnotation = value ?? ""; OnChanged(SfAnnotation); }
        }

        public ICogRecords SubRecords
        {
            get { return mSubRecords; }
        }

        /// <summary>
        /// Record content that is a call to make on the display when the record is shown: a
        /// dotted member path from the display (e.g. "UserPixelTree.AddSpace"), its arguments and
        /// the binding flags of the last step.
        /// </summary>
        [Serializable]
        public class DisplayMethod
        {
            public DisplayMethod(string methodName, object[] args, System.Reflection.BindingFlags flags)
            {
                MethodName = methodName ?? throw new ArgumentNullException("methodName");
                Args = args ?? new object[0];
                Flags = flags;
            }

            public string MethodName { get; }
            public object[] Args { get; }
            public System.Reflection.BindingFlags Flags { get; }

            /// <summary>Follows the path's properties from the target and invokes its last step.</summary>
            public object Invoke(object target)
            {
                string[] steps = MethodName.Split('.');
                for (int i = 0; i < steps.Length - 1 && target != null; i++)
                    target = target.GetType().InvokeMember(steps[i], System.Reflection.BindingFlags.GetProperty | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, target, null);
                if (target == null)
                    return null;
                return target.GetType().InvokeMember(steps[steps.Length - 1], Flags | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, target, Args);
            }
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
