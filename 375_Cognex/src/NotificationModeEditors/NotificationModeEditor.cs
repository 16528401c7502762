/*
 * Enum editor, exported under the key notificationModeEditor, that limits the choices to
 * Constants.SupportedNotificationModes.
 */
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.IDE.TypeEditors.Internal;
using System;
using System.Collections;
using System.Linq;

namespace NotificationModeEditors
{
    [ExportTypeEditor("notificationModeEditor", new Type[] { })]
    internal class NotificationModeEditor : EnumEditor
    {
        public override void Attach(object value, Type type, object[] args)
        {
            base.Attach(value, type, args);
            this.SetItemSource((IEnumerable) Constants.SupportedNotificationModes, type);
            // Whatever value was passed in, the first supported mode is selected, or null if the
            // list is empty.
            base.Editor.SelectedValue = (object) Constants.SupportedNotificationModes.FirstOrDefault();
        }
    }
}
