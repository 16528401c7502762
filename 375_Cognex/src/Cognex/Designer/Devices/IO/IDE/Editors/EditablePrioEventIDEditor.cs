/*
 * Exports a type editor for EditablePrioEventID values that shows an
 * EditablePrioEventIDEditControl and uses that control's SelectedEvent dependency property as its
 * ValueProperty.
 */
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.IO.IDE.Editors.Controls;
using Cognex.Designer.IDE.TypeEditors;

namespace Cognex.Designer.Devices.IO.IDE.Editors
{
    /// <summary>
    /// CDE editor for editable priority event ID selection.
    /// </summary>
    [ExportTypeEditor("", new[] {typeof(EditablePrioEventID)})]
    public class EditablePrioEventIDEditor : TypeEditor<EditablePrioEventIDEditControl>
    {
        protected override void SetValueDependencyProperty()
        {
            // SelectedEvent, not a property named Value, is the control property that holds the
            // edited event ID.
            this.ValueProperty = EditablePrioEventIDEditControl.SelectedEventProperty;
        }

        public EditablePrioEventIDEditor()
        {
        }
    }
}
