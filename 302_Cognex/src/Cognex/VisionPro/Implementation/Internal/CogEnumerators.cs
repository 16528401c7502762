/*
 * Adapts four keyed collections, CogDataAnalysis, CogDataAnalysisResults, CogGraphicChildren and
 * CogStringCollection, to the non-generic System.Collections interfaces, with three types for
 * each. A dictionary enumerator yields key/value entries, a key enumerator yields keys, and a key
 * collection wraps the same source and hands out key enumerators. None of them keeps its own copy
 * of the entries. Every member reads the wrapped collection's Count, indexer or GetKey by position
 * at the moment of the call. All twelve types share one cursor rule: mIndex starts at -1, MoveNext
 * advances it only while it stays below Count, and ValidateIndex guards each read.
 */
#pragma warning disable
using System;

namespace Cognex.VisionPro.Implementation.Internal
{ 
#region CogDataAnalysis

    #region	CogDataAnalysisDictionaryEnumerator
    /// <exclude/>
	public class CogDataAnalysisDictionaryEnumerator : System.Collections.IDictionaryEnumerator
    {
        /// <summary>
        /// Cursor position: -1 before the first MoveNext or after Reset, otherwise the last
        /// position MoveNext reached, which is never above Count-1.
        /// </summary>
        private int mIndex;
        private Cognex.VisionPro.CogDataAnalysis mColl;

        /// <summary>
        /// Guards Key, Value and Entry. A fresh, reset or empty enumerator fails the first check.
        /// Because MoveNext stops at Count-1, the second check fires only if the collection has
        /// shrunk since the last successful MoveNext.
        /// </summary>
        private void ValidateIndex()
        {
			if(mIndex < 0)
			{
				throw new System.InvalidOperationException("Enumerator is positioned before the beginning of the collection.");
			}
			if(mIndex >= mColl.Count)
			{
				throw new System.InvalidOperationException("Enumerator is positioned past the end of the collection.");}
			}

        /// <summary>
        /// Keeps a live reference to coll without checking it; a null coll fails with
        /// NullReferenceException at the first MoveNext or read.
        /// </summary>
        public CogDataAnalysisDictionaryEnumerator( CogDataAnalysis coll)
        {
            this.mIndex = -1;
            this.mColl = coll;
        }

        /// <exclude/>
        public virtual object Current {
            // Returns Entry boxed, so it throws the same InvalidOperationException whenever the
            // cursor is out of range.
            get{
            			
			return Entry;
            }
        }

        /// <exclude/>
        public virtual bool MoveNext()
        {
			// The next position is computed first and committed only if valid, so a failed call
			// leaves mIndex unchanged. For Count 2, four calls return true, true, false, false,
			// leaving mIndex at 0, 1, 1, 1; after the end, reads still see the last element.
			int index = mIndex+1;
            if(index < mColl.Count)
            {
				mIndex = index;
                return true;
            }
            return false;
        }

        /// <exclude/>
        public virtual void Reset()
        {
            // Back to the before-first state; the next MoveNext lands on position 0.
            mIndex = -1;
        }
        /// <exclude/>
        public virtual object Value{
            get{
            			
			ValidateIndex();
			return mColl[mIndex];
            }
        }

        /// <exclude/>
        public virtual object Key{
            get{
            			
			ValidateIndex();
			return mColl.GetKey(mIndex);
            }
        }

        /// <exclude/>
        public virtual System.Collections.DictionaryEntry Entry{
            get{
            			
			ValidateIndex();
			// Key and value come from two separate calls at the same position, each after one
			// shared range check.
			System.Collections.DictionaryEntry entry = new System.Collections.DictionaryEntry(mColl.GetKey(mIndex), mColl[mIndex]);
			return entry;
            }
        }
	}
    #endregion

  #region CogDataAnalysisKeyEnumerator
    /// <exclude/>
	public class CogDataAnalysisKeyEnumerator : System.Collections.IEnumerator
    {
        private int mIndex;
        private Cognex.VisionPro.CogDataAnalysis mColl;

