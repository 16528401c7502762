using System;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// The data cell of a <see cref="GridViewIndicatedComboBoxColumn"/>: besides the value it shows a
    /// drop-down arrow (the editor indication), so the user sees that the cell is edited from a list
    /// before the editor opens. Hiding the arrow shows the cell as plain text.
    /// </summary>
    public class GridIndicatedComboBoxCellElement : GridDataCellElement
    {
        public GridIndicatedComboBoxCellElement(GridViewColumn column, GridRowElement row)
            : base(column, row)
        {
            Arrow = new LightVisualElement();
            Children.Add(Arrow);
        }

        /// <summary>The drop-down arrow at the right of the cell.</summary>
        public LightVisualElement Arrow { get; private set; }

        protected override Type ThemeEffectiveType
        {
            get { return typeof(GridDataCellElement); }
        }

        public override bool IsCompatible(GridViewColumn data, object context)
        {
            // Reused only for columns that show the indication.
            return data is GridViewIndicatedComboBoxColumn;
        }
    }
}
