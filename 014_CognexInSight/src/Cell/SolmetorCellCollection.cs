using System;
using System.ComponentModel;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Data.Implementation;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Cell
{
	/// <summary>
	/// A collection of cells.
	/// </summary>
	/// <seealso cref="SolmetorCell"/>
	[Serializable] [Guid("3F770D1A-3664-41a8-9E4F-157E16BD447C")]
	[DebuggerStepThrough]
	public sealed class SolmetorCellCollection : IEnumerable
	{
        /// <summary>
        /// Cells are keyed by the hash code of their location. GetCells walks positions in order
        /// and stops on a hash above the range end, so it relies on the stored order following the
        /// hash codes.
        /// </summary>
        private readonly TelvarenHashArray mArray;

		#region Constructors

		internal SolmetorCellCollection()
		{
            mArray = new TelvarenHashArray();
        }

		internal SolmetorCellCollection(SolmetorCellCollection other)
		{
            mArray = new TelvarenHashArray(other.mArray);
		}

		#endregion

		#region Properties

		/// <summary>
        /// Gets the number of items stored in the collection.
		/// </summary>
        /// <remarks>
        /// This is equivalent to the number of cells with data and is not related to the number
        /// of cells making up a rectangular region.
        /// </remarks>
		public int Count
		{
            get { return mArray.Count; }
		}

		#endregion

        #region Methods

        /// <summary>
        /// A negative result is treated by GetCells as the bitwise complement of the position where
        /// the location would go.
        /// </summary>
        public int IndexOf(SolmetorCellLocation location)
        {
            return mArray.IndexOf(location.GetHashCode());
        }

		#endregion

		#region Indexers

		/// <summary>
		/// Gets the cell at the given index.
		/// </summary>
		/// <param name="cell">The alphanumeric cell location: (e.g. B15)</param>
		/// <returns>The cell at the given cell location</returns>
		/// <exception cref="ArgumentOutOfRangeException">
		/// The specified cell location is not in the collection.
		/// </exception>
		/// <seealso cref="SolmetorCell"/>
		public SolmetorCell this[string cell]
		{
            get
            {
                // The text location is parsed again on every access.
                SolmetorCellLocation loc = new SolmetorCellLocation(cell);
                return (SolmetorCell)mArray.GetItem(loc.GetHashCode());
            }
		}

		/// <summary>
		/// Gets the cell at the given index.
		/// </summary>
		/// <param name="index">The zero-based index of the location: (e.g. 0-1023)</param>
		/// <returns>The cell at the given cell location</returns>
		/// <exception cref="ArgumentOutOfRangeException">
		/// The specified cell location is not in the collection.
		/// </exception>
		/// <seealso cref="SolmetorCell"/>
		public SolmetorCell this[int index]
		{
            get { return (SolmetorCell)mArray[index]; }
		}

		/// <summary>
		/// Gets the cell at the given location.
		/// </summary>
		/// <param name="cell">Cell indexer.</param>
		/// <returns>The cell at the given location.</returns>
		/// <exception cref="ArgumentOutOfRangeException">
		/// The specified cell location is not in the collection.
		/// </exception>
		/// <seealso cref="SolmetorCell"/>
		[ComVisible(false)]
		public SolmetorCell this[SolmetorCellLocation cell]
		{
            get { return (SolmetorCell)mArray.GetItem(cell.GetHashCode()); }
		}

		/// <summary>
		/// Gets the cell at the given row and column.
		/// </summary>
		/// <param name="row">The row location (0-31).</param>
		/// <param name="column">The zero-based column location (0-31).</param>
		/// <returns>The cell at the given cell location.</returns>
		/// <exception cref="ArgumentOutOfRangeException">
		/// The specified cell location is not in the collection.
		/// </exception>
		/// <seealso cref="SolmetorCell"/>
		public SolmetorCell GetCell(int row, int column)
		{
            // Computes the location hash straight from row and column, so no location object is
            // built.
            return (SolmetorCell)mArray.GetItem(SolmetorCellLocation.GetHashCode(row, column));
		}

		#endregion

		#region Public Members

		/// <summary>
        /// Gets the cells in this collection in an array.
		/// </summary>
        /// <value>All cells that have data as a one dimensional array.</value>
		/// <seealso cref="SolmetorCell"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SolmetorCell[] Items
		{
			get
			{
                // The array is sized to Count, the number of stored cells, not the size of any
                // rectangular region.
                SolmetorCell[] items = new SolmetorCell[Count];
                ((ICollection)mArray).CopyTo(items, 0);
                return items;
			}
		}

        internal void StoreItem(SolmetorCell cell)
        {
            mArray.StoreItem(cell);
        }

        internal void Remove(SolmetorCellLocation location)
        {
            mArray.RemoveAll(location.GetHashCode());
        }
		#endregion

        #region IEnumerable Members

        /// <summary>
		/// Returns an enumerator that can iterate through the cells in the collection.
		/// </summary>
		/// <returns>An enumerator that can iterate through the cell collections.</returns>
        [DispId(-4)]
		IEnumerator IEnumerable.GetEnumerator()
		{
            return ((IEnumerable)mArray).GetEnumerator();
        }

		#endregion

        /// <summary>
        /// The method returns a subset of the range stored in this collection.
        /// </summary>
        /// <param name="row">The first row in the range.</param>
        /// <param name="column">The first column in the range.</param>
        /// <param name="rows">The number of rows in the range.</param>
        /// <param name="columns">The number of columns in the range.</param>
        /// <returns>A new SolmetorCellCollection containing the cells in the range specified.</returns>
        [ComVisible(true)]
        public SolmetorCellCollection GetCells(int row, int column, int rows, int columns)
        {
            return GetCells(new SolmetorCellRange(row, column, rows, columns));
        }

        /// <summary>
        /// The method returns a subset of the range stored in this collection.
        /// </summary>
        /// <param name="range">A range object indicating the area to search in.</param>
        /// <returns>A new SolmetorCellCollection containing the cells in the range specified.</returns>
        [ComVisible(false)]
        public SolmetorCellCollection GetCells(SolmetorCellRange range)
        {
            // Starts at the first stored position at or after the range's first location and walks
            // forward. Cells that fall inside the hash span but outside the range, such as other
            // columns, are skipped without stopping. The walk ends once a cell's hash passes the
            // hash of the range's last location.
            SolmetorCellCollection subSet = new SolmetorCellCollection();
            int index = IndexOf(range.Location);
            if (index < 0)
            {
                // A miss gives the complement of the insertion point. For example, -4 becomes 3,
                // the first cell after the range start.
                index = ~index;
            }
            int lastIndex = range.LastLocation.GetHashCode();
            for (; index < Count; ++index)
            {
                SolmetorCell cell = this[index];
                if (range.Contains(cell.Location))
                {
                    // Adds the same cell objects to the subset without cloning them, through Add
                    // rather than StoreItem.
                    subSet.mArray.Add(cell);
                }
                else if (cell.Location.GetHashCode() > lastIndex)
                {
                    break;
                }
            }
            return subSet;
        }
    }
}
