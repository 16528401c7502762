/*
 * Gives a grid accessibility names built from its contents. The grid creates a
 * NamedItemGridViewAccessibleObject, whose GetChild returns the table header row at index 0 and
 * data rows after it, each wrapped as a NamedItemGridViewRowAccessibleObject. A row names itself
 * from its "Name" or "Host Name" cell, found through header texts the grid object caches on first
 * use. Each cell names itself from its row's name and its column header. Because header texts are
 * read through header-row cell objects, grid, row and cell objects call back into each other while
 * they are built.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Cognex.InSight.Controls.UI.Accessibility;
using GridViewAccessibleObject = Cognex.InSight.Controls.UI.Accessibility.GridViewAccessibleObject;
using GridViewCellAccessibleObject = Cognex.InSight.Controls.UI.Accessibility.GridViewCellAccessibleObject;
using GridViewRowAccessibleObject = Cognex.InSight.Controls.UI.Accessibility.GridViewRowAccessibleObject;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// Sub-class of GridView that overrides
    /// CreateAccessibilityInstance to cause
    /// our NamedItemGridViewAccessibleObject class to
    /// be used, instead of the default GridViewAccessibleObject.
    /// </summary>
    public class NamedItemGridView : GridView
    {
        /// <summary>
        /// WinForms asks for this when it needs the control's accessible object, so returning the
        /// named-item object routes rows and cells through the naming subclasses below.
        /// </summary>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new NamedItemGridViewAccessibleObject(this);
        }
    }

    /// <summary>
    /// Sub-class of GridViewAccessibleObject that
    /// overrides GetChild() to return a sub-class of
    /// GridViewRowAccessibleObject. Additionally,
    /// it sets a better value for AccessibleName and AccessibleDescription.
    /// </summary>
    [ComVisible(true)]
    public class NamedItemGridViewAccessibleObject : GridViewAccessibleObject
    {
        /// <summary>
        /// Header texts in column order; null until first requested, then filled once and kept for
        /// the life of this object.
        /// </summary>
        List<string> mHeaderValues;

        public NamedItemGridViewAccessibleObject(GridView grid)
            : base(grid)
        {
            Grid = grid;
            ((Control)Grid).AccessibleName = AccessibleObjectUtility.GetAccessibleName(Grid);
            // E.g. a NamedItemGridView whose Name is grid1 is described as "This is a
            // NamedItemGridView with control name 'grid1'".
            string desc = string.Format("This is a {0} with control name '{1}'", grid.GetType().Name, ((Control)grid).Name);
            ((Control)Grid).AccessibleDescription = desc;
        }

        private void SetHeaderValues()
        {
            // The list is assigned before the header row is built because that row's constructor
            // calls GetHeaderValues; seeing a non-null list there stops it from re-entering this
            // method.
            mHeaderValues = new List<string>();

            // Null when there is no MasterView or header row, which leaves the list empty.
            AccessibleObject headerRow = GetChild(0);
            if (headerRow == null)
                return;

            for (int i = 0; i < headerRow.GetChildCount(); i++)
            {
                AccessibleObject headerText = headerRow.GetChild(i);
                // A missing header cell object adds null, so list positions still match column
                // indexes.
                mHeaderValues.Add(headerText?.Value);
            }
        }

        public List<string> GetHeaderValues()
        {
            if (mHeaderValues == null)
                SetHeaderValues();

            return mHeaderValues;
        }

        public string GetHeaderValue(int index)
        {
            if (mHeaderValues == null)
                SetHeaderValues();

            // Out-of-range indexes, including ones asked for while the list is still being filled,
            // give null.
            if (0 <= index && index < mHeaderValues.Count)
                return mHeaderValues[index];

            return null;
        }

        /// <summary>
        /// Overrides GridViewAccessibleObject.GetChild(),
        /// returning NamedItemGridViewRowAccessibleObject.
        /// </summary>
        public override AccessibleObject GetChild(int index)
        {
            if (index == 0)
            {
                var row = Grid.MasterView?.TableHeaderRow;
                var accObj = GetNamedItemRowAccessibleObject(row);
                return accObj;
            }

            // Data rows are offset by one for the header, so the upper bound relies on
            // GetChildCount counting that header row; e.g. a count of 4 maps indexes 1 to 3 onto
            // Rows[0] to Rows[2].
            if (0 < index && index < GetChildCount())
            {
                var row = Grid.Rows[index - 1];
                return GetNamedItemRowAccessibleObject(row);
            }

            return null;
        }

        /// <summary>
        /// Returns an instance of NamedItemGridViewRowAccessibleObject.
        /// </summary>
        public GridViewRowAccessibleObject GetNamedItemRowAccessibleObject(GridViewRowInfo rowInfo)
        {
            // Returns null when the owner is not a GridView or no row is given.
            GridView grid = Grid as GridView;
            if (grid == null || rowInfo == null)
                return null;

            return new NamedItemGridViewRowAccessibleObject(rowInfo, grid, this);
        }
    }

    /// <summary>
    /// Sub-class of GridViewCellAccessibleObject that
    /// sets a better value for AccessibleName. Sample names are 
    /// "ICautomation1, Cell Job", "INS-5100, Cell Status",
    /// "INS-5100, Cell Firmware Version", etc.
    /// </summary>
    [ComVisible(true)]
    internal class NamedItemGridViewCellAccessibleObject : GridViewCellAccessibleObject
    {
        public NamedItemGridViewCellAccessibleObject(
                    GridViewCellInfo cell,
                    GridView grid,
                    NamedItemGridViewRowAccessibleObject parentRowAo
                    )
            : base(cell, grid, parentRowAo)
        {
            int columnIndex = cell.ColumnInfo.Index;

            // e.g. the camera name, as displayed in row 0
            var parentRow = mParentRowAo as NamedItemGridViewRowAccessibleObject;
            // The row's parent is the grid object that supplies header texts; when either cast
            // fails, the cell gets an empty row name and no header text.
            var parentGrid = parentRow?.Parent as NamedItemGridViewAccessibleObject;

            // e.g. if we are on a camera, the name of the camera, else the emulator.
            string parentName = parentRow?.Name ?? string.Empty; 

            // e.g. "Name", "Status", "Job name", etc.
            string columnHeader = parentGrid?.GetHeaderValue(columnIndex);

            bool isHeader = parentRow?.IsHeaderRow ?? false;

            // Header-row cells use their own value, other cells the cached header text, or the
            // column index when that text is null or empty. E.g. a data cell in column 1 under
            // "Status" gets the row's Name followed by ", Cell Status"; with no header text it
            // ends in ", Cell 1".
            string col =
                isHeader ?
                    mCellValue
                    :
                    string.IsNullOrEmpty(columnHeader) ?
                        columnIndex.ToString()
                        :
                        columnHeader;

            AccessibleName = string.Format("{0}, Cell {1}", parentName, col);
        }
    }

    /// <summary>
    /// Override of GridViewRowAccessibleObject, which
    /// is a sub-class of AccessibleObject.
    /// </summary>
    [ComVisible(true)]
    internal class NamedItemGridViewRowAccessibleObject : GridViewRowAccessibleObject
    {
        public NamedItemGridViewRowAccessibleObject(
                GridViewRowInfo row,
                GridView owner,
                NamedItemGridViewAccessibleObject parent
            ) : base(row, owner, parent)
        {
            string name = "";
            if (parent != null)
            {
                // IndexOf gives -1 for a missing header, so Max leaves -1 only when neither exists
                // and prefers the later column when both do; e.g. headers [Name, Status, Host
                // Name] give max(0, 2) = 2.
                int iName = System.Math.Max(
                    parent.GetHeaderValues().IndexOf("Name"),
                    parent.GetHeaderValues().IndexOf("Host Name")
                    );

                // The name comes from that column's cell object. The header row sees an empty
                // header list here, so its iName is -1.
                name = 0 <= iName ? GetChild(iName)?.Value : null;
            }

            // The group header and a space come first when the row is grouped. When the name is
            // absent or empty, the row's position in Grid.Rows stands in; e.g. an ungrouped fourth
            // row gets "Row 3".
            AccessibleName =
                ((Row.Group == null) ? string.Empty : (Row.Group.Header + " ")) +
                (IsHeaderRow ?
                        "Header Row"
                        :
                        string.Format("Row {0}",
                            string.IsNullOrEmpty(name) ?
                                    Grid.Rows.IndexOf(Row).ToString()
                                :
                                    name
                            )
                );
        }

        public sealed override AccessibleObject GetChild(int index)
        {
            // Child indexes map straight onto Row.Cells, with no header offset, unlike the grid
            // object's children.
            if (0 <= index && index < GetChildCount())
            {
                var cellInfo = Row.Cells[index];
                return GetNamedItemCellAccessibleObject(cellInfo, this);
            }

            return null;
        }

        /// <summary>
        /// Creates a NamedItemGridViewCellAccessibleObject.
        /// </summary>
        public GridViewCellAccessibleObject GetNamedItemCellAccessibleObject(GridViewCellInfo cellInfo, NamedItemGridViewRowAccessibleObject parent)
        {
            GridView grid = Grid as GridView;
            if (grid == null || cellInfo == null)
                return null;

            return new NamedItemGridViewCellAccessibleObject(cellInfo, grid, this);
        }

        public override string ToString()
        {
            return "NamedItemGridViewRowAccessibleObject: '" + Name + "'";
        }
    }
}
