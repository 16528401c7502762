/*
 * Represents one RadGridView cell as a child of a GridViewRowAccessibleObject. It finds the visual
 * cell element by matching the cell's column against the parent row's visual cells. The name is
 * fixed when the object is built, but Value, Bounds and Description look up the visual element
 * again on every call, so they follow scrolling and edits. Focus, selection and state follow the
 * grid's current column and current row. Select can move them, and SetValue, from IValueProvider,
 * writes through the visual element unless the cell is read-only.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Automation.Provider;
using System.Drawing;

using Telerik.WinControls.UI;
using Telerik.WinControls;

namespace Cognex.InSight.Controls.UI.Accessibility
{
    /// <summary>
    /// Automation peer class for a <see cref="RadGridView">GridView</see> cell.
    /// </summary>
    [ComVisible( true)]
    public class GridViewCellAccessibleObject : Control.ControlAccessibleObject, IValueProvider
    {
        /// <summary>
        /// Data cell this object describes. Its ColumnInfo finds the visual element, its ReadOnly
        /// flag drives IsReadOnly, and GetCellIndex looks for it by Equals in the parent row's
        /// cells.
        /// </summary>
        protected readonly GridViewCellInfo mCell;
        /// <summary>
        /// Visual element cached by the constructor and refreshed only by the Value setter; it is
        /// null when the parent row has no row element or no visual cell shows this column.
        /// </summary>
        protected GridCellElement mCellElement;
        /// <summary>
        /// Text captured once at construction; only the header-row part of the name uses it.
        /// </summary>
        protected readonly string mCellValue = null;
        protected RadGridView mGrid;

        /// <summary>
        /// Grid View Cell Parent
        /// </summary>
        protected GridViewRowAccessibleObject mParentRowAo = null;

        /// <summary>
        /// Column and row of the cell, compared with the grid's CurrentColumn and CurrentRow to
        /// decide focus, selection and state, and assigned to them by Select.
        /// </summary>
        private readonly GridViewColumn mColumn = null;
        private readonly GridViewRowInfo mRow = null;

        /// <summary>
        ///   Accessible UI name of the GridViewCell.
        /// </summary>
        public string AccessibleName { get; protected set; }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="GridViewCellAccessibleObject">GridViewCellAccessibleObject</see> class.
        /// </summary>
        /// <param name="cell">
        /// The <see cref="GridViewCellInfo">cell</see> associated with this
        /// <see cref="GridViewCellAccessibleObject">GridViewCellAccessibleObject</see>.
        /// </param>
        /// <param name="grid">
        /// The <see cref="RadGridView">grid</see> associated with this
        /// <see cref="GridViewCellAccessibleObject">GridViewCellAccessibleObject</see>.
        /// </param>
        /// <param name="parentRowAo"></param>
        public GridViewCellAccessibleObject(GridViewCellInfo cell, RadGridView grid, GridViewRowAccessibleObject parentRowAo)
            : base(grid)
        {
            this.mGrid = grid;
            this.mParentRowAo = parentRowAo; // parent's creation has to happen before this constructor.
            this.mCell = cell;
            // GetCellElement reads mParentRowAo and mCell, so both must be assigned before this
            // call.
            this.mCellElement = this.GetCellElement();
            // The value is captured here for the name. Value and Description read the cell again.
            this.mCellValue = this.GetCellValue( this.mCellElement);
            this.mColumn = cell.ColumnInfo;
            this.mRow = cell.RowInfo;
            // The name uses the column index, while the visual cell is found by its column.
            // Example: row "R", column index 2 gives "R, Cell 2". In a header row
            // with text "Name" it gives "R, Cell 2 Name".
            var cellIndex = mColumn.Index;
            // When a header row has no visual element, mCellValue is empty and the name still ends
            // in a space, for example "R, Cell 2 ".
            var headerRowValue = mParentRowAo.IsHeaderRow ? " " + mCellValue : string.Empty;
            AccessibleName = string.Format( "{0}, Cell {1}{2}", mParentRowAo.Name, cellIndex, headerRowValue);
        }

        /// <summary>
        ///   This method will expect that the parentRow is already alocated and correctly initialized.
        /// </summary>
        /// <returns></returns>
        private GridCellElement GetCellElement()
        {
            // A row that is not currently shown may have no row element; the null-conditional
            // turns that into the early null return.
            var rowElement = mParentRowAo.GetRowElement();
            var cells = rowElement?.VisualCells;
            if( cells == null || cells.Count == 0)
            {
                return null;
            }

            GridCellElement cellElement = null;
            // The visual cell showing this cell's column is used; none found gives null.
            for( int i = 0; i < cells.Count; i++)
            {
                // Columns are matched by reference, so the visual cell must use the same
                // GridViewColumn instance as the data cell.
                if( cells[i].ColumnInfo == mCell.ColumnInfo)
                {
                    cellElement = cells[i];
                    break;
                }
            }

            return cellElement;
        }

        /// <summary>
        /// Tries the displayed Text first, then a string Value, then the ToString of a bool, int or
        /// double Value, and otherwise the Value's type name. For example, a Value of 42 with empty
        /// Text gives "42", and a Value whose type is Bitmap gives "Bitmap".
        /// </summary>
        private string GetCellValue( GridCellElement cell)
        {
            // A null argument falls back to the cached element, so when a fresh lookup finds
            // nothing, the element found at construction is used.
            if( cell == null)
            {
                cell = mCellElement;
            }

            // With no element, or a null Value and no Text, the result is an empty string. A null
            // Value with non-empty Text falls through and returns that Text.
            if( cell == null || cell.Value == null)
            {
                // try anyway
                if (string.IsNullOrEmpty( cell?.Text))
                {
                    return string.Empty;
                }
            }

            if (!string.IsNullOrEmpty(cell.Text))
            {
                return cell.Text;
            }

            var cellText = cell.Value as string;
            if( cellText != null)
            {
                return cellText;
            }

            var isbool = cell.Value is bool;
            var isint = cell.Value is int;
            var isDouble = cell.Value is double;
            if( isbool || isint || isDouble)
            {
                var res = cell.Value.ToString();
                return res;
            }

            // otherwise a type name
            var cellType = cell.Value?.GetType();
            var typeName = cellType?.Name ?? string.Empty;
            return typeName;
        }

        /// <summary>
        /// Position of this cell in the parent row's Cells collection, found with Equals; -1 when
        /// it is not there.
        /// </summary>
        private int GetCellIndex()
        {
            var cells = mParentRowAo.Row.Cells;
            for (int i = 0; i < cells.Count; i++)
            {
                if (cells[i].Equals(mCell))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// The name is computed once in the constructor; assignments through the setter are
        /// ignored.
        /// </summary>
        public override string Name
        {
            get
            {
                return AccessibleName;
            }
            set
            {
            }
        }
        /// <summary>
        /// Example: for name "R, Cell 2" and value "abc" this gives "This is the R, Cell 2 with
        /// value 'abc'". With an empty value the quoted part is left off.
        /// </summary>
        public override string Description
        {
            get
            {
                var cellValue = Value;
                var desc = string.Format( "This is the {0}", Name) + string.Format( "{0}", string.IsNullOrEmpty(cellValue)? string.Empty: string.Format(" with value '{0}'", cellValue));
                return desc;
            }
        }

        /// <summary>
        /// Every cell in a header row reports ColumnHeader; all other cells report Cell.
        /// </summary>
        public override AccessibleRole Role
        {
            get
            {
                return mParentRowAo.IsHeaderRow ? AccessibleRole.ColumnHeader : AccessibleRole.Cell;
            }
        }

        /// <summary>
        /// The setter refreshes the cached element and writes the raw string to its Value. When no
        /// visual element exists, the write is dropped without notice.
        /// </summary>
        public override string Value
        {
            get
            {
                return this.GetCellValue( this.GetCellElement());
            }
            set
            {
                mCellElement = this.GetCellElement();
                if( mCellElement == null)
                {
                    return;
                }

                mCellElement.Value = value;
            }
        }

        public override Rectangle Bounds
        {
            get
            {
                // The result is an empty rectangle at the origin when the cell has no visual
                // element.
                return GetCellRectangle();
            }
        }

        /// <summary>
        ///   The GridViewCellAccessibleObject's parent is the GridViewRowAccessibleObject.
        /// </summary>
        public override AccessibleObject Parent
        {
            get { return this.mParentRowAo; }
        }

        /// <summary>
        /// GetFocused and GetSelected return this only when the grid's current column and current
        /// row are the same instances as this cell's; otherwise they return null.
        /// </summary>
        public override AccessibleObject GetFocused()
        {
            if( this.mGrid.CurrentColumn == mColumn && this.mGrid.CurrentRow == mRow)
            {
                return this;
            }
            return null;
        }

        public override AccessibleObject GetSelected()
        {
            if( this.mGrid.CurrentColumn == mColumn && this.mGrid.CurrentRow == mRow)
            {
                return this;
            }
            return null;
        }

        /// <summary>
        /// Every cell is focusable and selectable. Only the grid's current cell also reports
        /// Selected and Focused.
        /// </summary>
        public override AccessibleStates State
        {
            get
            {
                const AccessibleStates defaultStates = AccessibleStates.Focusable | AccessibleStates.Selectable;

                if( this.mGrid.CurrentColumn != null && this.mGrid.CurrentColumn.Equals( this.mColumn)
                    && this.mGrid.CurrentRow != null && this.mGrid.CurrentRow.Equals( this.mRow))  // CurrentRow is a shadow value on this CurrentCellChanged call
                {
                    return defaultStates | AccessibleStates.Selected | AccessibleStates.Focused;
                }
                return defaultStates;
            }
        }

        /// <summary>
        /// Each single flag makes this cell the grid's current cell, unless the grid has
        /// EnableCodedUITests set. The combined TakeSelection|TakeFocus value, RemoveSelection and
        /// other values change nothing here. base.Select runs in every case.
        /// </summary>
        public override void Select(AccessibleSelection flags)
        {
            switch (flags)
            {
                case AccessibleSelection.TakeFocus:
                case AccessibleSelection.ExtendSelection:
                case AccessibleSelection.AddSelection:
                case AccessibleSelection.TakeSelection:
                    if( !this.mGrid.EnableCodedUITests)
                    {
                        this.mGrid.CurrentColumn = this.mColumn;
                        this.mGrid.CurrentRow = this.mRow;
                    }
                    break;
                case AccessibleSelection.TakeSelection | AccessibleSelection.TakeFocus:
                    break;
                case AccessibleSelection.RemoveSelection:
                    break;
                default:
                    break;
            }
            base.Select(flags);
        }

        public override int GetChildCount()
        {
            return 0; // a cell has no children
        }

        public override AccessibleObject GetChild(int index)
        {
            return null; // a cell has no children
        }

        /// <summary>
        /// Siblings are reached through the parent row's GetChild using this cell's index from
        /// GetCellIndex. Down, Right and Next step forward, Left and Previous step back, Up returns
        /// the row, and any other direction gives null.
        /// </summary>
        public override AccessibleObject Navigate(AccessibleNavigation navdir)
        {
            switch (navdir)
            {
                case AccessibleNavigation.Down:
                case AccessibleNavigation.Right:
                case AccessibleNavigation.Next:
                    return mParentRowAo.GetChild( GetCellIndex() + 1);

                case AccessibleNavigation.Up:
                    return mParentRowAo;

                case AccessibleNavigation.Left:
                case AccessibleNavigation.Previous:
                    return mParentRowAo.GetChild( GetCellIndex() - 1);

                default:
                    return null;
            }
        }

        public Rectangle GetCellRectangle()
        {
            GridCellElement cellElement = GetCellElement();
            Point position = new Point(0, 0);
            Size size = new Size( 0, 0);
            if( cellElement != null)
            {
                position = cellElement.PointToScreen(Point.Empty);
                size = cellElement.Size;
            }
            return new Rectangle(position.X, position.Y, size.Width, size.Height);
        }

        // IValueProvider 

        public void SetValue(string value)
        {
            // Read-only cells ignore the request. Otherwise the string goes through the Value
            // setter, which depends on a visual element being present.
            if( IsReadOnly)
            {
                return;
            }
            Value = value;
        }

        public bool IsReadOnly
        {
            get
            {
                return mCell.ReadOnly;
            }
        }
    }
}
