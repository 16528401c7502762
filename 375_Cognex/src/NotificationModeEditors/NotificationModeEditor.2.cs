/*
 * Restricts an enum editor to the supported notification modes and preselects the first one.
 */
using System;
using System.Linq;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.IDE.TypeEditors.Internal;

namespace NotificationModeEditors
{
    [ExportTypeEditorAttribute("notificationModeEditor")]
    internal class NotificationModeEditor : EnumEditor
    {
        public override void Attach(object value, Type type, object[] enumValues)
        {
            base.Attach(value, type, enumValues);

            SetItemSource(Constants.SupportedNotificationModes, type);
            // This is set after base.Attach, so it replaces whatever selection the base made. An
            // empty mode list yields the element type's default value.
            Editor.SelectedValue = Constants.SupportedNotificationModes.FirstOrDefault();
        }

    }
}
