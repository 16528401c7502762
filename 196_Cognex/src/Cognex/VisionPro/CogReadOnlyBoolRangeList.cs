/*
 * Exposes a list of CogReadOnlyBoolRange items through IReadOnlyList only, so callers can count,
 * index and enumerate it but not change it. Count, the indexer and both enumerators all forward to
 * the private mInnerList. One public constructor makes an independent deep copy of another
 * instance; the other shares the caller's List outright. The serialization constructor only passes
 * its data to the base class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Cognex.VisionPro.Implementation;

#pragma warning disable 1591 // pragma placed to eliminate compiler warnings
// due to lack of XML comments on public methods/classes in the file below

namespace Cognex.VisionPro
{
	[Serializable()]
	public class CogReadOnlyBoolRangeList : CogSerializableObjectBase, IReadOnlyList<CogReadOnlyBoolRange>
    {
        #region Private Members
        private List<CogReadOnlyBoolRange> mInnerList;
        #endregion Private Members

        #region Serialization
        protected CogReadOnlyBoolRangeList(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
        #endregion / Serialization

        #region Constructors
        public CogReadOnlyBoolRangeList(CogReadOnlyBoolRangeList other)
        {
            if (other == null)
                throw new ArgumentNullException("other");
            // The capacity is preset to the source count, so filling the copy never regrows the
            // list.
            List<CogReadOnlyBoolRange> list = new List<CogReadOnlyBoolRange>(other.Count);
            for (int i = 0; i < other.Count; i++)
                list.Add(new CogReadOnlyBoolRange(other[i]));
            mInnerList = list;
        }

		/// <summary>
        /// This constructor creates a Read-Only wrapper around an existing list
		/// </summary>
        public CogReadOnlyBoolRangeList(List<CogReadOnlyBoolRange> inputList)
		{
			// No copy is made, so items later added to or removed from inputList show up through
			// this wrapper.
			mInnerList =	inputList;
			if (inputList == null)
				throw new ArgumentNullException("inputList");
		}
        #endregion /Constructors

        #region IList<CogReadOnlyBoolRange> Members

        public virtual IEnumerator<CogReadOnlyBoolRange> GetEnumerator()
        {
            return mInnerList.GetEnumerator();
        }

        #endregion

        #region ICollection<CogReadOnlyBoolRange> Members

        public virtual int Count
        {
            get { return mInnerList.Count; }
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion


        #region IReadOnlyList<CogReadOnlyBoolRange> Members

        /// <summary>
        /// An index outside 0 to Count - 1 throws ArgumentOutOfRangeException from the inner List.
        /// </summary>
        public virtual CogReadOnlyBoolRange this[int index]
        {
            get { return mInnerList[index]; }
        }

        #endregion
    }
}
