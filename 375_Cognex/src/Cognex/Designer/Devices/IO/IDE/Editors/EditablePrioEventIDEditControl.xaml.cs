/*
 * Registers a type editor for EditablePrioEventID values. The editor hosts an
 * EditablePrioEventIDEditControl and reads and writes the edited value through that control's
 * SelectedEvent dependency property.
 */
namespace Cognex.Designer.Devices.IO.IDE.Editors
{
    using System.Runtime.CompilerServices;
    using System.Windows;

    using Cognex.Designer.Devices.IO.Helpers;
    using Cognex.Designer.Devices.IO.IDE.Editors.Controls;
    using Cognex.Designer.IDE.TypeEditors;

    /// <summary>
    /// Type editor for <see cref="EditablePrioEventID"/>.
    /// </summary>
    [ExportTypeEditor("", typeof(EditablePrioEventID))]
    public class EditablePrioEventIDEditor : TypeEditor<EditablePrioEventIDEditControl>
    {
        /// <inheritdoc/>
        protected override void SetValueDependencyProperty()
        {
            // Pointing ValueProperty at SelectedEventProperty makes the control's selected event
            // the value this editor edits.
            this.ValueProperty = EditablePrioEventIDEditControl.SelectedEventProperty;
        }
    }
}
