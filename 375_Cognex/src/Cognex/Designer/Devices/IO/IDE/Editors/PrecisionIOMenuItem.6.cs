/*
 * Adds a Precision IO Configuration entry to the device explorer's context menu. The entry is
 * shown only for device status monitors whose device is a communication card component, and
 * choosing it opens the card's editor through the document manager.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using System.Composition;
using Cognex.Designer.IDE.Explorer.ContextMenu;

namespace Cognex.Designer.Devices.IO.IDE.Editors
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Defines the _Precision IO Configuration context menu
    /// menu item in the device explorer.
    /// </summary>
    [Shared]
    [ExportContextMenuEntry(HeaderSet = "_Precision IO Configuration", OrderSet = 1, CategorySet = "2PrecisionIO")]    
    public class PrecisionIOMenuItem : SingleSubjectMenuItem
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InternalExecuteDefault(object subject) {
            var card = (subject as DeviceStatusMonitor).Device as ICommunicationCard;
            // An empty path is passed, which CommCardDocumentProvider.CanOpen requires before it
            // accepts the card.
            DocumentManager.OpenEditor(card, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool InternalGetIsVisible(object subject) {
            // Any subject that is not a DeviceStatusMonitor, including null, hides the entry.
            var statusMonitor = subject as DeviceStatusMonitor;
            if (statusMonitor == null) {
                return false;
            }

            if (!(statusMonitor.Device is ICommunicationCardComponent)) {
                return false;
            }

            return true;
        }
    }        
}
