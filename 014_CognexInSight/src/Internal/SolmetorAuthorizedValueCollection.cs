 using System;
using Cognex.Telvaren.Data.Implementation;
 using System.Collections;
using System.Collections.Generic;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Holds authorized values keyed by the hash code of their cell location, so lookups by
	/// location and by position both go through one TelvarenHashArray.
	/// </summary>
	internal sealed class SolmetorAuthorizedValueCollection : IEnumerable<SolmetorAuthorizedValue>
	{
        private readonly TelvarenHashArray mArray;
        #region Constructors

		internal SolmetorAuthorizedValueCollection()
		{
            mArray = new TelvarenHashArray();
		}

		/// <summary>
		/// Builds its own TelvarenHashArray from the other collection's array, so later stores and
		/// removals here do not change which entries the other collection holds.
		/// </summary>
		internal SolmetorAuthorizedValueCollection(SolmetorAuthorizedValueCollection other)
		{
			mArray = new TelvarenHashArray(other.mArray);
		}

		#endregion

		#region Properties

		public int Count
		{
			get { return mArray.Count; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Looks up by the location's hash code, so two locations with equal hash codes cannot be
		/// told apart here.
		/// </summary>
		public int IndexOf(SolmetorCellLocation location)
		{
			return mArray.IndexOf(location.GetHashCode());
		}

		#endregion

		#region Indexers

		public SolmetorAuthorizedValue this[int index]
		{
            get { return (SolmetorAuthorizedValue)mArray[index]; }
		}

		public SolmetorAuthorizedValue this[SolmetorCellLocation cell]
		{
            get { return (SolmetorAuthorizedValue)mArray.GetItem(cell.GetHashCode()); }
		}

		#endregion

		#region Public Members

		internal void StoreItem(SolmetorAuthorizedValue value)
		{
            mArray.StoreItem(value);
		}

		internal void Remove(SolmetorCellLocation location)
		{
            // RemoveAll drops every entry stored under this location's hash code, not only the
            // first one.
            mArray.RemoveAll(location.GetHashCode());
		}

		#endregion

        #region IEnumerable Members

        IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((IEnumerable)mArray).GetEnumerator();
        }

        #endregion

        #region Generic Enumerator

        IEnumerator<SolmetorAuthorizedValue> IEnumerable<SolmetorAuthorizedValue>.GetEnumerator()
        {
            foreach (SolmetorAuthorizedValue value in (IEnumerable)mArray)
            {
                yield return value;
            }
        }

        #endregion
    }
}