        /// <summary>
        /// Same two range checks as the dictionary enumerator; here they guard only Current.
        /// </summary>
        private void ValidateIndex()
        {
			if(mIndex < 0)
			{
				throw new System.InvalidOperationException("Enumerator is positioned before the beginning of the collection.");
			}
			if(mIndex >= mColl.Count)
			{
				throw new System.InvalidOperationException("Enumerator is positioned past the end of the collection.");}
			}
		public CogDataAnalysisKeyEnumerator( CogDataAnalysis coll)
        {
            this.mIndex = -1;
            this.mColl = coll;
        }

        /// <exclude/>
        public virtual object Current {
            // Current yields just the value GetKey returns for the cursor position, not an entry.
            get{
            			
			ValidateIndex();
			return mColl.GetKey(mIndex);
            }
        }

        /// <exclude/>
        public virtual bool MoveNext()
        {
			// Same advance-only-if-valid step: once the last key is reached, mIndex stays at
			// Count-1 and further calls return false.
			int index = mIndex+1;
            if(index < mColl.Count)
            {
				mIndex = index;
                return true;
            }
            return false;
        }

        /// <exclude/>
        public virtual void Reset()
        {
            mIndex = -1;
        }
	}
    #endregion

    #region CogDataAnalysisKeyCollection
    /// <exclude/>
	public class CogDataAnalysisKeyCollection : System.Collections.ICollection
    {
        private Cognex.VisionPro.CogDataAnalysis mColl;

        /// <summary>
        /// Wraps rather than snapshots the collection, so Count and every enumerator follow later
        /// changes to it.
        /// </summary>
        public CogDataAnalysisKeyCollection( CogDataAnalysis coll)
        {
            this.mColl = coll;
        }

