/*
 * Describes a run of rows or of columns in a sheet, starting at mFirst and covering mTotal
 * entries, and carries extra key/value entries inherited through SolmetorTag. A tag can be built
 * directly, copied, rebuilt from tag bytes whose identifier byte the base class checks, or
 * restored by .NET serialization. Serialization uses the four "__" keys that GetObjectData writes,
 * so those keys must match on both sides.
 */
using System;
using Cognex.Telvaren.Data.Implementation;
using Cognex.InSight.Internal;
using System.Drawing;
using Cognex.InSight.Controls.Display;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
    [Serializable]
    [Guid("73100993-517E-450b-A4BE-BCA3C7771927")]
    [ComVisible(false)]
    public class SolmetorRowColumnTag : SolmetorTag
    {
        /// <summary>
        /// mFirst and mTotal give an inclusive run: First 3 with Total 4 covers rows or columns 3,
        /// 4, 5 and 6, so Last is 6.
        /// </summary>
        internal int mFirst;
        internal int mTotal;
        internal bool mIsRow;
        private readonly SolmetorSheetDefinition mSheetDefinition;

        public SolmetorRowColumnTag(bool isRow, SolmetorSheetDefinition sheetDef, int first, int total)
        {
            mIsRow = isRow;
            mSheetDefinition = sheetDef;
            mFirst = first;
            mTotal = total;
        }

        /// <summary>
        /// Builds a new SolmetorSheetDefinition from the other tag's, so the copy made by Clone
        /// does not share that object. The other constructors keep the reference they are given.
        /// </summary>
        public SolmetorRowColumnTag(SolmetorRowColumnTag other)
            : base(other)
        {
            mIsRow = other.mIsRow;
            mSheetDefinition = new SolmetorSheetDefinition(other.mSheetDefinition);
            mFirst = other.mFirst;
            mTotal = other.mTotal;
        }

        public SolmetorRowColumnTag(bool isRow, SolmetorSheetDefinition sheetDef, int first, int total, byte[] bytes)
            : base(bytes) // validation of the tag happens in here
        {
            mIsRow = isRow;
            mSheetDefinition = sheetDef;
            mFirst = first;
            mTotal = total;
        }

        protected SolmetorRowColumnTag(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            mIsRow = (bool)info.GetValue("__IsRow", typeof(bool));
            mSheetDefinition = (SolmetorSheetDefinition)info.GetValue("__Sheet", typeof(SolmetorSheetDefinition));
            mFirst = (int)info.GetValue("__First", typeof(int));
            mTotal = (int)info.GetValue("__Total", typeof(int));
        }

        protected override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("__IsRow", mIsRow);
            info.AddValue("__Sheet", mSheetDefinition);
            info.AddValue("__First", mFirst);
            info.AddValue("__Total", mTotal);
        }

        public override object Clone()
        {
            return new SolmetorRowColumnTag(this);
        }

        /// <summary>
        /// GetBytes writes this value as the first byte, and the byte-array constructor reads
        /// entries only when the first byte equals it. Changing 82 would make earlier bytes load as
        /// an empty tag.
        /// </summary>
        protected internal override byte Identifier
        {
            get
            {
                return 82;
            }
        }

        /// <summary>
        /// The exact type test means a subclass instance is never equal to this type. AreEqual runs
        /// both ways, so a key present on only one side fails. The sheet definition is not
        /// compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || (obj.GetType() != typeof(SolmetorRowColumnTag)))
                return false;

            SolmetorRowColumnTag other = (SolmetorRowColumnTag)obj;
            return mIsRow == other.mIsRow &&
                mFirst == other.mFirst &&
                mTotal == other.mTotal &&
                AreEqual(this, other) &&
                AreEqual(other, this);
        }

        private static bool AreEqual(SolmetorDictionary d1, SolmetorDictionary d2)
        {
            foreach (DictionaryEntry entry in d1)
            {
                object v = d2[(string)entry.Key];
                if (v is SolmetorDictionary || v is Bitmap || v is SolmetorTagReader)
                    return false;

                if (!entry.Value.Equals(v))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Uses First alone, which equal tags always share, so the hash stays consistent with
        /// Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return First;
        }

        public SolmetorSheetDefinition Sheet
        {
            get { return mSheetDefinition; }
        }

        public int First
        {
            get { return mFirst; }
        }

        public int Total
        {
            get { return mTotal; }
        }

        public int Last
        {
            get { return mFirst + mTotal - 1; }
        }
    }
}
