/*
 * Holds the row or column tags of one sheet side in a TelvarenHashArray. The copy constructor
 * copies each tag through the tag's own copy constructor, and GetTag finds a tag by row or column
 * number with a linear scan.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Data.Implementation;
using System.Collections;

namespace Cognex.InSight.Internal
{
    [Serializable]
    [ComVisible(false)]
    public sealed class SolmetorRowColumnTagCollection : IEnumerable
    {
        readonly TelvarenHashArray mArray;
        /// <summary>
        /// Only recorded and copied; Add accepts a tag of either orientation.
        /// </summary>
        internal bool mIsRow;

        public SolmetorRowColumnTagCollection(bool isRow)
        {
            mIsRow = isRow;
            mArray = new TelvarenHashArray();
        }

        public SolmetorRowColumnTagCollection(SolmetorRowColumnTagCollection other)
        {
            mIsRow = other.mIsRow;
            mArray = new TelvarenHashArray();
            foreach (SolmetorRowColumnTag tag in other)
            {
                mArray.Add(new SolmetorRowColumnTag(tag));
            }
        }

        public int Count
        {
            get { return mArray.Count; }
        }

        public SolmetorRowColumnTag this[int index]
        {
            get { return (SolmetorRowColumnTag)mArray[index]; }
        }

        /// <summary>
        /// Returns the lowest-indexed tag whose First..Last covers the number, or null. With
        /// overlapping tags 0..2 and 2..5, number 2 returns whichever tag sits at the lower index.
        /// </summary>
        public SolmetorRowColumnTag GetTag(int rowOrColumnNumber)
        {
            for (int i = 0; i < mArray.Count; ++i)
            {
                SolmetorRowColumnTag tag = (SolmetorRowColumnTag)mArray[i];
                if (tag.First <= rowOrColumnNumber && tag.Last >= rowOrColumnNumber)
                    return tag;
            }

            return null;
        }

        public void Add(SolmetorRowColumnTag tag)
        {
            mArray.Add(tag);
        }

        public void Clear()
        {
            mArray.Clear();
        }

        public void Remove(SolmetorRowColumnTag tag)
        {
            mArray.Remove(tag);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return mArray.GetEnumerator();
        }
    }
}