        /// <exclude/>
        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            // Each call starts a fresh key enumerator at -1, so separate loops never share a
            // position.
            return new CogDataAnalysisKeyEnumerator(mColl);
        }
        public virtual int Count
        {
            get{
                return this.mColl.Count;
            }
        }
        /// <exclude/>
        public virtual bool IsSynchronized
        {
            get{
                // Reports no synchronization; callers sharing the collection across threads must
                // lock on their own.
                return false;
            }
        }
        /// <exclude/>
        public virtual object SyncRoot
        {
            get{
                // SyncRoot is this wrapper, not the wrapped collection, so locking on it does not
                // block code that uses the collection directly.
                return this;
            }
        }
        /// <exclude/>
        public virtual void CopyTo(System.Array array, int index)
        {
			int desti;

			// Checks run in order: null array, then negative index, then shape and room, each
			// before anything is written.
			if(array == null)
			{
				throw new System.ArgumentNullException();
			}
			
			if(index < 0)
			{
				throw new System.ArgumentOutOfRangeException();
			}
			
			
			int count = this.mColl.Count;
			// The destination must be one-dimensional and hold count slots from index on. With 3
			// keys and index 2, a 5-element array passes (2+3=5), while a 4-element array throws
			// ArgumentException.
			if( (array.Rank > 1) || ((count+index) > array.GetLength(0)))
			{
				throw new System.ArgumentException();
			}
			
			desti = 0;
			// The guard skips the do-while for an empty collection, so nothing is written and no
			// exception follows.
			if (0 < count)
			{
				do {
					// Key i goes to slot i+index; Array.SetValue throws InvalidCastException if
					// the array's element type cannot hold the key.
					array.SetValue(mColl.GetKey (desti), desti + index);
					desti = desti + 1;
				}
				while(desti < count);
			}

        }
	}
    #endregion
     #endregion
  #region CogDataAnalysisResults

  #region	CogDataAnalysisResultsDictionaryEnumerator
    /// <exclude/>
	public class CogDataAnalysisResultsDictionaryEnumerator : System.Collections.IDictionaryEnumerator
    {
        /// <summary>
        /// Same cursor rule as the CogDataAnalysis enumerator: -1 before the first element, capped
        /// at Count-1 afterward.
        /// </summary>
        private int mIndex;
        private Cognex.VisionPro.CogDataAnalysisResults mColl;

        /// <summary>
        /// The past-the-end branch can fire only after the results collection shrinks beneath the
        /// cursor.
        /// </summary>
        private void ValidateIndex()
        {
			if(mIndex < 0)
			{
				throw new System.InvalidOperationException("Enumerator is positioned before the beginning of the collection.");
			}
			if(mIndex >= mColl.Count)
			{
				throw new System.InvalidOperationException("Enumerator is positioned past the end of the collection.");}
			}

        /// <summary>
        /// No null check on coll; a null coll surfaces as NullReferenceException on first use.
        /// </summary>
        public CogDataAnalysisResultsDictionaryEnumerator( CogDataAnalysisResults coll)
        {
            this.mIndex = -1;
            this.mColl = coll;
        }

        /// <exclude/>
        public virtual object Current {
            get{
            			
			// Delegates to Entry, inheriting its range check.
			return Entry;
            }
        }

        /// <exclude/>
        public virtual bool MoveNext()
        {
			// A false return leaves the cursor on the last element, or at -1 when the collection
			// is empty.
			int index = mIndex+1;
            if(index < mColl.Count)
            {
				mIndex = index;
                return true;
            }
            return false;
        }

        /// <exclude/>
        public virtual void Reset()
        {
            mIndex = -1;
        }
        /// <exclude/>
        public virtual object Value{
            get{
            			
			ValidateIndex();
			return mColl[mIndex];
            }
        }

        /// <exclude/>
        public virtual object Key{
            get{
            			
			ValidateIndex();
			return mColl.GetKey(mIndex);
            }
        }

        /// <exclude/>
        public virtual System.Collections.DictionaryEntry Entry{
            get{
            			
			ValidateIndex();
			// One range check covers both the GetKey call and the indexer call at the same
			// position.
			System.Collections.DictionaryEntry entry = new System.Collections.DictionaryEntry(mColl.GetKey(mIndex), mColl[mIndex]);
			return entry;
            }
        }
	}
    #endregion

  #region CogDataAnalysisResultsKeyEnumerator
    /// <exclude/>
	public class CogDataAnalysisResultsKeyEnumerator : System.Collections.IEnumerator
    {
        private int mIndex;
        private Cognex.VisionPro.CogDataAnalysisResults mColl;

        private void ValidateIndex()
        {
			if(mIndex < 0)
			{
				throw new System.InvalidOperationException("Enumerator is positioned before the beginning of the collection.");
			}
			if(mIndex >= mColl.Count)
			{
				throw new System.InvalidOperationException("Enumerator is positioned past the end of the collection.");}
			}
		/// <summary>
		/// Starts before the first key; Current throws until MoveNext succeeds.
		/// </summary>
		public CogDataAnalysisResultsKeyEnumerator( CogDataAnalysisResults coll)
        {
            this.mIndex = -1;
            this.mColl = coll;
        }

        /// <exclude/>
        public virtual object Current {
            get{
            			
			ValidateIndex();
			return mColl.GetKey(mIndex);
            }
        }

        /// <exclude/>
        public virtual bool MoveNext()
        {
			// Commits the new position only when it is below Count, exactly as in the other
			// enumerators.
			int index = mIndex+1;
            if(index < mColl.Count)
            {
				mIndex = index;
                return true;
            }
            return false;
        }

        /// <exclude/>
        public virtual void Reset()
        {
            mIndex = -1;
        }
	}
    #endregion

    #region CogDataAnalysisResultsKeyCollection
    /// <exclude/>
	public class CogDataAnalysisResultsKeyCollection : System.Collections.ICollection
    {
        private Cognex.VisionPro.CogDataAnalysisResults mColl;

        /// <summary>
        /// A live view: keys added to or removed from the results show up in Count and in new
        /// enumerators.
        /// </summary>
        public CogDataAnalysisResultsKeyCollection( CogDataAnalysisResults coll)
        {
            this.mColl = coll;
        }

        /// <exclude/>
        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            return new CogDataAnalysisResultsKeyEnumerator(mColl);
        }
        public virtual int Count
        {
            get{
                return this.mColl.Count;
            }
        }
        /// <exclude/>
        public virtual bool IsSynchronized
        {
            get{
                return false;
            }
        }
        /// <exclude/>
        public virtual object SyncRoot
        {
            get{
                // Locking this wrapper does not lock the results collection itself.
                return this;
            }
        }
        /// <exclude/>
        public virtual void CopyTo(System.Array array, int index)
        {
			int desti;

			if(array == null)
			{
				throw new System.ArgumentNullException();
			}
			
			if(index < 0)
			{
				throw new System.ArgumentOutOfRangeException();
			}
			
			
			int count = this.mColl.Count;
			// Rejects multidimensional arrays and any array with fewer than index+count slots;
			// with count 0, any index up to the array length passes.
			if( (array.Rank > 1) || ((count+index) > array.GetLength(0)))
			{
				throw new System.ArgumentException();
			}
			
			desti = 0;
			if (0 < count)
			{
				do {
					// Writes keys in position order from the array slot at index.
					array.SetValue(mColl.GetKey (desti), desti + index);
					desti = desti + 1;
				}
				while(desti < count);
			}

        }
	}
    #endregion
     #endregion
  #region CogGraphicChildren

  #region	CogGraphicChildrenDictionaryEnumerator
    /// <exclude/>
	public class CogGraphicChildrenDictionaryEnumerator : System.Collections.IDictionaryEnumerator
    {
        /// <summary>
        /// Position in the graphic children: -1 until the first successful MoveNext.
        /// </summary>
        private int mIndex;
        private Cognex.VisionPro.CogGraphicChildren mColl;

        /// <summary>
        /// Fresh, reset and empty enumerators fail the first check; the second fires only after
        /// children are removed during enumeration.
        /// </summary>
        private void ValidateIndex()
        {
			if(mIndex < 0)
			{
				throw new System.InvalidOperationException("Enumerator is positioned before the beginning of the collection.");
			}
			if(mIndex >= mColl.Count)
			{
				throw new System.InvalidOperationException("Enumerator is positioned past the end of the collection.");}
			}

        public CogGraphicChildrenDictionaryEnumerator( CogGraphicChildren coll)
        {
            this.mIndex = -1;
            this.mColl = coll;
        }

        /// <exclude/>
        public virtual object Current {
            get{
            			
			// Current and Entry are the same DictionaryEntry, so they fail identically.
			return Entry;
            }
        }

        /// <exclude/>
        public virtual bool MoveNext()
        {
			// On an empty collection the first call returns false and mIndex stays -1.
			int index = mIndex+1;
            if(index < mColl.Count)
            {
				mIndex = index;
                return true;
            }
            return false;
        }

        /// <exclude/>
        public virtual void Reset()
        {
            mIndex = -1;
        }
        /// <exclude/>
        public virtual object Value{
            get{
            			
			ValidateIndex();
			return mColl[mIndex];
            }
        }

        /// <exclude/>
        public virtual object Key{
            get{
            			
			ValidateIndex();
			return mColl.GetKey(mIndex);
            }
        }

        /// <exclude/>
        public virtual System.Collections.DictionaryEntry Entry{
            get{
            			
			ValidateIndex();
			// Reads the key and the child at the same position through two separate calls.
			System.Collections.DictionaryEntry entry = new System.Collections.DictionaryEntry(mColl.GetKey(mIndex), mColl[mIndex]);
			return entry;
            }
        }
	}
    #endregion

  #region CogGraphicChildrenKeyEnumerator
    /// <exclude/>
	public class CogGraphicChildrenKeyEnumerator : System.Collections.IEnumerator
    {
        private int mIndex;
        private Cognex.VisionPro.CogGraphicChildren mColl;

        private void ValidateIndex()
        {
			if(mIndex < 0)
			{
				throw new System.InvalidOperationException("Enumerator is positioned before the beginning of the collection.");
			}
			if(mIndex >= mColl.Count)
			{
				throw new System.InvalidOperationException("Enumerator is positioned past the end of the collection.");}
			}
		/// <summary>
		/// The key enumerator keeps its own cursor, independent of any dictionary enumerator over
		/// the same children.
		/// </summary>
		public CogGraphicChildrenKeyEnumerator( CogGraphicChildren coll)
        {
            this.mIndex = -1;
            this.mColl = coll;
        }

        /// <exclude/>
        public virtual object Current {
            get{
            			
			ValidateIndex();
			return mColl.GetKey(mIndex);
            }
        }

        /// <exclude/>
        public virtual bool MoveNext()
        {
			// Stops at the last child without stepping past it.
			int index = mIndex+1;
            if(index < mColl.Count)
            {
				mIndex = index;
                return true;
            }
            return false;
        }

        /// <exclude/>
        public virtual void Reset()
        {
            mIndex = -1;
        }
	}
    #endregion

    #region CogGraphicChildrenKeyCollection
    /// <exclude/>
	public class CogGraphicChildrenKeyCollection : System.Collections.ICollection
    {
        private Cognex.VisionPro.CogGraphicChildren mColl;

        /// <summary>
        /// Does not copy the children; all reads go through to coll.
        /// </summary>
        public CogGraphicChildrenKeyCollection( CogGraphicChildren coll)
        {
            this.mColl = coll;
        }

        /// <exclude/>
        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            // Every enumerator starts before the first key, whatever earlier enumerators have
            // done.
            return new CogGraphicChildrenKeyEnumerator(mColl);
        }
        public virtual int Count
        {
            get{
                return this.mColl.Count;
            }
        }
        /// <exclude/>
        public virtual bool IsSynchronized
        {
            get{
                return false;
            }
        }
        /// <exclude/>
        public virtual object SyncRoot
        {
            get{
                // Returns the wrapper, so it serializes only code that locks on the same wrapper.
                return this;
            }
        }
        /// <exclude/>
        public virtual void CopyTo(System.Array array, int index)
        {
			int desti;

			if(array == null)
			{
				throw new System.ArgumentNullException();
			}
			
			if(index < 0)
			{
				throw new System.ArgumentOutOfRangeException();
			}
			
			
			int count = this.mColl.Count;
			// For 4 children, an index of 1 needs an array length of at least 5.
			if( (array.Rank > 1) || ((count+index) > array.GetLength(0)))
			{
				throw new System.ArgumentException();
			}
			
			desti = 0;
			if (0 < count)
			{
				do {
					// Keys land in consecutive slots starting at index.
					array.SetValue(mColl.GetKey (desti), desti + index);
					desti = desti + 1;
				}
				while(desti < count);
			}

        }
	}
    #endregion
    #endregion
  #region CogStringCollection

  #region	CogStringCollectionDictionaryEnumerator
    /// <exclude/>
	public class CogStringCollectionDictionaryEnumerator : System.Collections.IDictionaryEnumerator
    {
        /// <summary>
        /// Cursor into the string collection, following the same -1-to-Count-1 rule.
        /// </summary>
        private int mIndex;
        private Cognex.VisionPro.CogStringCollection mColl;

        /// <summary>
        /// Guards Key, Value and Entry against a position the collection no longer has.
        /// </summary>
        private void ValidateIndex()
        {
			if(mIndex < 0)
			{
				throw new System.InvalidOperationException("Enumerator is positioned before the beginning of the collection.");
			}
			if(mIndex >= mColl.Count)
			{
				throw new System.InvalidOperationException("Enumerator is positioned past the end of the collection.");}
			}

        public CogStringCollectionDictionaryEnumerator( CogStringCollection coll)
        {
            this.mIndex = -1;
            this.mColl = coll;
        }

        /// <exclude/>
        public virtual object Current {
            get{
            			
			// Returns the entry for the current position, or throws as Entry does.
			return Entry;
            }
        }

        /// <exclude/>
        public virtual bool MoveNext()
        {
			// After a false return, Current still yields the last entry, because the cursor did
			// not move.
			int index = mIndex+1;
            if(index < mColl.Count)
            {
				mIndex = index;
                return true;
            }
            return false;
        }

        /// <exclude/>
        public virtual void Reset()
        {
            mIndex = -1;
        }
        /// <exclude/>
        public virtual object Value{
            get{
            			
			ValidateIndex();
			return mColl[mIndex];
            }
        }

        /// <exclude/>
        public virtual object Key{
            get{
            			
			ValidateIndex();
			return mColl.GetKey(mIndex);
            }
        }

        /// <exclude/>
        public virtual System.Collections.DictionaryEntry Entry{
            get{
            			
			ValidateIndex();
			// GetKey and the indexer are both read at the same position to build the entry.
			System.Collections.DictionaryEntry entry = new System.Collections.DictionaryEntry(mColl.GetKey(mIndex), mColl[mIndex]);
			return entry;
            }
        }
	}
    #endregion

  #region CogStringCollectionKeyEnumerator
    /// <exclude/>
	public class CogStringCollectionKeyEnumerator : System.Collections.IEnumerator
    {
        private int mIndex;
        private Cognex.VisionPro.CogStringCollection mColl;

        private void ValidateIndex()
        {
			if(mIndex < 0)
			{
				throw new System.InvalidOperationException("Enumerator is positioned before the beginning of the collection.");
			}
			if(mIndex >= mColl.Count)
			{
				throw new System.InvalidOperationException("Enumerator is positioned past the end of the collection.");}
			}
		/// <summary>
		/// Begins at -1; reading Current before MoveNext throws the before-the-beginning exception.
		/// </summary>
		public CogStringCollectionKeyEnumerator( CogStringCollection coll)
        {
            this.mIndex = -1;
            this.mColl = coll;
        }

        /// <exclude/>
        public virtual object Current {
            get{
            			
			ValidateIndex();
			return mColl.GetKey(mIndex);
            }
        }

        /// <exclude/>
        public virtual bool MoveNext()
        {
			// Advances only while the next position is below Count.
			int index = mIndex+1;
            if(index < mColl.Count)
            {
				mIndex = index;
                return true;
            }
            return false;
        }

        /// <exclude/>
        public virtual void Reset()
        {
            mIndex = -1;
        }
	}
    #endregion

    #region CogStringCollectionKeyCollection
    /// <exclude/>
	public class CogStringCollectionKeyCollection : System.Collections.ICollection
    {
        private Cognex.VisionPro.CogStringCollection mColl;

        /// <summary>
        /// Holds the string collection itself, so Count tracks it live.
        /// </summary>
        public CogStringCollectionKeyCollection( CogStringCollection coll)
        {
            this.mColl = coll;
        }

        /// <exclude/>
        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            return new CogStringCollectionKeyEnumerator(mColl);
        }
        public virtual int Count
        {
            get{
                return this.mColl.Count;
            }
        }
        /// <exclude/>
        public virtual bool IsSynchronized
        {
            get{
                return false;
            }
        }
        /// <exclude/>
        public virtual object SyncRoot
        {
            get{
                // Locks on this wrapper are unrelated to locks on the string collection.
                return this;
            }
        }
        /// <exclude/>
        public virtual void CopyTo(System.Array array, int index)
        {
			int desti;

			if(array == null)
			{
				throw new System.ArgumentNullException();
			}
			
			if(index < 0)
			{
				throw new System.ArgumentOutOfRangeException();
			}
			
			
			int count = this.mColl.Count;
			// Rank and length are checked together; either failure throws the same
			// ArgumentException.
			if( (array.Rank > 1) || ((count+index) > array.GetLength(0)))
			{
				throw new System.ArgumentException();
			}
			
			desti = 0;
			if (0 < count)
			{
				do {
					// Copies keys, not values, into the caller's array starting at index.
					array.SetValue(mColl.GetKey (desti), desti + index);
					desti = desti + 1;
				}
				while(desti < count);
			}

        }
	}
    #endregion
    #endregion
	}
