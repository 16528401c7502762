#pragma warning disable 1591

using System;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Tag associated with an image portion
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	[Serializable]
	[System.Runtime.InteropServices.Guid("73100993-517E-450b-A4BE-BCA3C7771927")]
	public class SolmetorRowColumnTag : SolmetorTag
	{
		internal int mFirst;
		internal int mTotal;
		internal bool mIsRow;

		#region ctors
		/// <summary>
		/// Constructs a new row or column tag
		/// </summary>
		/// <param name="isRow">True for row, false for column</param>
		/// <param name="first">Index of first row or column in this tag</param>
		/// <param name="total">Total number of rows or columns in this tag</param>
		public SolmetorRowColumnTag(bool isRow, int first, int total)
		{
			mIsRow = isRow;
			mFirst = first;
			mTotal = total;
		}

		/// <summary>
		/// Constructs a new row or column tag from another row or column tag
		/// </summary>
		/// <param name="other">Tag to copy</param>
		public SolmetorRowColumnTag(SolmetorRowColumnTag other) : base(other)
		{
			mIsRow = other.mIsRow;
			mFirst = other.mFirst;
			mTotal = other.mTotal;
		}

		/// <summary>
		/// Constructs a new row or column tag
		/// </summary>
		/// <param name="isRow">True for row, false for column</param>
		/// <param name="first">Index of first row or column in this tag</param>
		/// <param name="total">Total number of rows or columns in this tag</param>
		/// <param name="bytes">Bytes to initialize tag with or null</param>
		public SolmetorRowColumnTag(bool isRow, int first, int total, byte[] bytes)
			: base(bytes)
		{
			mIsRow = isRow;
			mFirst = first;
			mTotal = total;
		}
		#endregion

		#region base overrides.
		public override object Clone()
		{
			return new SolmetorRowColumnTag(this);
		}

		/// <summary>
		/// One-byte type marker for this tag kind.
		/// </summary>
		protected internal override byte Identifier
		{
			get { return (byte)'R'; }
		}

		public override bool Equals(object obj)
		{
			// Exact type check, so subclasses never compare equal to a SolmetorRowColumnTag.
			if (obj == null || obj.GetType() != typeof(SolmetorRowColumnTag))
				return false;

			SolmetorRowColumnTag other = (SolmetorRowColumnTag)obj;
			if (mIsRow != other.mIsRow)
				return false;
			if (mFirst != other.mFirst)
				return false;
			if (mTotal != other.mTotal)
				return false;

			// Row flag, first and total must match before the dictionary contents are compared.
			return AreEqual(this, other) && AreEqual(other, this);
		}

		/// <summary>
		/// Only the entries of d1 are checked against d2, so extra entries in d2 do not affect the
		/// result.
		/// </summary>
		private static bool AreEqual(SolmetorDictionary d1, SolmetorDictionary d2)
		{
			foreach (System.Collections.DictionaryEntry entry in d1)
			{
				object value = d2[(string) entry.Key];
				// Nested dictionaries, bitmaps and tag readers in d2 always make the tags unequal,
				// even when the contents match.
				if (value is SolmetorDictionary || value is System.Drawing.Bitmap || value is SolmetorTagReader)
				{
					return false;
				}

				// If the objects don't have the same contents, they are obviously not equal.
				if( ! entry.Value.Equals( value ) )
					return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			// Uses only First, which is consistent with Equals because equal tags always share
			// First.
			return this.First;
		}
		#endregion

		#region Access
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
			// Inclusive end index. Example: First 10, Total 4 gives Last 13; a Total of 0 gives
			// Last below First, so such a tag never matches in GetTag.
			get { return mFirst + mTotal - 1; }
		}
		#endregion
	}

	/// <summary>
	/// Holds a collection of associated row or column container contents
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	[Serializable]
	public sealed class SolmetorRowColumnTagCollection : System.Collections.IEnumerable
	{
		#region construction
		/// <summary>
		/// Constructs a new collection of row or column contents containers
		/// </summary>
		/// <param name="isRow">True for rows, false for columns</param>
		public SolmetorRowColumnTagCollection(bool isRow)
		{
			mIsRow = isRow;
			mArray = new Cognex.Telvaren.Data.Implementation.TelvarenHashArray();
		}

		/// <summary>
		/// Copy constructor for row or column content container collection
		/// </summary>
		/// <param name="other"></param>
		public SolmetorRowColumnTagCollection(SolmetorRowColumnTagCollection other)
		{
			mIsRow = other.mIsRow;
			mArray = new Cognex.Telvaren.Data.Implementation.TelvarenHashArray();

			// Each tag is copied, so the new collection can change tags without affecting the
			// original.
			foreach (SolmetorRowColumnTag tag in other)
				mArray.Add(new SolmetorRowColumnTag(tag));
		}
		#endregion

		#region members
		private readonly Cognex.Telvaren.Data.Implementation.TelvarenHashArray mArray;
		internal bool mIsRow;
		#endregion

		#region members
		public int Count
		{
			get { return mArray.Count; }
		}
		#endregion

		#region indexer
		public SolmetorRowColumnTag this[int index]
		{
			get
			{
				return (SolmetorRowColumnTag)mArray[index];
			}
		}
		#endregion

		/// <summary>
		/// Gets the tag that contains the row or column with the specified number
		/// </summary>
		/// <param name="rowOrColumnNumber">Row or column number to find</param>
		/// <returns></returns>
		public SolmetorRowColumnTag GetTag(int rowOrColumnNumber)
		{
			int numTags = mArray.Count;
			// Linear scan returning the first tag whose inclusive range covers the number, or null
			// when none does; overlapping ranges resolve to the earlier tag.
			for (int i = 0; i < numTags; ++i)
			{
				SolmetorRowColumnTag tag = (SolmetorRowColumnTag)mArray[i];
				if (tag.First <= rowOrColumnNumber && tag.Last >= rowOrColumnNumber)
					return tag;
			}
			return null;
		}

		/// <summary>
		/// Adds a data container to the all row or column tags
		/// </summary>
		/// <param name="tag">Container to add</param>
		public void Add(SolmetorRowColumnTag tag)
		{
			mArray.Add((SolmetorTag)tag);
		}

        /// <summary>
        /// Clears the collection
        /// </summary>
        public void Clear()
        {
            mArray.Clear();
        }

		public void Remove(SolmetorRowColumnTag tag)
		{
			mArray.Remove(tag);
		}

		#region GetEnumerator
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return mArray.GetEnumerator();
		}
		#endregion

	}
}

#pragma warning restore 1591
