// Stands in for the commercial WinForms grid Janus GridEX: the grid on the plain WinForms DataGridView, its columns,
// rows and selected items, its hit test and its colour scheme.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
    public enum Office2007ColorScheme
    {
        Blue,
        Silver,
        Black,
    }

    /// <summary>The part of the grid a point falls on.</summary>
    public enum GridArea
    {
        Nowhere,
        ColumnHeader,
        Cell,
        CellButton,
        RowHeader,
    }

    public class GridEX : DataGridView
    {
        public GridEX()
        {
            RootTable = new GridEXTable(this);
        }

        public Office2007ColorScheme Office2007ColorScheme { get; set; } = Office2007ColorScheme.Blue;

        public GridEXTable RootTable { get; }

        /// <summary>The rows that have a selected cell, in the order of their positions.</summary>
        public GridEXSelectedItemCollection SelectedItems
        {
            get
            {
                var positions = new SortedSet<int>();
                foreach (DataGridViewCell cell in SelectedCells)
                {
                    positions.Add(cell.RowIndex);
                }
                foreach (DataGridViewRow row in SelectedRows)
                {
                    positions.Add(row.Index);
                }
                var items = new List<GridEXSelectedItem>();
                foreach (int position in positions)
                {
                    items.Add(new GridEXSelectedItem(GetRow(position)));
                }
                return new GridEXSelectedItemCollection(items);
            }
        }

        /// <summary>The row at a position, or null where there is none.</summary>
        public GridEXRow GetRow(int position)
        {
            return position >= 0 && position < Rows.Count ? new GridEXRow(this, Rows[position]) : null;
        }

        public new GridArea HitTest(int x, int y)
        {
            HitTestInfo hit = base.HitTest(x, y);
            switch (hit.Type)
            {
                case DataGridViewHitTestType.ColumnHeader:
                    return GridArea.ColumnHeader;
                case DataGridViewHitTestType.RowHeader:
                    return GridArea.RowHeader;
                case DataGridViewHitTestType.Cell:
                    return Rows[hit.RowIndex].Cells[hit.ColumnIndex] is DataGridViewButtonCell ? GridArea.CellButton : GridArea.Cell;
                default:
                    return GridArea.Nowhere;
            }
        }

        public GridEXColumn ColumnFromPoint(int x, int y)
        {
            int index = base.HitTest(x, y).ColumnIndex;
            return index >= 0 ? new GridEXColumn(Columns[index]) : null;
        }

        public int RowPositionFromPoint(int x, int y)
        {
            return base.HitTest(x, y).RowIndex;
        }

        public Rectangle GetCellBounds(int rowPosition, GridEXColumn column)
        {
            return GetCellDisplayRectangle(column.Column.Index, rowPosition, false);
        }
    }

    public class GridEXTable
    {
        private readonly GridEX mGrid;

        internal GridEXTable(GridEX grid)
        {
            mGrid = grid;
        }

        public GridEXColumnCollection Columns
        {
            get { return new GridEXColumnCollection(mGrid); }
        }
    }

    public class GridEXColumnCollection : IEnumerable
    {
        private readonly GridEX mGrid;

        internal GridEXColumnCollection(GridEX grid)
        {
            mGrid = grid;
        }

        public int Count
        {
            get { return mGrid.Columns.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            foreach (DataGridViewColumn column in mGrid.Columns)
            {
                yield return new GridEXColumn(column);
            }
        }
    }

    /// <summary>A column of the grid; two instances for the same grid column are equal.</summary>
    public class GridEXColumn
    {
        internal GridEXColumn(DataGridViewColumn column)
        {
            Column = column;
        }

        internal DataGridViewColumn Column { get; }

        public string Caption
        {
            get { return Column.HeaderText; }
            set { Column.HeaderText = value; }
        }

        public int Width
        {
            get { return Column.Width; }
            set { Column.Width = value; }
        }

        public override bool Equals(object obj)
        {
            return obj is GridEXColumn other && other.Column == Column;
        }

        public override int GetHashCode()
        {
            return Column.GetHashCode();
        }
    }

    public class GridEXRow
    {
        private readonly GridEX mGrid;
        private readonly DataGridViewRow mRow;

        internal GridEXRow(GridEX grid, DataGridViewRow row)
        {
            mGrid = grid;
            mRow = row;
        }

        /// <summary>The row's index in the grid's data: its item's index in a bound list, else its position.</summary>
        public int RowIndex
        {
            get
            {
                if (mRow.DataBoundItem != null && mGrid.BindingContext != null && mGrid.DataSource != null
                    && mGrid.BindingContext[mGrid.DataSource, mGrid.DataMember] is CurrencyManager manager)
                {
                    return manager.List.IndexOf(mRow.DataBoundItem);
                }
                return mRow.Index;
            }
        }

        /// <summary>The row's position as the grid shows it.</summary>
        public int Position
        {
            get { return mRow.Index; }
        }
    }

    public class GridEXSelectedItem
    {
        private readonly GridEXRow mRow;

        internal GridEXSelectedItem(GridEXRow row)
        {
            mRow = row;
        }

        public GridEXRow GetRow()
        {
            return mRow;
        }
    }

    public class GridEXSelectedItemCollection : IEnumerable
    {
        private readonly List<GridEXSelectedItem> mItems;

        internal GridEXSelectedItemCollection(List<GridEXSelectedItem> items)
        {
            mItems = items;
        }

        public int Count
        {
            get { return mItems.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return mItems.GetEnumerator();
        }
    }
}

namespace Janus.Windows.GridEX.EditControls
{
    /// <summary>A drop-down list of rows: the plain WinForms ComboBox.</summary>
    public class MultiColumnCombo : ComboBox
    {
        public Office2007ColorScheme Office2007ColorScheme { get; set; } = Office2007ColorScheme.Blue;
    }

    /// <summary>A text box: the plain WinForms TextBox.</summary>
    public class EditBox : TextBox
    {
        public Office2007ColorScheme Office2007ColorScheme { get; set; } = Office2007ColorScheme.Blue;
    }
}
