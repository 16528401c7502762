// Stands in for the commercial WinForms control suite Telerik.WinControls: the grid's edit manager, behaviour hook,
// editor choice of columns, built on the DataGridView.
using System;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>Starts and ends the editing of the grid's current cell.</summary>
    public class GridViewEditManager
    {
        readonly RadGridViewElement element;
        internal GridViewEditManager(RadGridViewElement element) { this.element = element; }
        public bool IsInEditMode => element.Grid?.IsCurrentCellInEditMode ?? false;
        public bool BeginEdit() => element.Grid?.BeginEdit(true) ?? false;
        public bool EndEdit() => element.Grid?.EndEdit() ?? false;
        public bool CancelEdit() => element.Grid?.CancelEdit() ?? false;
    }

    public partial class GridViewColumn
    {
        /// <summary>The suite's editor for the column's cells; the DataGridView makes its own editing control, so there is none here.</summary>
        public virtual IInputEditor GetDefaultEditor() => null;
        public virtual Type GetDefaultEditorType() => null;
    }

    public partial class GridViewComboBoxColumn
    {
        public GridViewFilteringMode FilteringMode { get; set; }
        public AutoCompleteMode AutoCompleteMode { get; set; }
    }

    public partial class RadMultiColumnComboBoxElement : IInputEditor
    {
        public object Value { get => SelectedValue; set => SelectedValue = value; }
    }

    public partial class RadGridView
    {
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (GridBehavior is BaseGridBehavior behavior && behavior.OnMouseWheel(e)) { if (e is HandledMouseEventArgs h) h.Handled = true; return; }
            base.OnMouseWheel(e);
        }

        /// <summary>Raised before the user deletes a row; cancelling keeps it.</summary>
        public new event GridViewRowCancelEventHandler UserDeletingRow;

        protected override void OnUserDeletingRow(DataGridViewRowCancelEventArgs e)
        {
            base.OnUserDeletingRow(e);
            if (UserDeletingRow != null && !e.Cancel)
            {
                var args = new GridViewRowCancelEventArgs(GridViewRowInfo.Of(e.Row));
                UserDeletingRow(this, args);
                e.Cancel = args.Cancel;
            }
        }
    }
}

namespace Telerik.WinControls.UI
{
    /// <summary>The parts of a cell: the image on the left and the text on the right.</summary>
    public class ImageAndTextLayoutPanel : LightVisualElement
    {
        internal ImageAndTextLayoutPanel(System.Drawing.SizeF textArea) { RightPart = new LightVisualElement { DesiredSize = textArea }; }
        public RadElement LeftPart { get; } = new LightVisualElement();
        public RadElement RightPart { get; }
    }
}
