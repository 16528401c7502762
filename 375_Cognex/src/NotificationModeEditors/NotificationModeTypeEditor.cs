/*
 * Registers an enum editor under the key "notificationModeEditor". It lists only the modes in
 * Constants.SupportedNotificationModes and preselects the first.
 */
using System;
using System.Composition;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.IDE.TypeEditors.Internal;
using System.Windows.Controls.Primitives;
using Cognex.Designer.Devices.IO.Helpers;
using System.Linq;

namespace NotificationModeEditors
{
    [ExportTypeEditor("notificationModeEditor")]
    internal class NotificationModeTypeEditor : EnumEditor
    {
        public override void Attach(object subject, Type type, object[] parameters)
        {
            base.Attach(subject, type, parameters);
            // Items are set after the base attach, and the selection falls to the first supported
            // mode. If the list is empty, the element type's default value is selected.
            this.SetItemSource(Constants.SupportedNotificationModes, type);
            ((Selector)this.Editor).SelectedValue = Constants.SupportedNotificationModes.FirstOrDefault();
        }
    }
}
