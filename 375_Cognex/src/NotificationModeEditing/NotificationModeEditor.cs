/*
 * An enum editor, exported under the name "notificationModeEditor", that limits the choices to
 * Constants.SupportedNotificationModes and preselects the first of them when attached.
 */
using System;
using System.Linq;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.IDE.TypeEditors.Internal;

namespace NotificationModeEditing
{
    [ExportTypeEditor("notificationModeEditor")]
    internal class NotificationModeEditor : EnumEditor
    {
        public override void Attach(object value, Type type, object[] arguments)
        {
            base.Attach(value, type, arguments);
            SetItemSource(Constants.SupportedNotificationModes, type);
            // FirstOrDefault gives the default value when the supported list is empty.
            Editor.SelectedValue = Constants.SupportedNotificationModes.FirstOrDefault();
        }
    }
}
