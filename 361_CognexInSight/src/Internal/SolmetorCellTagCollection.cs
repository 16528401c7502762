using System;
using System.Collections;
using System.Collections.Generic;

namespace Cognex.InSight.Internal {
	/// <summary>
	/// A collection of cell tags.
	/// </summary>
	[Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorCellTagCollection : IEnumerable<SolmetorCellTag> {
		/// <summary>
		/// The position of the last hit, where the next location search starts. Repeated lookups in
		/// one tag then succeed at once.
		/// </summary>
		private int _lastGetIndex = 0;

        private readonly List<SolmetorCellTag> mCellTags = new List<SolmetorCellTag>();

        /// <summary>
        /// The default constructor
        /// </summary>
        public SolmetorCellTagCollection() {
		}

		/// <summary>
		/// The copy constructor
		/// </summary>
		/// <param name="other">The SolmetorCellTagCollection object to copy</param>
		public SolmetorCellTagCollection(IEnumerable<SolmetorCellTag> other) {
			// Each tag is copied, so later range changes here do not affect the source.
			foreach (SolmetorCellTag tag in other) {
				mCellTags.Add(new SolmetorCellTag(tag));
			}
		}

		/// <summary>
		/// Number of items in the collection
		/// </summary>
		public int Count {
			get { return mCellTags.Count; }
		}

        /// <summary>
        /// Gets the CellTag at given index
        /// </summary>
        /// <returns>The CellTag at given index</returns>
        public SolmetorCellTag this[int index] {
            get
            {
                // Stored before the access, so an index out of range still moves the search start.
                _lastGetIndex = index;
                return mCellTags[index];
            }
        }

        /// <summary>
        /// Gets the CellTag for a given Cell Location
        /// </summary>
        /// <returns>The CellTag at the given location.</returns>
        public SolmetorCellTag this[SolmetorCellLocation location]
        {
            get
            {
                int n = mCellTags.Count;
                int lastGetIndex = _lastGetIndex;
                for (int i = 0; i < n; ++i)
                {
                    // The search wraps around: with 5 tags and a start of 3 it tries 3, 4, 0, 1,
                    // 2. The modulo also keeps the start in range after removals shrink the list.
                    // An empty list returns null without dividing.
                    int index = (i + lastGetIndex) % n;
                    if (mCellTags[index].CellRange.Contains(location))
                    {
                        _lastGetIndex = index;
                        return mCellTags[index];
                    }
                }
                _lastGetIndex = 0;
                return null;
            }
        }

        /// <summary>
        /// Adds a new CellTag to the collection
        /// </summary>
        /// <param name="cellTag">The cellTag to add</param>
        public void Add(SolmetorCellTag cellTag) {
			mCellTags.Add(cellTag);
		}

        /// <summary>
        /// Removes all cell tags from the collection
        /// </summary>
        public void Clear() {
			_lastGetIndex = 0;
			mCellTags.Clear();
		}

        /// <summary>
        /// Removes the SolmetorCellTag to the collection
        /// </summary>
        /// <param name="cellTag">The cellTag to remove</param>
        public void Remove(SolmetorCellTag cellTag) {
			mCellTags.Remove(cellTag);
		}

        /// <summary>
        /// Extracts a CellTag from the collection that corresponds to a
        /// specified cell location.
        /// </summary>
        /// <param name="cellLocation">cell location</param>
        /// <returns>a tag for the given cell location</returns>
        public SolmetorCellTag ExtractCellTag(SolmetorCellLocation cellLocation)
        {
            // The first tag in list order wins. The result is a copy narrowed to the single cell.
            // If nothing covers the cell, a new empty tag is returned.
            foreach (SolmetorCellTag cellTag in this)
            {
                if (cellTag.CellRange.Contains(cellLocation))
                {
                    SolmetorCellTag result = new SolmetorCellTag(cellTag);
                    result.mCellRange = new SolmetorCellRange(cellLocation);
                    return result;
                }
            }
            return new SolmetorCellTag(new SolmetorCellRange(cellLocation));
        }


        /// <summary>
        /// Extracts all of the cell tags that intersect with a given region.
        /// </summary>
        /// <param name="cellRange">range of cells</param>
        /// <param name="addDefaultTags">whether to fill uncovered cells with default tags</param>
        /// <returns>collection with extracted items</returns>
        /// <remarks>Any portion of cellRange that isn't covered by a cell tag
        /// is filled in with a default SolmetorCellTag.</remarks>
        public SolmetorCellTagCollection ExtractCellTags(SolmetorCellRange cellRange, bool addDefaultTags)
        {
            // Collect the matching tags, with their cell ranges set to the intersection
            // of tag's range and the specified range.

            SolmetorCellTagCollection result = new SolmetorCellTagCollection();
            foreach (SolmetorCellTag cellTag in this)
            {
                SolmetorCellRange intersection = SolmetorCellRange.Intersect(cellRange, cellTag.CellRange);
                if (!intersection.IsEmpty)
                {
                    // Copies of the tags with their ranges cut down to the overlap. The originals
                    // stay unchanged.
                    result.Add(new SolmetorCellTag(cellTag) { mCellRange = intersection });
                }
            }
            if (addDefaultTags)
            {
                // Subtract each collected tag's range from the specified range.
                // The leftover ranges are what need to be filled in with default tags.

                SolmetorCellRange[] newCellRange = new SolmetorCellRange[] { cellRange };
                foreach (SolmetorCellTag newTag in this)
                {
                    ArrayList subtractResult = new ArrayList();
                    foreach (SolmetorCellRange existingRange in newCellRange)
                    {
                        // A null result means the remaining piece is fully covered, so it is
                        // dropped.
                        SolmetorCellRange[] otherResult = SolmetorCellRange.Subtract(existingRange, newTag.CellRange);
                        if (otherResult != null)
                        {
                            subtractResult.AddRange(otherResult);
                        }
                    }
                    // After all tags are subtracted, what remains is the uncovered part of
                    // cellRange.
                    newCellRange = (SolmetorCellRange[])subtractResult.ToArray(typeof(SolmetorCellRange));
                }
                foreach (SolmetorCellRange cellRangeRemaining in newCellRange)
                {
                    result.Add(new SolmetorCellTag(cellRangeRemaining));
                }
            }

            return result;
        }

        /// <summary>
        /// Applies a collection of new tags, which are assumed not to overlap.
        /// </summary>
        /// <param name="newTags">new tags to apply.</param>
        public void ApplyNewTags(SolmetorCellTagCollection newTags)
        {
            // Each new tag is tested against a fresh snapshot, so pieces split off by an earlier
            // new tag are tested too; Remove and Add change mCellTags during the inner loop.
            foreach (SolmetorCellTag newTag in newTags)
            {
                foreach (SolmetorCellTag cellTag in new List<SolmetorCellTag>(mCellTags))
                { // Anything overlapping new tag range is removed
                    SolmetorCellRange tagRange = SolmetorCellRange.Intersect(cellTag.CellRange, newTag.CellRange);
                    if (!tagRange.IsEmpty)
                    {
                        // A tag wholly inside a new tag is removed. A partly covered tag keeps the
                        // first leftover piece, and copies take the others.
                        if (tagRange == cellTag.CellRange)
                        {
                            Remove(cellTag);
                        }
                        else
                        {
                            SolmetorCellRange[] subtract = SolmetorCellRange.Subtract(cellTag.CellRange, newTag.CellRange);
                            cellTag.mCellRange = subtract[0];
                            for (int i = 1; i < subtract.Length; ++i)
                            {
                                SolmetorCellTag subtractTag = new SolmetorCellTag(cellTag);
                                subtractTag.mCellRange = subtract[i];
                                Add(subtractTag);
                            }
                        }
                    }
                }
            }

            // New tags are added by reference, not copied, after any overlap has been cleared.
            foreach (SolmetorCellTag newTag in newTags)
            {
                this.Add(newTag);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        public IEnumerator<SolmetorCellTag> GetEnumerator()
        {
            // Changing the collection while enumerating makes the List enumerator throw
            // InvalidOperationException.
            return (IEnumerator<SolmetorCellTag>)mCellTags.GetEnumerator();
        }
    }
}
