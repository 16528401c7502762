using System;
using Telerik.WinControls.Data;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace Cognex.InSight.Controls.UI.Controls.GridHelpers
{
    /// <summary>
    /// This class represents a column with checkbox cells in a <see cref="GridViewTableHeaderRowInfo"/>
    /// which are used to control check state of rows in a data row of the table.
    /// </summary>
    public class CheckBoxHeaderColumn : GridViewCheckBoxColumn
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckBoxHeaderColumn"/> class.
        /// </summary>
        public CheckBoxHeaderColumn()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckBoxHeaderColumn"/> class.
        /// </summary>
        /// <param name="uniqueName">The name of the column.</param>
        /// <param name="fieldName">The name that is mapped to the data field.</param>
        public CheckBoxHeaderColumn(string uniqueName, string fieldName)
            : base(uniqueName, fieldName)
        {
        }

        /// <summary>
        /// Gets or sets header cell 3 state.
        /// </summary>
        #region Public properties
        internal ToggleState HeaderCellToggleState { get; set; }

        /// <summary>
        /// Gets or sets if the CheckBoxHeaderCell and events related to it should be used.
        /// </summary>
        public bool UseHeaderCellToggleChangedEvent { get; set; }
        #endregion

        /// <summary>
        /// Header row cells get CheckBoxHeaderCell. Every other row keeps the base checkbox cell,
        /// so data rows stay ordinary checkbox cells and only the table header row gets the header
        /// checkbox. Any other row type, including filter or new-row rows, falls through to the
        /// base type.
        /// </summary>
        public override Type GetCellType(GridViewRowInfo row)
        {
            if (row is GridViewTableHeaderRowInfo)
            {
                return typeof(CheckBoxHeaderCell);
            }
            return base.GetCellType(row);
        }
    }
}
