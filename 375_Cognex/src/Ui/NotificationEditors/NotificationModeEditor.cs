/*
 * Provides a type editor, registered as "notificationModeEditor", that shows an enum as a selector
 * restricted to the supported notification modes.
 */
using System.Linq;
using System.Windows.Controls.Primitives;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.IDE.TypeEditors.Internal;

namespace Ui.NotificationEditors
{
    [ExportTypeEditor("notificationModeEditor")]
    internal class NotificationModeEditor : EnumEditor
    {
        public override void Attach(object item, System.Type type, params object[] parameters)
        {
            base.Attach(item, type, parameters);

            // After the base attach, the choices are narrowed to the supported-modes list, and the
            // first of those modes is then set as the selected value.
            SetItemSource(Constants.SupportedNotificationModes, type);

            ((Selector)Editor).SelectedValue = Constants.SupportedNotificationModes.FirstOrDefault();
        }
    }
}
