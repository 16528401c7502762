/*
 * Adds a Precision IO context menu entry for device status monitors whose device is a
 * communication card component. Choosing the entry opens that device's editor through the document
 * manager with an empty path.
 */
using System.Composition;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IO.IDE.Properties;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace Cognex.Designer.Devices.IO.IDE.Editors {
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), "_PrecisionIOConfiguration", null, OrderSet = 1d, CategorySet = "2PrecisionIO")]
    public class PrecisionIOMenuItem : SingleSubjectMenuItem {
        protected override void InternalExecuteDefault(object subject) {
            var subject2 = (subject as DeviceStatusMonitor).Device as ICommunicationCard;
            // The empty path matters because the communication card document provider only opens
            // blank or whitespace paths.
            DocumentManager.OpenEditor(subject2, "");
        }

        protected override bool InternalGetIsVisible(object subject) {
            var deviceStatusMonitor = subject as DeviceStatusMonitor;
            // The cast to object forces a plain reference comparison, so a null subject or a
            // subject that is not a monitor hides the item.
            if ((object)deviceStatusMonitor == null) {
                return false;
            }
            if (deviceStatusMonitor.Device is ICommunicationCardComponent) {
                return true;
            }
            return false;
        }
    }
}
