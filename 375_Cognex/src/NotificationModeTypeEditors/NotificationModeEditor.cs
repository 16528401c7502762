/*
 * Registers an enum type editor under the key "notificationModeEditor". The editor limits its
 * choices to the supported notification modes and preselects the first one when it attaches.
 */
using System;
using System.Linq;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.IDE.TypeEditors.Internal;

namespace NotificationModeTypeEditors
{
    [ExportTypeEditor("notificationModeEditor")]
    class NotificationModeEditor : EnumEditor
    {
        public override void Attach(object value, Type type, object[] parameters)
        {
            base.Attach(value, type, parameters);

            SetItemSource(Constants.SupportedNotificationModes, type);
            // FirstOrDefault gives the element type's default value if the supported list is
            // empty.
            Editor.SelectedValue = Constants.SupportedNotificationModes.FirstOrDefault();
        }
    }
}
