using System;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI.Controls.GridHelpers
{
    /// <summary>
    /// The header cell of a check box column (<see cref="CheckBoxHeaderColumn"/>,
    /// <see cref="CheckBoxColumn"/>): a click toggles it, which checks or clears the column in
    /// every row and, where the column asks for it, raises the grid's HeaderCellToggleChanged.
    /// </summary>
    public class CheckBoxHeaderCell : GridHeaderCellElement
    {
        public CheckBoxHeaderCell(GridViewColumn column, GridRowElement row)
            : base(column, row)
        {
        }

        public override bool IsCompatible(GridViewColumn data, object context)
        {
            return data is CheckBoxHeaderColumn || data is CheckBoxColumn;
        }

        /// <summary>
        /// The state of the header check box.
        /// </summary>
        public ToggleState ToggleState
        {
            get
            {
                var headerColumn = ColumnInfo as CheckBoxHeaderColumn;
                if (headerColumn != null)
                {
                    return headerColumn.HeaderCellToggleState;
                }
                var column = ColumnInfo as CheckBoxColumn;
                return column != null ? column.HeaderCellToggleState : ToggleState.Off;
            }
        }

        /// <summary>
        /// Sets the header to the state given and every row's cell of the column to match.
        /// </summary>
        public void SetToggleState(ToggleState state)
        {
            bool useEvent;
            var headerColumn = ColumnInfo as CheckBoxHeaderColumn;
            var column = ColumnInfo as CheckBoxColumn;
            if (headerColumn != null)
            {
                headerColumn.HeaderCellToggleState = state;
                useEvent = headerColumn.UseHeaderCellToggleChangedEvent;
            }
            else if (column != null)
            {
                column.HeaderCellToggleState = state;
                useEvent = column.UseHeaderCellToggleChangedEvent;
            }
            else
            {
                return;
            }

            GridViewTemplate template = ColumnInfo.OwnerTemplate;
            if (template == null)
            {
                return;
            }
            foreach (GridViewRowInfo row in template.Rows)
            {
                row.Cells[ColumnInfo].Value = state == ToggleState.On;
            }

            var grid = template.Owner as GridView;
            if (useEvent && grid != null && headerColumn != null)
            {
                grid.FireHeaderCellToggleChanged(state, headerColumn);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            SetToggleState(ToggleState == ToggleState.On ? ToggleState.Off : ToggleState.On);
        }
    }
}
