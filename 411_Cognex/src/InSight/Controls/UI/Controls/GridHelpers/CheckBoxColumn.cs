/*
 * Grid checkbox column that gives the table header row a CheckBoxHeaderCell, keeps the default
 * cell type for other rows, and holds a header toggle state and an event flag.
 */
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI.Controls.GridHelpers
{
    public class CheckBoxColumn : GridViewCheckBoxColumn
    {
        internal ToggleState HeaderCellToggleState { get; set; }

        public bool UseHeaderCellToggleChangedEvent { get; set; }

        public override System.Type GetCellType(GridViewRowInfo row)
        {
            // Any row that is not a table header row falls through to the base column's cell type.
            if (row is GridViewTableHeaderRowInfo)
            {
                return typeof(CheckBoxHeaderCell);
            }
            else
            {
                return base.GetCellType(row);
            }
        }
    }
}
