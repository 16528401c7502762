using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Data.Implementation;

namespace Cognex.InSight.Cell
{
    /// <summary>
    /// Provides storage and management of <see cref="SolmetorCell"/> objects within a <see cref="SolmetorSheetCollection"/>.
    /// </summary>
    [Guid("3F770D1A-3664-41a8-9E4F-157E16BD447C")]
    [Serializable]
    [DebuggerStepThrough]
    public sealed class SolmetorCellCollection : IEnumerable
    {
        private readonly TelvarenHashArray mArray;

        internal SolmetorCellCollection()
        {
            mArray = new TelvarenHashArray();
        }

        internal SolmetorCellCollection(SolmetorCellCollection other)
        {
            mArray = new TelvarenHashArray(other.mArray);
        }

        /// <summary>
        /// Returns the number of <see cref="SolmetorCell"/> objects in the <see cref="SolmetorCellCollection"/>.
        /// </summary>
        public int Count
        {
            get { return mArray.Count; }
        }

        /// <summary>
        /// Returns the index of the cell at the specified location.
        /// </summary>
        public int IndexOf(SolmetorCellLocation location)
        {
            // Cells are keyed by the location hash. When the location is absent, the result is
            // negative, and GetCells treats it as the bitwise complement of the insertion point.
            return mArray.IndexOf(location.GetHashCode());
        }
        /// <summary>
        /// Returns the <see cref="SolmetorCell"/> at the specified address.
        /// </summary>
        public SolmetorCell this[String cell]
        {
            get
            {
                SolmetorCellLocation location = new SolmetorCellLocation(cell);
                // The address string is parsed into a location on every call, and only its hash is
                // used for the lookup.
                return (SolmetorCell)mArray.GetItem(location.GetHashCode());
            }
        }

        /// <summary>
        /// Gets the cell stored at the given cell index.
        /// </summary>
        /// <param name="index">The index of the desired cell.</param>
        /// <returns>The desired cell.</returns>
        public SolmetorCell this[int index]
        {
            get { return (SolmetorCell)mArray[index]; }
        }

        /// <summary>
        /// Returns the <see cref="SolmetorCell"/> at the specified cell location.
        /// </summary>
        [ComVisible(false)]
        public SolmetorCell this[SolmetorCellLocation cell]
        {
            get { return (SolmetorCell)mArray.GetItem(cell.GetHashCode()); }
        }

        /// <summary>
        /// Returns the <see cref="SolmetorCell"/> at the specified worksheet row and column from Sheet[0].
        /// </summary>
        public SolmetorCell GetCell(int row, int column)
        {
            // This overload omits the sheet, so it relies on the two-argument hash meaning sheet
            // 0.
            return (SolmetorCell)mArray.GetItem(SolmetorCellLocation.GetHashCode(row, column));
        }

        /// <summary>
        /// Returns the <see cref="SolmetorCell"/> at the specified worksheet row and column.
        /// </summary>
        public SolmetorCell GetCell(int sheetIndex, int row, int column)
        {
            return (SolmetorCell)mArray.GetItem(SolmetorCellLocation.GetHashCode(sheetIndex, row, column));
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorCell[] Items
        {
            get
            {
                // Returns a new snapshot array, so changes to it do not affect the collection.
                SolmetorCell[] array = new SolmetorCell[this.Count];
                ((ICollection)mArray).CopyTo(array, 0);
                return array;
            }
        }

        /// <summary>
        /// Returns the first cell whose name (see <see cref="SolmetorCell.Name"/>) is the given
        /// name, compared ordinally; null when no cell has that name.
        /// </summary>
        public SolmetorCell FindCellByName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            foreach (SolmetorCell cell in (IEnumerable)mArray)
            {
                if (cell != null && string.Equals(cell.Name, name, StringComparison.Ordinal))
                {
                    return cell;
                }
            }
            return null;
        }

        internal void StoreItem(SolmetorCell cell)
        {
            mArray.StoreItem(cell);
        }
        internal void Remove(SolmetorCellLocation location)
        {
            // RemoveAll removes every entry stored under this location's hash, not just the first
            // one found.
            mArray.RemoveAll(location.GetHashCode());
        }

        [DispId(-4)]
        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable)mArray).GetEnumerator();
        }

        /// <summary>
        /// Returns a rectangular range of cells from the collection.
        /// Height and width are specified in terms of cells.
        /// </summary>
        /// <remarks>
        /// Invalid cells are included in the returned <see cref="SolmetorCellCollection"/>
        /// if they are within the specified range.
        /// </remarks>
        [ComVisible(true)]
        public SolmetorCellCollection GetCells(int row, int column, int rows, int columns)
        {
            return GetCells(new SolmetorCellRange(row, column, rows, columns));
        }

        /// <summary>
        /// Returns a designated range of cells from the collection.
        /// </summary>
        /// <remarks>
        /// Invalid cells are included in the returned <see cref="SolmetorCellCollection"/>
        /// if they are within the specified range.
        /// </remarks>
        [ComVisible(false)]
        public SolmetorCellCollection GetCells(SolmetorCellRange range)
        {
            // Generate the result collection.
            SolmetorCellCollection list = new SolmetorCellCollection();

            // This search depends on the store being ordered by location hash, in row-major order.
            int i = this.IndexOf(range.Location);

            // Cells are stored in the order of a row major sweep.  If we do not find a cell with the
            // exact cell index that we're looking for we just start adding from where
            // the cell would be inserted.  This solves a problem where if the specified region consists
            // of all invalid cells, then no cell with the cell address that we're looking for would exist
            // and GetCells() would return an empty collection.
            if (i < 0)
            {
                // ~i turns a not-found result back into its insertion index. For example, -4
                // becomes 3, so the scan starts where the first cell would sit.
                i = ~i;
            }

            // Cells whose hash exceeds the bottom-right corner's hash cannot lie in the range, so
            // this value bounds the scan.
            int hash = range.LastLocation.GetHashCode();

            // Iterate through the set and return all cells in the region.
            for (; i < Count; ++i)
            {
                SolmetorCell c = this[i];

                // Cells between rows of the range fall outside its columns but still hash below
                // the limit, so they are skipped rather than ending the loop.
                if (range.Contains(c.Location))
                {
                    // Adds straight to the inner array instead of through StoreItem, which keeps
                    // the source's order in the result.
                    list.mArray.Add(c);
                }
                else if (c.Location.GetHashCode() > hash)
                {
                    // We're done, since the cells are stored in a row-major order.
                    break;
                }
            }

            return list;
        }

        /// <summary>
        /// The cells of a range as cell results (location, name and pin flags), so that they can
        /// be written back to the sheet later.
        /// </summary>
        [ComVisible(false)]
        public System.Collections.Generic.List<Cognex.InSight.Remoting.Serialization.SolmetorCogCellResult> CreateCogCellResultList(SolmetorCellRange range)
        {
            var list = new System.Collections.Generic.List<Cognex.InSight.Remoting.Serialization.SolmetorCogCellResult>();
            foreach (SolmetorCell c in GetCells(range))
            {
                list.Add(new Cognex.InSight.Remoting.Serialization.SolmetorCogCellResult { Location = c.Location.ToString(), Name = c.Name, Input = c.Input, Output = c.Output });
            }
            return list;
        }
    }
}
