/*
 * Exports a type editor for NotificationSettings values that shows a
 * NotificationSettingsEditControl and uses that control's ValueProperty as its own ValueProperty.
 */
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.IO.IDE.Editors.Controls;
using Cognex.Designer.IDE.TypeEditors;

namespace Cognex.Designer.Devices.IO.IDE.Editors
{
    /// <summary>
    /// CDE editor for array notification settings.
    /// </summary>
    [ExportTypeEditor("", new[] {typeof(NotificationSettings)})]
    public class NotificationSettingsEditor : TypeEditor<NotificationSettingsEditControl>
    {
        protected override void SetValueDependencyProperty()
        {
            // The control's own ValueProperty is reused directly, with no extra setup.
            this.ValueProperty = NotificationSettingsEditControl.ValueProperty;
        }
    }
}
